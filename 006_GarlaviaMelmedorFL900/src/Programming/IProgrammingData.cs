/*
 * Contract for the full set of FL900 program settings as an editable, validatable and bindable
 * object: site identity, communications, five sensor ports, channels, alarms and sampler pacing.
 * Values load from a program template, another instance, a file or XML, and leave as a template
 * copy, a file or XML. Modification flags and a template CRC are exposed read-only.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Modbus.Garlavia.NBL;
using static Modbus.Garlavia.NBL.NBLTimeZones;
using Modbus.Garlavia.NBL.RPTemplate;
using static Modbus.Garlavia.NBL.TNBLUnits;

namespace Garlavia.Melmedor.FL900.Programming
{
    public interface IProgrammingData : IValidateData, INotifyPropertyChanged
    {
        bool ConnectionRequired { get; }
        InstrumentDescriptor InstrumentDescriptor { get; set; }
        /// <summary>
        /// Read-only here; ClearProgramSettingsModifiedFlags is the interface's way to reset it.
        /// </summary>
        SettingsModifiedType ProgramSettingsModifiedFlags { get; }

        string SiteId { get; set; }
        string Location { get; set; }
        float Latitude { get; set; }
        float Longitude { get; set; }
        TimeZoneID TimeZoneId { get; set; }

        int ModbusAddress { get; set; }

        eCallInterval PrimaryServerCallInterval { get; set; }
        eCallInterval SecondaryServerCallInterval { get; set; }

        eMemoryMode MemoryMode { get; set; }

        bool ModemEnabled { get; set; }
        eModemType ModemType { get; set; }
        string ServerVerificationCode { get; set; }

        PortSettings Rs232PortSettings { get; set; }
        PortSettings ModemPortSettings { get; set; }
        PortSettings UsbPortSettings { get; set; }

        NetworkSettings NetworkSettings { get; set; }
        SmsSettings SmsSettings { get; set; }

        /// <summary>
        /// Ports are numbered 0 to 4, each with its own manager property.
        /// </summary>
        SensorPortManager Port0Sensor { get; set; }
        SensorPortManager Port1Sensor { get; set; }
        SensorPortManager Port2Sensor { get; set; }
        SensorPortManager Port3Sensor { get; set; }
        SensorPortManager Port4Sensor { get; set; }

        int MaxLoggedChannelCount { get; }
        ObservableCollection<SensorChannelManager> SupportedChannels { get; set; }

        SystemAlarmSettings SystemAlarmSettings { get; set; }
        AlarmRecipients AlarmRecipients { get; set; }

        eNBLUnitID SamplerPacingUnit { get; set; }
        Byte SamplerPacingFlowSource { get; set; }
        Double SamplerPacingInterval { get; set; }

        eNBLUnitID RainTotalizerUnit { get; set; }

        int TemplateCrc { get; }

        void ClearProgramSettingsModifiedFlags();

        void SetUnusedSettingsToDefaults();

        TProgramTemplate GetProgramTemplateCopy();
        /// <summary>
        /// usePreferredUnits defaults to true when the argument is omitted.
        /// </summary>
        void Clear(bool usePreferredUnits = true);
        /// <summary>
        /// Two CopyFrom overloads load from either a raw program template or another
        /// IProgrammingData.
        /// </summary>
        void CopyFrom(TProgramTemplate source);
        void CopyFrom(IProgrammingData source);
        void LoadFromFile(string fileName);
        void SaveToFile(string fileName);
        /// <summary>
        /// String-based pair next to the file-based LoadFromFile and SaveToFile.
        /// </summary>
        string ToXml();
        void FromXml(string xml);
        void SetDisplayUnitsToPreferredUnitsForLogger();
    }
}
