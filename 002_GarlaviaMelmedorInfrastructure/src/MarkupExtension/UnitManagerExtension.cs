/*
 * A Binding subclass usable as a markup extension that installs a MeasurementToString2WayConverter
 * and a FloatingPointValidationRule on every instance. Its Measurement, BaseUnits, DisplayUnits
 * and UnitConverter properties hold no state of their own and only forward to that converter.
 */
namespace Garlavia.Melmedor.Infrastructure.MarkupExtension
{
    using System;
    using System.Windows.Data;
    using Garlavia.Melmedor.Infrastructure.ValidationRules;
    using Garlavia.Melmedor.Infrastructure.ValueConverters;
    using Binding = System.Windows.Data.Binding;

    /// <summary>
    /// Markup extension for binding to a <see cref="Garlavia.Melmedor.DataModel.Measurement"/> and doing some pretty
    /// fancy conversion magic on it!
    /// </summary>
    public class UnitManagerExtension : Binding
    {
        /// <summary>
        /// Each forwarder casts Converter, so assigning a converter of another type makes these
        /// properties throw InvalidCastException.
        /// </summary>
        public String Measurement
        {
            get { return ((MeasurementToString2WayConverter)Converter).MeasurementPropertyName; }
            set { ((MeasurementToString2WayConverter)Converter).MeasurementPropertyName = value; }
        }

        public String BaseUnits
        {
            get { return ((MeasurementToString2WayConverter)Converter).BaseUnitsPropertyName; }
            set { ((MeasurementToString2WayConverter)Converter).BaseUnitsPropertyName = value; }
        }

        public String DisplayUnits
        {
            get { return ((MeasurementToString2WayConverter)Converter).DisplayUnitsPropertyName; }
            set { ((MeasurementToString2WayConverter)Converter).DisplayUnitsPropertyName = value; }
        }

        public IValueConverter UnitConverter
        {
            get { return ((MeasurementToString2WayConverter)Converter).UnitConverter; }
            set { ((MeasurementToString2WayConverter)Converter).UnitConverter = value; }
        }

        public UnitManagerExtension()
        {
            this.Initialize();
        }

        /// <summary>
        /// The path goes to the base Binding; both constructors run Initialize, so the converter
        /// exists before XAML sets the forwarding properties.
        /// </summary>
        public UnitManagerExtension(String path)
            : base(path)
        {
            this.Initialize();
        }

        private void Initialize()
        {
            this.Converter = new MeasurementToString2WayConverter();
            // Each binding gets its own rule instance, added alongside any rules declared in XAML.
            this.ValidationRules.Add(new FloatingPointValidationRule());
        }
    }
}
