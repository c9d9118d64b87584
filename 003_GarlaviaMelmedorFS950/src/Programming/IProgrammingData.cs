using System.Collections.Generic;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.DownloadData;
using Garlavia.Melmedor.FS950.ViewModels;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.GeneralSettings;
using Modbus.Garlavia.FS950.ProgramSettings;
using System.Collections.ObjectModel;
using System;

namespace Garlavia.Melmedor.FS950.Programming
{
    /// <summary>
    /// Keys that tell the installation programming data apart from the editor copy.
    /// </summary>
    public static class ProgrammingDataType
    {
        public const string Installation = "FS950ProgrammingDataInstallation";
        public const string Editor = "FS950ProgrammingDataEditor";
    }

    /// <summary>
    /// Flags can be combined: a value of 3 means both kinds of change are present.
    /// </summary>
    [Flags]
    public enum SettingsModifiedType
    {
        NothingModified = 0,
        NonDestructiveModified = 0x01,
        /// <summary>
        /// A destructive change alters settings in a way that can affect data already logged, so
        /// callers may warn before writing.
        /// </summary>
        DestructiveModified = 0x02
    }

    /// <summary>
    /// A full logger configuration that callers can edit, validate, save as XML and write to the
    /// instrument.
    /// </summary>
    public interface IProgrammingData : System.ComponentModel.INotifyPropertyChanged, IValidateData, IValidateDataWithErrorMessages
    {
        //This is used to indicate if the PrgrammingData was validated against the connected device's FwId and DeviceId
        //This is currently only used in the Installation PrgrammingData.
        //If it is additionally used for other PrgrammingData in the future, the validation code will probably need to 
        //also be updated to determine if the PrgrammingData was validated.
        bool ConnectionRequired { get; }

        //This is so that the Write to Logger function can make sure there is a valid Instrument Descriptor
        InstrumentDescriptor InstrumentDescriptor { get; set; }

        //We expose the following members here as public so that the VM can enable/disable
        //portions of the UI based on these values
        GeneralSettings GeneralSettings { get; }
        ProgramSettings ProgramSettings { get; }
        /// <summary>
        /// Cleared by ClearProgramSettingsModifiedFlags, usually after a read or a write.
        /// </summary>
        SettingsModifiedType ProgramSettingsModifiedFlags { get; set; }

        //Read from/Written to/Stored in the Mfg Settings
        string SiteId { get; set; }
        string Location { get; set; }
        bool IsIo9000Enabled { get; set; }
        float Latitude { get; set; }
        float Longitude { get; set; }

        //Read from/Written to/Stored in the General Settings
        TimeZoneType TimeZoneId { get; set; }
        int ModbusAddress { get; set; }
        CallInterval PrimaryServerCallInterval { get; set; }
        CallInterval SecondaryServerCallInterval { get; set; }
        MemoryMode MemoryMode { get; set; }
        bool ModemEnabled { get; set; }
        ModemType ModemType { get; set; }
        /// <summary>
        /// Raw bytes as stored in the general settings; not text.
        /// </summary>
        byte[] ServerVerificationCode { get; set; }

        //Read from/Written to/Stored in the Program Settings
        PortSettings Rs232PortSettings { get; set; }
        PortSettings ModemPortSettings { get; set; }
        PortSettings UsbPortSettings { get; set; }
        NetworkSettings NetworkSettings { get; set; }
        SmsSettings SmsSettings { get; set; }

        /// <summary>
        /// Ports 0 to 4. Only ports 1 to 4 have the diagnostics and before-write flags.
        /// </summary>
        SensorPortManager Port0Sensor { get; set; }
        SensorPortManager Port1Sensor { get; set; }
        SensorPortManager Port2Sensor { get; set; }
        SensorPortManager Port3Sensor { get; set; }
        SensorPortManager Port4Sensor { get; set; }

        AnalogInputSettings AnalogInputSettings { get; set; }
        AnalogOutputSettings AnalogOutputSettings { get; set; }
        DigitalInputSettings DigitalInputSettings { get; set; }
        DigitalOutputSettings DigitalOutputSettings { get; set; }

