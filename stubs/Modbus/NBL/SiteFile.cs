// Replaces the FL900 site file classes (Modbus.Garlavia.NBL.SiteFile.TSiteFileWriter and
// Modbus.Garlavia.NBL.TNBLSiteData) of the maker's instrument library MELMEDORModbus, which is not available.
// Written from the callers in module 006. A site file (.fl9, .fl9prg) is this replacement's own format: one UTF-8
// XML element <TNBLSiteData> holding the sections InstrumentDescriptor, ProgramTemplate, DataLog, EventLog,
// FileLog, AlarmLog and SampleLog, each in the XML of NBLXml. Site files of the maker's library do not load.
namespace Modbus.Garlavia.NBL.SiteFile
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Linq;

    /// <summary>Builds a site file from the files downloaded from the logger.</summary>
    public class TSiteFileWriter
    {
        public enum eFileSaveResult
        {
            Success = 0,
            NoInstrumentDescriptor = 1,
            BadSection = 2,
            WriteError = 3,
        }

        public byte[] InstrumentDescriptorBytes { get; set; }
        public byte[] ProgramTemplateBytes { get; set; }
        public byte[] DataLogBytes { get; set; }
        public byte[] EventLogBytes { get; set; }
        public byte[] FileLogBytes { get; set; }
        public byte[] AlarmLogBytes { get; set; }
        public byte[] SampleLogBytes { get; set; }

        public eFileSaveResult SaveToStream(Stream stream)
        {
            XElement root;
            var result = this.Build(out root);
            if (result != eFileSaveResult.Success)
            {
                return result;
            }

            try
            {
                var bytes = Encoding.UTF8.GetBytes(root.ToString());
                stream.Write(bytes, 0, bytes.Length);
                return eFileSaveResult.Success;
            }
            catch (IOException)
            {
                return eFileSaveResult.WriteError;
            }
        }

        public eFileSaveResult SaveToFile(string fileName)
        {
            try
            {
                using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    return this.SaveToStream(stream);
                }
            }
            catch (IOException)
            {
                return eFileSaveResult.WriteError;
            }
            catch (UnauthorizedAccessException)
            {
                return eFileSaveResult.WriteError;
            }
        }

        private eFileSaveResult Build(out XElement root)
        {
            root = new XElement(TNBLSiteData.RootName);
            if (this.InstrumentDescriptorBytes == null || this.InstrumentDescriptorBytes.Length == 0)
            {
                return eFileSaveResult.NoInstrumentDescriptor;
            }

            try
            {
                Add(root, "InstrumentDescriptor", this.InstrumentDescriptorBytes);
                Add(root, "ProgramTemplate", this.ProgramTemplateBytes);
                Add(root, "DataLog", this.DataLogBytes);
                Add(root, "EventLog", this.EventLogBytes);
                Add(root, "FileLog", this.FileLogBytes);
                Add(root, "AlarmLog", this.AlarmLogBytes);
                Add(root, "SampleLog", this.SampleLogBytes);
                return eFileSaveResult.Success;
            }
            catch (System.Xml.XmlException)
            {
                return eFileSaveResult.BadSection;
            }
        }

        private static void Add(XElement root, string section, byte[] bytes)
        {
            var element = NBLXml.Load(bytes);
            if (element != null)
            {
                root.Add(new XElement(section, element));
            }
        }
    }
}

