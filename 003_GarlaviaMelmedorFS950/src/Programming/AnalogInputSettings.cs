namespace Garlavia.Melmedor.FS950.Programming
{
    using System;
    using Modbus.Garlavia.FS950;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.ProgramSettings;

    /// <summary>
    /// Wraps the internal and the two IO9000 analog inputs of the program settings. The inputs are
    /// read from the source on every access, because loading a program replaces them.
    /// </summary>
    public class AnalogInputSettings : SettingsWrapperBase
    {
        private readonly ProgramSettings _source;
        private UnitType? _userUnit;

        public AnalogInputSettings(ProgramSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings'");
            }

            _source = source;
        }

        public AnalogInput InternalAnalogInputSettings
        {
            get { return _source.InternalAnalogInputSettings; }
        }

        public AnalogInput[] Io9000AnalogInputSettings
        {
            get { return _source.Io9000AnalogInputSettings; }
        }

        /// <summary>
        /// Pulse mode counts pulses on the internal input, which is then a VolumeCalc channel.
        /// </summary>
        public bool PulseModeEnabled
        {
            get { return InternalAnalogInputSettings.ParameterType == ChannelType.VolumeCalc; }
            set
            {
                if (PulseModeEnabled == value)
                {
                    return;
                }

                if (value)
                {
                    InternalAnalogInputSettings.ParameterType = ChannelType.VolumeCalc;
                }
                OnSettingChanged("PulseModeEnabled");
            }
        }

        /// <summary>
        /// Display unit of the internal input; the base unit of its parameter until one is chosen.
        /// </summary>
        public UnitType UserUnit
        {
            get { return _userUnit ?? FS950DataParamTypes.GetBaseUnit(InternalAnalogInputSettings.ParameterType); }
            set
            {
                if (_userUnit == value)
                {
                    return;
                }

                _userUnit = value;
                OnSettingChanged("UserUnit");
            }
        }
    }
}