        TotalizerSettings TotalizerSettings { get; set; }

        /// <summary>
        /// Upper limit for the logged channel list; LoggedChannelListUpdated should be called after
        /// that list changes.
        /// </summary>
        int MaxLoggedChannelCount { get; }
        ObservableCollection<SensorChannelManager> SupportedChannels { get; set; }

        ChannelAlarmSettings ChannelAlarmSettings { get; set; }    
        SystemAlarmSettings SystemAlarmSettings { get; set; }
        AlarmRecipients AlarmRecipients { get; set; }
        AlarmRecipients SystemAlarmRecipients { get; set; }

        IChannelAlarm[] ChannelAlarms { get; }
        ISystemAlarm[] SystemAlarms { get; }

        UnitType SamplerPacingUnit { get; set; }
        FlowSourceType SamplerPacingFlowSource { get; set; }
        float SamplerPacingInterval { get; set; }
        UnitType RainTotalizerUnit { get; set; }

        //returns the current CRC of the program template
        int TemplateCrc { get; }

        SensorChannelManager AnalogInputInternalChannelManager { get; set; }
        SensorChannelManager SelectedInputSource { get; set; }
        SensorChannelManager AnalogInputAChannelManager { get; set; }
        SensorChannelManager AnalogInputBChannelManager { get; set; }

        UnitType VolumeUnit { get; set; }
        UnitType LevelUnit { get; set; }
        UnitType VelocityUnit { get; set; }
        UnitType FlowUnit { get; set; }
        UnitType TemperatureUnit { get; set; }
        UnitType RainUnit { get; set; }
        ObservableCollection<SensorChannelManager> InputSourceList { get; set; }

        void LoggedChannelListUpdated();

        //Units that when first opened should match the preferred units set in
        //the Preferred Units dialog, and subsequently get updated if the Program Units dialog
        //is used to change them
        Dictionary<ChannelType, string> SelectedUnits { get; set; }

        bool IsModelTypeAdvanced { get; set; }

        //For now, only monitoring active diagnostics on ports 1-4
        //If there may be a need to monitor on port 0, we'll want to revisit making all
        //5 ports monitored in the future.
        bool IsPort1DiagnosticsRunning { get; set; }
        bool IsPort2DiagnosticsRunning { get; set; }
        bool IsPort3DiagnosticsRunning { get; set; }
        bool IsPort4DiagnosticsRunning { get; set; }
        /// <summary>
        /// Set for a port until the settings are written to the logger.
        /// </summary>
        bool IsBeforeWriteToLoggerPort1 { get; set; }
        bool IsBeforeWriteToLoggerPort2 { get; set; }
        bool IsBeforeWriteToLoggerPort3 { get; set; }
        bool IsBeforeWriteToLoggerPort4 { get; set; }

        //Storage for data downloaded for the Status Dialog
        ObservableCollection<ActiveSystemAlarm> ActiveSystemAlarms { get; set; }

        BaudRateComparable SelectedBaudRate { get; set; }
        ParityComparable SelectedParity { get; set; }
        
        string ToXml();

        void ClearProgramSettingsModifiedFlags();
        void SetUnusedSettingsToDefaults();
        /// <summary>
        /// Returns a copy, so changing it does not touch the live ProgramSettings.
        /// </summary>
        ProgramSettings GetProgramTemplateCopy();
        /// <summary>
        /// Resets the data. When usePreferredUnits is true, the display units go back to the
        /// preferred units.
        /// </summary>
        void Clear(bool usePreferredUnits = true);
        void CopyFrom(ProgramSettings source);
        void CopyFrom(IProgrammingData source);
        void LoadFromFile(string fileName);
        void SaveToFile(string fileName);
        void FromXml(string xml);
        void SetDisplayUnitsToPreferredUnitsForLogger();
        UnitType GetUserUnit(ChannelType channelType);
        void UpdateViewModels();
        /// <summary>
        /// These tell apart data loaded from a file and data read from a connected logger.
        /// </summary>
        bool IsFromDataLoad { get; set; }
        bool IsFromConnectOrReadFromLogger { get; set; }
    }
}
