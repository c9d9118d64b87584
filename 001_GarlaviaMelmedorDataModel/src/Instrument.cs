namespace Garlavia.Melmedor.DataModel
{
    /// <summary>
    /// Instrument ids as numbers and as MEF contract names (the decimal value of InstrumentType).
    /// </summary>
    public static class Instrument
    {
        public const string strInstrumentId134 = "134";
        public const short InstrumentId134 = (short)InstrumentType.FS950;
    }
}
