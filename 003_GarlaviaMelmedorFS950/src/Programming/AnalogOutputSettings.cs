/*
 * Exposes the two analog output arrays of a ProgramSettings object by returning the source's own
 * properties; the wrapper holds nothing besides the source reference.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using System;
    using Modbus.Garlavia.FS950.ProgramSettings;

    /// <summary>
    /// Wraps the internal and the IO9000 analog outputs of the program settings.
    /// </summary>
    public class AnalogOutputSettings : SettingsWrapperBase
    {
        private readonly ProgramSettings _source;

        public AnalogOutputSettings(ProgramSettings source)
        {
            // A null source is refused up front with ArgumentException, so the getters can read
            // _source without checks.
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings'");
            }

            _source = source;
        }

        public AnalogOutput[] InternalAnalogOutputSettings
        {
            get { return _source.InternalAnalogOutputSettings; }
        }

        public AnalogOutput[] Io9000AnalogOutputSettings
        {
            get { return _source.Io9000AnalogOutputSettings; }
        }
    }
}
