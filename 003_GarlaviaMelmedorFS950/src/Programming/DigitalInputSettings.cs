/*
 * Gives the programming screens the internal and IO9000 digital inputs of a ProgramSettings object
 * and lets the two power source settings be changed. Every read and write goes straight to the
 * source object; the wrapper keeps only that reference, checked for null in the constructor.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using System;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.ProgramSettings;

    /// <summary>
    /// Wraps the internal and the IO9000 digital inputs of the program settings and the power
    /// source of each group.
    /// </summary>
    public class DigitalInputSettings : SettingsWrapperBase
    {
        private readonly ProgramSettings _source;

        public DigitalInputSettings(ProgramSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings'");
            }

            _source = source;
        }

        public DigitalInput[] InternalDigitalInputSettings
        {
            get { return _source.InternalDigitalInputSettings; }
        }

        public DigitalInput[] Io9000DigitalInputSettings
        {
            get { return _source.Io9000DigitalInputSettings; }
        }

        public DigitalInputPowerSourceType InternalDigitalInputPowerSourceType
        {
            get { return _source.InternalDigitalInputPowerSourceType; }
            set
            {
                // Writing the value already held is ignored, so OnSettingChanged runs only for a
                // real change.
                if (_source.InternalDigitalInputPowerSourceType == value)
                {
                    return;
                }

                // The source is written before OnSettingChanged is called, so anything reacting to
                // it already reads the new value.
                _source.InternalDigitalInputPowerSourceType = value;
                OnSettingChanged("InternalDigitalInputPowerSourceType");
            }
        }

        public DigitalInputPowerSourceType Io9000DigitalInputPowerSourceType
        {
            get { return _source.Io9000DigitalInputPowerSourceType; }
            set
            {
                // Same rule as the internal setter: an equal value leaves the source untouched and
                // calls nothing.
                if (_source.Io9000DigitalInputPowerSourceType == value)
                {
                    return;
                }

                _source.Io9000DigitalInputPowerSourceType = value;
                OnSettingChanged("Io9000DigitalInputPowerSourceType");
            }
        }
    }
}