namespace Modbus.Garlavia.NBL
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    using Modbus.Garlavia.NBL.DataLog;
    using Modbus.Garlavia.NBL.EventLog;
    using Modbus.Garlavia.NBL.RPTemplate;

    /// <summary>The contents of a site file: descriptor, program and the logs downloaded from a logger.</summary>
    public class TNBLSiteData
    {
        internal const string RootName = "TNBLSiteData";

        public enum eDataUnitType
        {
            MetricUnits = 0,
        }

        public NBLCustomSlaveID InstrumentDescriptor { get; set; }
        public TProgramTemplate ProgramTemplate { get; set; }
        public TDataLog DataLog { get; private set; }
        public TEventLog EventLog { get; private set; }
        public FileLog.TFileLog FileLog { get; private set; }
        public AlarmLog.TAlarmLog AlarmLog { get; private set; }
        public SampleLog.TSampleLog SampleLog { get; private set; }

        public string SiteID
        {
            get
            {
                if (this.InstrumentDescriptor != null && !string.IsNullOrEmpty(this.InstrumentDescriptor.SiteID))
                {
                    return this.InstrumentDescriptor.SiteID;
                }

                return this.ProgramTemplate != null ? this.ProgramTemplate.SiteID : string.Empty;
            }
        }

        public string Location
        {
            get { return this.ProgramTemplate != null ? this.ProgramTemplate.Location : string.Empty; }
        }

        public int ChannelCount
        {
            get { return this.DataLog == null ? 0 : this.DataLog.ChannelCount; }
        }

        public TChannelInfo GetChannelInfo(int index)
        {
            if (this.DataLog == null || index < 0 || index >= this.DataLog.ChannelCount)
            {
                return null;
            }

            var channel = this.DataLog.GetChannel(index);
            return new TChannelInfo
            {
                ChannelID = TNBLChannelTypes.GetChannelID(channel.DataSource, channel.ParameterType),
                UserUnit = channel.UserUnit,
                ParamDefinition = TNBLDataParamTypes.GetParamDefinition(channel.ParameterType),
            };
        }

        public void LoadFromSiteFile(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                this.LoadFromStream(stream);
            }
        }

        public void LoadFromStream(Stream stream)
        {
            var root = XElement.Load(stream);
            if (root.Name.LocalName != RootName)
            {
                throw new InvalidDataException("Not an FL900 site file.");
            }

            this.InstrumentDescriptor = Section<NBLCustomSlaveID>(root, "InstrumentDescriptor");
            this.ProgramTemplate = Section<TProgramTemplate>(root, "ProgramTemplate");
            this.DataLog = Section<TDataLog>(root, "DataLog");
            this.EventLog = Section<TEventLog>(root, "EventLog");
            this.AlarmLog = Section<AlarmLog.TAlarmLog>(root, "AlarmLog");
            this.SampleLog = Section<SampleLog.TSampleLog>(root, "SampleLog");
            var fileLog = root.Element("FileLog");
            this.FileLog = fileLog == null ? null : Modbus.Garlavia.NBL.FileLog.TFileLog.FromBytes(Encoding.UTF8.GetBytes(fileLog.Elements().First().ToString()));
        }

        /// <summary>Writes a site file of the descriptor and program template (and the logs this data holds).</summary>
        public void SaveToSiteFile(string fileName)
        {
            var writer = new SiteFile.TSiteFileWriter
            {
                InstrumentDescriptorBytes = this.InstrumentDescriptor == null ? null : this.InstrumentDescriptor.ToBytes(),
                ProgramTemplateBytes = this.ProgramTemplate == null ? null : this.ProgramTemplate.ToBytes(),
                DataLogBytes = this.DataLog == null ? null : this.DataLog.ToBytes(),
                EventLogBytes = this.EventLog == null ? null : this.EventLog.ToBytes(),
                FileLogBytes = this.FileLog == null ? null : this.FileLog.ToBytes(),
                AlarmLogBytes = this.AlarmLog == null ? null : this.AlarmLog.ToBytes(),
                SampleLogBytes = this.SampleLog == null ? null : this.SampleLog.ToBytes(),
            };
            var result = writer.SaveToFile(fileName);
            if (result != SiteFile.TSiteFileWriter.eFileSaveResult.Success)
            {
                throw new IOException(string.Format(CultureInfo.InvariantCulture, "Could not write site file '{0}': {1}.", fileName, result));
            }
        }

        /// <summary>
        /// Writes the data log as delimited text: a row per reading time, the time then one column per channel
        /// (empty where a channel has no reading at that time). channels, when given, selects the channels by index.
        /// </summary>
        public void ExportData(Stream stream, string fieldDelimiter, string lineDelimiter, IList<int> channels, bool includeTime, bool sortByTime,
                               eDataUnitType unitType, bool includeHeader, out string errorText, CultureInfo culture, string dateTimeFormat)
        {
            errorText = string.Empty;
            if (this.DataLog == null)
            {
                errorText = "No data log.";
                return;
            }

            var selected = (channels ?? Enumerable.Range(0, this.DataLog.ChannelCount).ToList()).Select(i => this.DataLog.GetChannel(i)).ToList();
            var writer = new StreamWriter(stream, new UTF8Encoding(false));
            if (includeHeader)
            {
                var names = selected.Select(c => TNBLDataParamTypes.GetParamDefinition(c.ParameterType).NameAbbreviation);
                writer.Write(string.Join(fieldDelimiter, (includeTime ? new[] { "Time" } : new string[0]).Concat(names)) + lineDelimiter);
            }

            var times = selected.SelectMany(c => c.Points).Select(p => p.Time).Distinct();
            foreach (var time in sortByTime ? times.OrderBy(t => t) : times)
            {
                var values = selected.Select(c => c.Points.Where(p => p.Time == time).Select(p => p.Data).FirstOrDefault())
                                     .Select(v => v.HasValue ? v.Value.ToString(culture) : string.Empty);
                writer.Write(string.Join(fieldDelimiter, (includeTime ? new[] { time.ToString(dateTimeFormat, culture) } : new string[0]).Concat(values).Select(f => DelimitedText.Cell(f, fieldDelimiter))) + lineDelimiter);
            }

            writer.Flush();
        }

        private static T Section<T>(XElement root, string name) where T : class
        {
            var section = root.Element(name);
            return section == null ? null : (T)NBLXml.FromXml(section.Elements().First(), typeof(T));
        }

        public class TChannelInfo
        {
            public TNBLChannelTypes.eChannelID ChannelID { get; set; }
            public TNBLUnits.eNBLUnitID UserUnit { get; set; }
            public TNBLDataParamTypes.TParamDefinition ParamDefinition { get; set; }
        }
    }
}
