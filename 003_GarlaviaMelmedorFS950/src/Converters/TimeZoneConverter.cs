namespace Garlavia.Melmedor.FS950.Converters
{
    #region Namespace Directives

    using Garlavia.Melmedor.DataModel;

    #endregion

    /// <summary>
    /// The Time Zone converter.
    /// </summary>
    public static class TimeZoneConverter
    {
        #region Methods

        /// <summary>
        /// Gets the time zone type.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="TimeZoneType"/>.
        /// </returns>
        public static TimeZoneType GetTimeZoneType(Modbus.Garlavia.FS950.Enumerations.TimeZoneType value)
        {
            // Casting through int requires both enums to keep identical numeric values for every
            // zone. A number with no matching member passes through as an undefined enum value,
            // not an error.
            return (TimeZoneType)(int)value;
        }

        /// <summary>
        /// Gets the time zone type.
        /// </summary>
        /// <param name="value">
        /// The value.
        /// </param>
        /// <returns>
        /// The <see cref="Modbus.Garlavia.FS950.Enumerations.TimeZoneType"/>.
        /// </returns>
        public static Modbus.Garlavia.FS950.Enumerations.TimeZoneType GetTimeZoneType(TimeZoneType value)
        {
            // The same numeric-identity rule applies here, in the other direction.
            return (Modbus.Garlavia.FS950.Enumerations.TimeZoneType)(int)value;
        }

        #endregion
    }
}
