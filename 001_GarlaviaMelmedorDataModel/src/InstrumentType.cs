namespace Garlavia.Melmedor.DataModel
{
    public enum InstrumentType
    {
        /// <summary>
        /// Unknown is 0, so an instrument left unset reads as Unknown.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Values are sparse, so they cannot serve as array indexes or loop bounds.
        /// </summary>
        FL900 = 38, // DO NOT CHANGE the decimal value for instrument type - this variable is stored in the database
        AS950 = 133, // DO NOT CHANGE the decimal value for instrument type - this variable is stored in the database
        FS950 = 134, // DO NOT CHANGE the decimal value for instrument type - this variable is stored in the database
        FAST = 135,
        Wq700 = 136,
        Sigma950 = 137,

        // Other names: Undefined is Unknown; FL1500 is the FS950 instrument the FS950 driver serves.
        Undefined = Unknown,
        FL1500 = FS950,
        Fl900 = FL900,
    }
}
