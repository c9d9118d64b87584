namespace Garlavia.Melmedor.FS950.Programming
{
    using System;
    using Modbus.Garlavia.FS950.ProgramSettings;

    /// <summary>
    /// Watches the channel alarms of the program settings. The alarms themselves are edited through
    /// each channel's ChannelAlarmManager and written back by ProgrammingData when it saves the
    /// channels; a change reported by the source marks these settings modified.
    /// </summary>
    public class ChannelAlarmSettings : SettingsWrapperBase
    {
        private readonly ProgramSettings _source;

        public ChannelAlarmSettings(ProgramSettings source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings'");
            }

            _source = source;
            _source.OnDataChanged += SourceDataChangedHandler;
        }

        private void SourceDataChangedHandler(object sender, Modbus.Garlavia.FS950.DataChangedEventArgs dataChangedEventArgs)
        {
            if (sender is ChannelAlarm)
            {
                ProgramSettingsModifiedFlags = SettingsModifiedType.NonDestructiveModified;
            }
        }
    }
}
