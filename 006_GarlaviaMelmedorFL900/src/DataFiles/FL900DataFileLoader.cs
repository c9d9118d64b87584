/*
 * Imports an FL900 site file into the repository and returns the Id of the site it fills. LoadFile
 * calls RemoveAllRepositories, parses the file into a TNBLSiteData and finds or creates the
 * matching Site. It then copies in site information, measurement data, and the event, alarm,
 * sample and sensor diagnostic logs, and finally loads the same file into the program editor. Each
 * log loader builds data-model records from the file. It compares them only with existing site
 * records inside the file's own time span and adds those the matching comparer does not find.
 * Failures are wrapped in FL900Exception, and a RepositoryChangedEvent for "Sites" is published
 * whether the import succeeds or not.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Comparers;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.AlarmLog;
using Modbus.Garlavia.NBL.DataLog;
using Modbus.Garlavia.NBL.EventLog;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.RPTemplate;
using Modbus.Garlavia.NBL.SampleLog;

namespace Garlavia.Melmedor.FL900.DataFiles
{
    /// <summary>
    /// FL900 specific data file loader implementation class to load data collected by the FL900 instrument
    /// for the purposes of inclusion in the site-specific database for posterity.
    /// </summary>
    public class FL900DataFileLoader : IDataFileLoader
    {
        /// <summary>
        /// Fixed en-US culture for every message and XML conversion, so output does not change with
        /// the machine's culture; LoadSiteInformation casts it back to CultureInfo, which works
        /// because GetCultureInfo returns one.
        /// </summary>
        private readonly IFormatProvider _enUSCulture;

        public FL900DataFileLoader()
        {
            _enUSCulture = CultureInfo.GetCultureInfo("en-US");
        }

        /// <summary>
        /// Standard entry for specifying a data file to load. In this case, it'll be a SITE File for now.
        /// </summary>
        /// <param name="fileName">The data file</param>
        /// <param name="repositoryMgr">The repository.</param>
        /// <param name="overwriteExisting">if set to <c>true</c> [overwrite existing].</param>
        /// <returns></returns>
        public long LoadFile(string fileName, IRepositoryManager repositoryMgr, bool overwriteExisting)
        {
            // Passes a null logger; Log ignores a null logger, so this overload imports without
            // writing any messages.
            return LoadFile(fileName, repositoryMgr, overwriteExisting, null);
        }

        /// <summary>
        /// Loads the file
        /// </summary>
        /// <param name="fileName">The data file</param>
        /// <param name="repositoryMgr">The repository.</param>
        /// <param name="overwriteExisting">if set to <c>true</c> [overwrite existing].</param>
        /// <param name="appLogger">The application logger.</param>
        /// <returns>Site Id</returns>
        public long LoadFile(string fileName, IRepositoryManager repositoryMgr, bool overwriteExisting, ILoggerFacade appLogger)
        {
            Log(appLogger, string.Format(_enUSCulture, @"Start importing file: '{0}'", fileName), Category.Info, Priority.None);
            // Declared outside the try so the finally block can publish it; it stays null when a
            // failure happens before GetSite returns.
            Site site = null;

            try
            {
                // Runs before the file is parsed, so it has already run even when the file then
                // fails to load.
                repositoryMgr.RemoveAllRepositories();

                var fl900File = new TNBLSiteData();

                fl900File.LoadFromSiteFile(fileName);

                // createNew is true, so a site that is not yet in the repository is added rather
                // than returned as null; the loaders below all write into this one instance.
                site = GetSite(_enUSCulture, repositoryMgr, fl900File.SiteID, fl900File.InstrumentDescriptor.SerialNumber, true, appLogger);

                // Site information is written first, then each log in turn; a failure in one
                // loader stops the rest, and changes already made to site are not rolled back
                // here.
                LoadSiteInformation(_enUSCulture, fl900File, site, appLogger);

                LoadMeasurementData(_enUSCulture, fl900File, site, overwriteExisting, appLogger);

                LoadEventLogData(_enUSCulture, fl900File, site, appLogger);

                LoadAlarmLogData(_enUSCulture, fl900File, site, appLogger);

                LoadSampleLogData(_enUSCulture, fl900File, site, appLogger);

                LoadSensorDiagnosticData(_enUSCulture, fl900File, site, appLogger);

                // Reads the file again by name and does not use site, so the program editor is
                // loaded only after every data step has succeeded.
                LoadProgramEditorData(_enUSCulture, fileName, appLogger);

                Log(appLogger, string.Format(_enUSCulture, @"Finished importing file: '{0}'", fileName), Category.Info, Priority.None);

                // Returns the repository Id of the site, not the SiteId string read from the file.
                return site.Id;
            }
            catch (Exception e)
            {
                // Every exception from the steps above, including the repository and service
                // lookups, is rethrown as FL900Exception with the original as its inner exception.
                throw new FL900Exception(Resources.FL900_DataFiles_FL900DataFileLoader_Message_LoadFileFailed,
                                         @"Could not load the selected data file.", e);
            }
            finally
            {
                // Runs on success and on failure; after an early failure the payload carries a
                // null site.
                var repositoryChangedPayload = new RepositoryChangedPayload(@"Sites", site);

                var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

                eventAggregator.GetEvent<RepositoryChangedEvent>().Publish(repositoryChangedPayload);
            }
        }

        /// <summary>
        /// Copies location, instrument descriptor fields and the program template into site; a
        /// missing descriptor or template is logged and skipped on its own, so the other part is
        /// still copied.
        /// </summary>
        private static void LoadSiteInformation(IFormatProvider formatProvider, TNBLSiteData fl900File, Site site, ILoggerFacade appLogger)
        {
            site.Location = fl900File.Location;

            NBLCustomSlaveID instrumentDescriptor = fl900File.InstrumentDescriptor;
            if (instrumentDescriptor == null)
            { 
                Log(appLogger, "No instrument descriptor in file.", Category.Info, Priority.None);
            }
            else
            {
                // The model name is the literal prefix followed by ModelType's number. For example,
                // ModelType 2 gives "FL902".
                site.InstrumentModel = string.Format(formatProvider, @"FL90{0:D}", instrumentDescriptor.ModelType);
                // Stored as a byte flag: 1 when rain is supported, 0 otherwise.
                site.IsRainSupported = (byte)(instrumentDescriptor.RainSupported ? 1 : 0);
                // Versions are formatted with the invariant culture, unlike the messages, which
                // use the supplied provider.
                site.BootVersion     = instrumentDescriptor.BootFirmwareVersion.ToString(CultureInfo.InvariantCulture);
                site.FirmwareVersion =  instrumentDescriptor.AppFirmwareVersion.ToString(CultureInfo.InvariantCulture);
                site.TimeZoneId      = (short)instrumentDescriptor.TimeZoneID;

                // Maps the instrument's modem enum onto the data model's modem types; any value
                // not listed here is stored as None.
                switch (instrumentDescriptor.ModemType)
                {
                case eModemType.Analog:
                    site.ModemTypeId = (byte)DataModel.ModemType.CDMAAnalog;
                    break;
                case eModemType.USRobotics:
                    site.ModemTypeId = (byte)DataModel.ModemType.ExternalUSR;
                    break;
                case eModemType.Premier:
                    site.ModemTypeId = (byte)DataModel.ModemType.PremierEvo;
                    break;
                case eModemType.PreMarconi:
                    site.ModemTypeId = (byte)DataModel.ModemType.GPRSMarconi;
                    break;
                case eModemType.iRidium:
                    site.ModemTypeId = (byte)DataModel.ModemType.Iridium;
                    break;
                case eModemType.Digi:
                    site.ModemTypeId = (byte)DataModel.ModemType.Digi;
                    break;
                case eModemType.Telit:
                    site.ModemTypeId = (byte)DataModel.ModemType.GPRSTelit;
                    break;
                case eModemType.BaseStation:
                    site.ModemTypeId = (byte)DataModel.ModemType.BaseModem;
                    break;
                case eModemType.Hughes9502:
                    site.ModemTypeId = (byte)DataModel.ModemType.Hughes9502;
                    break;
                default:
                    site.ModemTypeId = (byte)DataModel.ModemType.None;
                    break;
                }

                // Copied straight from the descriptor with no conversion.
                site.PercentDataLogUsed = instrumentDescriptor.PctDataLogUsed;

                // Ports are cleared and rebuilt, so importing the same site again replaces its
                // four port records instead of adding more.
                site.Ports.Clear();

                #region Connected Devices

                // Builds exactly four ports numbered from 1; GetSensorType takes that 1-based
                // number, so i = 0 queries and records port 1 and i = 3 records port 4.
                for (int i = 0; i < 4; i++)
                {
                    var portRecord = new PortInformationRecord
                        {
                            PortNumber = (Byte)(i + 1),
                            ConnectedSensor = (short?)SensorTypeConverter.GetSensorType(instrumentDescriptor.GetSensorType((byte)(i + 1)))
                        };

                    site.Ports.Add(portRecord);
                }

                #endregion
            }

            TProgramTemplate template = fl900File.ProgramTemplate;
            if (template == null)
            {
                Log(appLogger, "No program template in file.", Category.Info, Priority.None);
            }
            else
            {
                site.Longitude = template.GPSLongitude;
                site.Latitude = template.GPSLatitude;
                // The cast to CultureInfo holds only because LoadFile passes a CultureInfo; any
                // other IFormatProvider would throw InvalidCastException here.
                site.ProgramSettings = template.GetXMLString((CultureInfo)formatProvider);
            }
        }

        /// <summary>
        /// Adds each data channel's points to site.MeasurementData, registers channel properties
        /// for new channel types and, when overwriteExisting is set, updates stored values that
        /// share a timestamp with the file.
        /// </summary>
        private static void LoadMeasurementData(IFormatProvider formatProvider,
                                                TNBLSiteData fl900File,
                                                Site site,
                                                bool overwriteExisting,
                                                ILoggerFacade appLogger)
        {
            TDataLog dataLog = fl900File.DataLog;
            if (dataLog == null)
            {
                Log(appLogger, "No measurement data in file.", Category.Debug, Priority.None);
                return;
            }

            DateTime fileDataStart, fileDataEnd;
            dataLog.GetDataTimeRange(out fileDataStart, out fileDataEnd);
            // Nothing is imported when either bound is MinValue or the end is not after the start,
            // so a log whose points all carry one timestamp is skipped as well.
            if (fileDataStart == DateTime.MinValue || fileDataEnd == DateTime.MinValue || fileDataEnd <= fileDataStart)
            {
                Log(appLogger, "No measurement data records to import.", Category.Debug, Priority.None);
                return;
            }

            // Existing records inside the file's inclusive time range are fetched once and then
            // narrowed per channel below.
            var existingMeasurementData = site.MeasurementData.Where(d => d.InstrumentTime >= fileDataStart &&
                                                                          d.InstrumentTime <= fileDataEnd).OrderBy(d => d.InstrumentTime).ToList();

            for (int channelIndex = 0; channelIndex < dataLog.ChannelCount; channelIndex++)
            {
                TNBLSiteData.TChannelInfo chInfo = fl900File.GetChannelInfo(channelIndex);
                // Channels with no channel info are skipped, and so are their data points.
                if (chInfo == null)
                {
                    continue;
                }

                ChannelType       chanTypeId = ChannelTypeConverters.GetChannelType(chInfo.ChannelID);
                TDataChannel      dataChannel = dataLog.GetChannel(channelIndex);
                // Existing records are matched by channel type, so two file channels that convert
                // to the same type share this comparison set.
                var existingChannelData = existingMeasurementData.Where(c => c.ChannelTypeId == (short)chanTypeId).OrderBy(c => c.InstrumentTime).ToList();
                var fileAddOnChannelData = new List<MeasurementDataRecord>();

                for (int dataIndex = 0; dataIndex < dataChannel.DataCount; dataIndex++)
                {
                    TDataPoint dataPoint = dataChannel.GetData(dataIndex);

                    fileAddOnChannelData.Add(new MeasurementDataRecord
                        {
                            ChannelTypeId = (short)chanTypeId,
                            InstrumentTime = dataPoint.Time,
                            DataValue = dataPoint.Data
                        });
                }

                // Properties are added only for a channel type the site does not yet have, so the
                // display unit of an existing channel is never changed by an import.
                if (site.ChannelProperties.All(cp => cp.ChannelTypeId != (short)chanTypeId))
                {
                    site.ChannelProperties.Add(new ChannelPropertiesRecord
                    {
                        ChannelTypeId = (short)chanTypeId,
                        DisplayUnitId = (short)MeasurementUnitConverter.GetUnitType(chInfo.UserUnit)
                    });
                }

                

                // Join pairs each existing record with every file record of the same
                // InstrumentTime; if the file repeats a timestamp, the later file value is the one
                // left on the record.
                if (overwriteExisting && existingChannelData.Any())
                {
                    // Merge: Overwrite any of the matching existing time records.
                    foreach (var join in existingChannelData.Join(fileAddOnChannelData.AsEnumerable<MeasurementDataRecord>(), s => s.InstrumentTime, f => f.InstrumentTime, (s, f) => new { s, f }))
                    {
                        join.s.DataValue = join.f.DataValue;
                    }
                }

                // Except keeps the file records that the comparer does not match with an existing
                // record, and also drops repeats within the file list, since Except returns
                // distinct elements.
                var exceptChannelData = fileAddOnChannelData.Except(existingChannelData, new MeasurementDataRecordComparer1()).ToList();

                foreach (var processedData in exceptChannelData)
                {
                    site.MeasurementData.Add(processedData);
                }
                

                // The count is the number of records added; values overwritten above are not
                // counted.
                Log(appLogger, string.Format(formatProvider, @"Imported {0} '{1}' records", exceptChannelData.Count(), chInfo.ParamDefinition.NameAbbreviation), Category.Debug, Priority.None);
            }
        }

        /// <summary>
        /// Reads event records until GetRecord returns null, strips line breaks from their data
        /// fields and adds those not already stored.
        /// </summary>
        private static void LoadEventLogData(
            IFormatProvider formatProvider,
            TNBLSiteData fl900File,
            Site site,
            ILoggerFacade appLogger
            )
        {
            var eventLog = fl900File.EventLog;
            if (eventLog == null)
            {
                Log(appLogger, "No event data in file.", Category.Debug, Priority.None);
                return;
            }

            var processedEventData = new List<EventLogRecord>();
            int rec = 0;
            EventLogRec evRec;
            // rec++ is post-increment, so the first call asks for record 0; reading stops at the
            // first null, and any records after a gap are never read.
            while ((evRec = eventLog.GetRecord(rec++)) != null)
            {
                processedEventData.Add(new EventLogRecord
                    {
                        RecordTime = evRec.Time,
                        EventTypeId = (short)evRec.RecType,
                        EventTypeText = evRec.RecTypeStr,
                        LanguageId = (short)evRec.LangType,
                        EventData1 = NormalizeString(evRec.Data1),
                        EventData2 = NormalizeString(evRec.Data2),
                        Crc = (int)evRec.CRC
                    });
            }

            // Returning here also keeps Min and Max below from running on an empty list, where
            // they would throw.
            if (!processedEventData.Any())
            {
                Log(appLogger, "No event records to import.", Category.Debug, Priority.None);
                return;
            }

            // The smallest and largest file timestamps bound the existing records that Except
            // compares against.
            DateTime fileStartTime = processedEventData.Min(r => r.RecordTime);
            DateTime fileEndTime = processedEventData.Max(r => r.RecordTime);

            var existingEventData = site.EventLogData.Where(d => d.RecordTime >= fileStartTime &&
                                                                  d.RecordTime <= fileEndTime).OrderBy(d => d.RecordTime).ToList();
            var addEventData = processedEventData.Except(existingEventData, new EventLogRecordComparer1()).ToList();

            foreach (var logEntry in addEventData)
            {
                site.EventLogData.Add(logEntry);
            }

            Log(appLogger, string.Format(formatProvider, "Imported {0} event records", addEventData.Count()), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Converts every alarm record with AlarmTypeConverters and adds those the comparer does
        /// not find among the site's alarms in the same time span.
        /// </summary>
        private static void LoadAlarmLogData(
            IFormatProvider formatProvider,
            TNBLSiteData fl900File,
            Site site,
            ILoggerFacade appLogger
            )
        {
            var alarmLog = fl900File.AlarmLog;
            if (alarmLog == null)
            {
                Log(appLogger, "No alarm data in file.", Category.Debug, Priority.None);
                return;
            }
            // MeasurementValue and UserUnitId are filled only for DataValue alarms; other alarm
            // types leave both null, and LogChannel is read only in the DataValue case.
            List<AlarmLogRecord> processedAlarmData = alarmLog.AlarmRecords.Select(fl9Rec => new AlarmLogRecord
                {
                    RecordTime = fl9Rec.AlarmTime,
                    AlarmState = (short)AlarmTypeConverters.GetAlarmState(fl9Rec),
                    AlarmSource = (short)AlarmTypeConverters.GetAlarmSource(fl9Rec),
                    AlarmTrigger = (short?)AlarmTypeConverters.GetAlarmTrigger(fl9Rec),
                    AlarmAssociation = AlarmTypeConverters.GetAlarmAssociation(fl9Rec),
                    MeasurementValue = (fl9Rec.AlarmType == TAlarmLogRec.eAlarmType.DataValue)
                                           ? (float?)fl9Rec.MeasurementValue
                                           : null,
                    BaseUnitId = (short)AlarmTypeConverters.GetAlarmBaseUnit(fl9Rec),
                    UserUnitId = (fl9Rec.AlarmType == TAlarmLogRec.eAlarmType.DataValue)
                                     ? (short?)MeasurementUnitConverter.GetUnitType(fl9Rec.LogChannel.Unit)
                                     : null,
                    Crc = (int)fl9Rec.CRC
                }).ToList();

            // Guards Min and Max below against an empty list.
            if (!processedAlarmData.Any())
            {
                Log(appLogger, "No alarm records to import.", Category.Debug, Priority.None);
                return;
            }

            DateTime fileStartTime = processedAlarmData.Min(r => r.RecordTime);
            DateTime fileEndTime = processedAlarmData.Max(r => r.RecordTime);

            var existingAlarmData = site.AlarmLogData.Where(d => d.RecordTime >= fileStartTime &&
                                                                 d.RecordTime <= fileEndTime).OrderBy(d => d.RecordTime).ToList();
            var addAlarmData = processedAlarmData.Except(existingAlarmData, new AlarmLogRecordComparer1()).ToList();

            foreach (var logEntry in addAlarmData)
            {
                site.AlarmLogData.Add(logEntry);
            }

            Log(appLogger, string.Format(formatProvider, "Imported {0} alarm records", addAlarmData.Count()), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Same read-until-null pattern as the event log, producing SampleLogRecord entries.
        /// </summary>
        private static void LoadSampleLogData(
            IFormatProvider formatProvider,
            TNBLSiteData fl900File,
            Site site,
            ILoggerFacade appLogger
            )
        {
            var sampleLog = fl900File.SampleLog;
            if (sampleLog == null)
            {
                Log(appLogger, "No sample data in file.", Category.Debug, Priority.None);
                return;
            }

            var processedSampleData = new List<SampleLogRecord>();
            int rec = 0;
            SampleLogRec smplRec;
            // The first call reads index 0, and reading stops at the first null record.
            while ((smplRec = sampleLog.GetRecord(rec++)) != null)
            {
                // Unlike the event log, the type text is passed through NormalizeString;
                // CustomProgramName and VolumeMl are fixed values and are not read from the file
                // record.
                processedSampleData.Add(new SampleLogRecord
                    {
                        RecordTime = smplRec.Time,
                        SampleTypeId = (short)smplRec.RecType,
                        SampleTypeText = NormalizeString(smplRec.RecTypeStr),
                        LanguageId = (short)smplRec.LangType,
                        SampleNumber = (int)smplRec.SampleNum,
                        BottleNumber = (short)smplRec.BottleNum,
                        CustomProgramName = string.Empty,
                        VolumeMl = null,
                        Crc = (int)smplRec.CRC
                    });
            }

            // Guards Min and Max below against an empty list.
            if (!processedSampleData.Any())
            {
                Log(appLogger, @"No sample records to import.", Category.Debug, Priority.None);
                return;
            }

            DateTime fileStartTime = processedSampleData.Min(r => r.RecordTime);
            DateTime fileEndTime = processedSampleData.Max(r => r.RecordTime);

            var existingSampleData = site.SampleLogData.Where(d => d.RecordTime >= fileStartTime &&
                                                                   d.RecordTime <= fileEndTime).OrderBy(d => d.RecordTime).ToList();
            var addSampleData = processedSampleData.Except(existingSampleData, new SampleLogRecordComparer1()).ToList();

            foreach (var logEntry in addSampleData)
            {
                site.SampleLogData.Add(logEntry);
            }

            Log(appLogger, string.Format(formatProvider, "Imported {0} sample records", addSampleData.Count()), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Converts each file-log body into an XML diagnostic record tagged with its sensor type,
        /// then adds those not already stored for the site.
        /// </summary>
        private static void LoadSensorDiagnosticData(
            IFormatProvider formatProvider,
            TNBLSiteData fl900File,
            Site site,
            ILoggerFacade appLogger
            )
        {
            var fileLog = fl900File.FileLog;
            if (fileLog == null)
            {
                Log(appLogger, "No sensor diagnostic data in file.", Category.Debug, Priority.None);
                return;
            }

            var processedSensorDiagnosticData = new List<SensorDiagnosticRecord>();
            foreach (IFileBody body in fileLog.FileBodyList)
            {
                var xmlData = string.Empty;
                var sensorId = SensorType.None;
                // The record type picks both the sensor tag and the concrete body class, whose
                // ToXml gives the stored data.
                switch (body.RecordType)
                {
                    case TFileLog.eRecordType.Flow_Doppler:
                        sensorId = SensorType.FL;
                        xmlData = ((TFloDarBody)body).ToXml(formatProvider);
                        break;
                    case TFileLog.eRecordType.Flow_UFP:
                        sensorId = SensorType.FLT;
                        xmlData = ((TFloToteBody)body).ToXml(formatProvider);
                        break;
                    case TFileLog.eRecordType.AV9000:
                        sensorId = SensorType.AV;
                        xmlData = ((TAV9000Body)body).ToXml(formatProvider);
                        break;
                    case TFileLog.eRecordType.IM9001:
                        sensorId = SensorType.IM;
                        xmlData = ((TIM9001Body)body).ToXml(formatProvider);
                        break;
                    case TFileLog.eRecordType.US9000:
                        sensorId = SensorType.US;
                        xmlData = ((US9000Body)body).ToXml(formatProvider);
                        break;
                    default:
                        // Unknown record types are only logged as warnings; xmlData stays empty,
                        // so the check below skips them.
                        Log(appLogger, string.Format(formatProvider, "Cannot load sensor diagnostics for: {0}", body.RecordType), Category.Warn, Priority.Medium);
                        break;
                }

                // Any body with empty XML is dropped, whether its type is unknown or its ToXml
                // returned an empty string.
                if (xmlData.Length > 0)
                {
                    processedSensorDiagnosticData.Add(new SensorDiagnosticRecord
                        {
                            RecordTime = body.Timestamp,
                            InstrumentId = (short)InstrumentType.Fl900,
                            Sensor = (short) sensorId,
                            Data = xmlData
                        });
                }
            }

            // Guards Min and Max below against an empty list.
            if (processedSensorDiagnosticData.Count == 0)
            {
                Log(appLogger, "No sensor diagnostic records to import.", Category.Debug, Priority.None);
                return;
            }

            DateTime fileStartTime = processedSensorDiagnosticData.Min(r => r.RecordTime);
            DateTime fileEndTime = processedSensorDiagnosticData.Max(r => r.RecordTime);

            var existingSensorDiagnosticData = site.SensorDiagnosticData.Where(d => d.RecordTime >= fileStartTime &&
                                                                                    d.RecordTime <= fileEndTime).OrderBy(d => d.RecordTime).ToList();
            var addData = processedSensorDiagnosticData.Except(existingSensorDiagnosticData,
                                                               new SensorDiagnosticRecordComparer1()).ToList();

            foreach (var logEntry in addData)
            {
                site.SensorDiagnosticData.Add(logEntry);
            }

            Log(appLogger, string.Format(formatProvider, "Imported {0} sensor diagnostic records", addData.Count()), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Loads the same file into the programming data service registered as
        /// "FL900ProgrammingDataEditor", clears its modified flags, and selects the FL900 driver in
        /// the program editor view model.
        /// </summary>
        private static void LoadProgramEditorData(IFormatProvider formatProvider, string fileName, ILoggerFacade appLogger)
        {
            IProgrammingData instrumentProgrammingData = ServiceLocator.Current.GetInstance<IProgrammingData>("FL900ProgrammingDataEditor");
            instrumentProgrammingData.LoadFromFile(fileName);
            instrumentProgrammingData.ClearProgramSettingsModifiedFlags();

            // Single throws unless exactly one driver has this name; inside LoadFile that becomes
            // an FL900Exception after all data has already been written to site.
            IDriverInformation driverInfo = ServiceLocator.Current.GetInstance<IAvailableDrivers>().DriverList.Single(x => x.InstrumentTypeName == "Garlavia FL900");
            ServiceLocator.Current.GetInstance<IProgramEditorViewModel>().SelectedDriver = driverInfo;

            Log(appLogger, string.Format(formatProvider, @"Program settings loaded into Program Editor"), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Replaces each CR and each LF with one space, so "a\r\nb" becomes "a  b" with two spaces;
        /// a null source throws NullReferenceException.
        /// </summary>
        private static string NormalizeString(string source)
        {
            return source.Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// Every message goes through here; a null logger makes logging a no-op.
        /// </summary>
        private static void Log(ILoggerFacade appLogger, string message, Category category, Priority priority)
        {
            if (appLogger != null)
            {
                appLogger.Log(message, category, priority);
            }
        }

        /// <summary>
        /// Finds the FL900 site with this SiteId and serial number; when the lookup fails it
        /// creates one if createNew is set, otherwise it returns null.
        /// </summary>
        private static Site GetSite(IFormatProvider formatProvider, IRepositoryManager repositoryMgr, string siteId, string serialNumber, bool createNew, ILoggerFacade appLogger)
        {
            try
            {
                // Matches on all three fields, so the same SiteId with a different serial number
                // or instrument type counts as a separate site.
                return repositoryMgr.Sites.GetSingle(
                    s => s.SiteId == siteId &&
                         s.InstrumentSerialNumber == serialNumber &&
                         s.InstrumentTypeId == (short)InstrumentType.Fl900);
            }
            catch (InvalidOperationException)
            {
                // InvalidOperationException from GetSingle is taken to mean no matching site;
                // other exceptions pass through to the caller.
                Log(appLogger, string.Format(formatProvider, @"Site: {0} with Serial #: {1} does not exist in the repository manager.", siteId, serialNumber), Category.Debug, Priority.None);

                if (createNew)
                {
                    // The new site gets only SiteId, instrument type and serial number;
                    // LoadSiteInformation fills in the rest. LoadFile always passes createNew as
                    // true.
                    return repositoryMgr.Sites.AddEntity(
                        new Site
                        {
                            SiteId = siteId,
                            InstrumentTypeId = (short)InstrumentType.Fl900,
                            InstrumentSerialNumber = serialNumber
                        });
                }

                return null;
            }
        }
    }
}
