namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// A named choice of the AV9000 diagnostic graph selectors; Value holds the option number.
    /// </summary>
    public class AV9000Item
    {
        public enum eGraphType
        {
            Line,
            Bar
        }

        public enum eXAxisOption
        {
            DopplerShift,
            Velocity
        }

        public enum eYAxisOption
        {
            Linear,
            Log
        }

        public AV9000Item(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public int Value { get; set; }
    }
}
