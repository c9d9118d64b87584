// Replaces the site file (.fl1) of the maker's instrument library MELMEDORModbus (FL1500 side), which
// is not available: one download (descriptor, settings and logs) kept together. Written from the
// callers in module 003; saved as the replacement's own XML (see XmlFile).
namespace Modbus.Garlavia.FS950.SiteFile
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using Modbus.Garlavia.FS950.DataLog;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.Units;
    using AlarmLogType = Modbus.Garlavia.FS950.AlarmLog.AlarmLog;
    using DataLogType = Modbus.Garlavia.FS950.DataLog.DataLog;
    using EventLogType = Modbus.Garlavia.FS950.EventLog.EventLog;
    using FileLogType = Modbus.Garlavia.FS950.FileLog.FileLog;
    using GeneralSettingsType = Modbus.Garlavia.FS950.GeneralSettings.GeneralSettings;
    using InstrumentDescriptorType = Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor;
    using MfgSettingsType = Modbus.Garlavia.FS950.MfgSettings.MfgSettings;
    using ProgramSettingsType = Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings;
    using SampleLogType = Modbus.Garlavia.FS950.SampleLog.SampleLog;

    public interface ILoggedChannelInformation : IChannelInformation
    {
        UnitType BaseUnit { get; }
        UnitType UserUnit { get; }
        DataChannel DataChannel { get; }
    }

    public class LoggedChannelInformation : ILoggedChannelInformation
    {
        public ChannelSourceType ChannelSource { get; set; }
        public ChannelType ChannelParameter { get; set; }
        public ChannelType ChannelParameterOriginal { get; set; }
        public UnitType BaseUnit { get; set; }
        public UnitType UserUnit { get; set; }

        [XmlIgnore]
        public DataChannel DataChannel { get; set; }
    }

    public interface ISiteFile
    {
        InstrumentDescriptorType InstrumentDescriptor { get; }
        ProgramSettingsType ProgramSettings { get; }
        GeneralSettingsType GeneralSettings { get; }
        MfgSettingsType MfgSettings { get; }
        DataLogType DataLog { get; }
        EventLogType EventLog { get; }
        FileLogType FileLog { get; }
        AlarmLogType AlarmLog { get; }
        SampleLogType SampleLog { get; }
        void CopyFrom(InstrumentDescriptorType instrumentDescriptor);
        void LoadProgramSettings(Stream stream);
        void LoadGeneralSettings(Stream stream);
        void LoadMfgSettings(Stream stream);
        void LoadDataLog(Stream stream);
        void LoadEventLog(Stream stream);
        void LoadFileLog(Stream stream);
        void LoadAlarmLog(Stream stream);
        void LoadSampleLog(Stream stream);
        IList<ILoggedChannelInformation> GetLoggedChannelInformation();
        void SaveFile(string fileName);
    }

    /// <summary>A downloaded site: descriptor, settings and logs; saved and opened as a .fl1 file.</summary>
    public class SiteFile : ISiteFile, IDataLogExporter
    {
        public SiteFile()
        {
            this.InstrumentDescriptor = new InstrumentDescriptorType();
            this.ProgramSettings = new ProgramSettingsType();
            this.GeneralSettings = new GeneralSettingsType();
            this.MfgSettings = new MfgSettingsType();
            this.DataLog = new DataLogType();
            this.EventLog = new EventLogType();
            this.FileLog = new FileLogType();
            this.AlarmLog = new AlarmLogType();
            this.SampleLog = new SampleLogType();
        }

        public InstrumentDescriptorType InstrumentDescriptor { get; set; }
        public ProgramSettingsType ProgramSettings { get; set; }
        public GeneralSettingsType GeneralSettings { get; set; }
        public MfgSettingsType MfgSettings { get; set; }
        public DataLogType DataLog { get; set; }
        public EventLogType EventLog { get; set; }
        public FileLogType FileLog { get; set; }
        public AlarmLogType AlarmLog { get; set; }
        public SampleLogType SampleLog { get; set; }

        public void CopyFrom(InstrumentDescriptorType instrumentDescriptor)
        {
            var copy = this.InstrumentDescriptor;
            instrumentDescriptor.CopyTo(ref copy);
        }

        public void CopyFrom(MfgSettingsType mfgSettings)
        {
            XmlFile.CopyProperties(mfgSettings, this.MfgSettings);
        }

        public void CopyFrom(GeneralSettingsType generalSettings)
        {
            XmlFile.CopyProperties(generalSettings, this.GeneralSettings);
        }

        public void CopyFrom(ProgramSettingsType programSettings)
        {
            this.ProgramSettings.SetXMLString(programSettings.GetXMLString());
        }

        public void LoadInstrumentDescriptor(Stream stream)
        {
            this.InstrumentDescriptor.LoadFromStream(stream);
        }

        public void LoadProgramSettings(Stream stream)
        {
            this.ProgramSettings.LoadFromStream(stream);
        }

        public void LoadGeneralSettings(Stream stream)
        {
            this.GeneralSettings.LoadFromStream(stream);
        }

        public void LoadMfgSettings(Stream stream)
        {
            this.MfgSettings.LoadFromStream(stream);
        }

        public void LoadDataLog(Stream stream)
        {
            this.DataLog = XmlFile.Load<DataLogType>(stream);
            this.DataLog.LogInfoFullCrc = XmlFile.Crc(this.DataLog);
        }

        public void LoadEventLog(Stream stream)
        {
            this.EventLog = XmlFile.Load<EventLogType>(stream);
            this.EventLog.BodyCrc = XmlFile.Crc(this.EventLog);
        }

        public void LoadFileLog(Stream stream)
        {
            this.FileLog = XmlFile.Load<FileLogType>(stream);
            this.FileLog.BodyCrc = XmlFile.Crc(this.FileLog);
        }

        public void LoadAlarmLog(Stream stream)
        {
            this.AlarmLog = XmlFile.Load<AlarmLogType>(stream);
            this.AlarmLog.BodyCrc = XmlFile.Crc(this.AlarmLog);
        }

        public void LoadSampleLog(Stream stream)
        {
            this.SampleLog = XmlFile.Load<SampleLogType>(stream);
            this.SampleLog.BodyCrc = XmlFile.Crc(this.SampleLog);
        }

        public void SaveFile(string fileName)
        {
            using (var stream = File.Create(fileName))
            {
                XmlFile.Save(this, stream);
            }
        }

        public void LoadFile(string fileName)
        {
            SiteFile loaded;
            using (var stream = File.OpenRead(fileName))
            {
                loaded = XmlFile.Load<SiteFile>(stream);
            }

            XmlFile.CopyProperties(loaded, this);
            this.DataLog.LogInfoFullCrc = XmlFile.Crc(this.DataLog);
        }

        /// <summary>The logged channels with their readings; the user unit comes from the program settings.</summary>
        public IList<ILoggedChannelInformation> GetLoggedChannelInformation()
        {
            var result = new List<ILoggedChannelInformation>();
            foreach (var channel in this.DataLog.Channels)
            {
                var logChannel = channel.LogChannel < this.ProgramSettings.LogChannels.Count
                                     ? this.ProgramSettings.LogChannels[channel.LogChannel]
                                     : null;
                // An analog input's channel is the measurement the program sets the input to, as the status gives it.
                var analogInput = channel.ChannelParameter == ChannelType.InternalAnalogInput ? this.ProgramSettings.InternalAnalogInputSettings
                                  : channel.ChannelParameter == ChannelType.GpIoAnalogInput0 ? this.ProgramSettings.Io9000AnalogInputSettings[0]
                                  : channel.ChannelParameter == ChannelType.GpIoAnalogInput1 ? this.ProgramSettings.Io9000AnalogInputSettings[1]
                                  : null;
                var parameter = analogInput != null ? analogInput.ParameterType : channel.ChannelParameter;
                var baseUnit = FS950DataParamTypes.GetBaseUnit(parameter);
                result.Add(new LoggedChannelInformation
                {
                    ChannelSource = channel.ChannelSource,
                    ChannelParameter = parameter,
                    ChannelParameterOriginal = channel.ChannelParameter,
                    BaseUnit = baseUnit,
                    UserUnit = logChannel != null && logChannel.LogChannelParameter == channel.ChannelParameter ? logChannel.Unit : baseUnit,
                    DataChannel = channel,
                });
            }

            return result;
        }

        /// <summary>
        /// Writes the readings as rows: the time (UTC, or the logger's local time when localTime is
        /// set), then each channel's value in its user unit, a cell holding the delimiter quoted. The callers write the header row
        /// themselves, naming only the channels that hold readings, so those are the columns here.
        /// channels, when given, picks the channels by index.
        /// </summary>
        public void ExportData(StreamWriter writer, string delimiter, string newLine, IList<int> channels, DataUnitType dataUnitType,
                               CultureInfo culture, string dateTimePattern, bool localTime, bool omitHeader)
        {
            var infos = this.GetLoggedChannelInformation().Where((c, i) => channels == null ? c.DataChannel.DataRecords.Count > 0 : channels.Contains(i)).ToList();

            var byTime = infos.Select(c => c.DataChannel.DataRecords.GroupBy(r => r.RecordTime).ToDictionary(g => g.Key, g => g.First())).ToList();
            var times = infos.SelectMany(c => c.DataChannel.DataRecords).Select(r => r.RecordTime).Distinct().OrderBy(t => t);
            foreach (var time in times)
            {
                var shown = localTime ? time.AddSeconds(this.GeneralSettings.TimeOffsetWithRespectToUTC) : time;
                var cells = new List<string> { shown.ToString(dateTimePattern, culture) };
                for (int i = 0; i < infos.Count; i++)
                {
                    var info = infos[i];
                    DataRecord record;
                    byTime[i].TryGetValue(time, out record);
                    cells.Add(record == null || !record.DataValue.HasValue
                                  ? string.Empty
                                  : UnitConverter.Convert((float)record.DataValue.Value, info.BaseUnit, info.UserUnit).ToString(culture));
                }

                writer.Write(string.Join(delimiter, cells.Select(c => DelimitedText.Cell(c, delimiter))) + newLine);
            }
        }
    }
}
