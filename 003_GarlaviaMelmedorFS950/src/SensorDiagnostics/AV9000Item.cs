/*
 * Holds a name with an integer value, both settable by constructor or later through properties.
 */
namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    public class AV9000Item
    {
        public AV9000Item() {}

        public AV9000Item(string name, int value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        
        public int Value { get; set; }
    }
}
