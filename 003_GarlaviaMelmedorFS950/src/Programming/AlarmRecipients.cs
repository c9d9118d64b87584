namespace Garlavia.Melmedor.FS950.Programming
{
    using System;

    /// <summary>
    /// Wraps the recipients of channel or system alarm messages in the program settings.
    /// </summary>
    public class AlarmRecipients : SettingsWrapperBase
    {
        private readonly Modbus.Garlavia.FS950.ProgramSettings.AlarmRecipients _source;

        public AlarmRecipients(Modbus.Garlavia.FS950.ProgramSettings.AlarmRecipients source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.AlarmRecipients'");
            }

            _source = source;
        }
    }
}
