namespace Garlavia.Melmedor.FS950.DataFiles
{
    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.DataModel.Comparers;
    using Garlavia.Melmedor.FS950.Converters;
    using Garlavia.Melmedor.FS950.Exceptions;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.FS950.SensorDiagnostics;
    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Events;
    using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
    using Garlavia.Melmedor.Infrastructure.Services.Repository;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950;
    using Modbus.Garlavia.FS950.AlarmLog;
    using Modbus.Garlavia.FS950.DataLog;
    using Modbus.Garlavia.FS950.Enumerations;
    using Modbus.Garlavia.FS950.EventLog;
    using Modbus.Garlavia.FS950.ExtensionMethods;
    using Modbus.Garlavia.FS950.FileLog;
    using Modbus.Garlavia.FS950.InstrumentDescriptor;
    using Modbus.Garlavia.FS950.SampleLog;
    using Modbus.Garlavia.FS950.SiteFile;
    using System;
    using TimeZone = Garlavia.Melmedor.FS950.TimeZone;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Imports one logger site file into the repository. The site, its ports and its logs are
    /// merged into memory, and then the programming is loaded into the program editor.
    /// </summary>
    public class FS950DataFileLoader : IDataFileLoader
    {
        /// <summary>
        /// Fixed en-US formatting keeps log messages the same whatever the user's culture.
        /// </summary>
        private readonly IFormatProvider _enUSCulture = CultureInfo.GetCultureInfo("en-US");

        /// <summary>
        /// Load a FS950 data file into the Melmedor system.
        /// </summary>
        /// <param name="fileName">File to load into the data system.</param>
        /// <param name="repositoryMgr">Repository manager to place the data into.</param>
        /// <param name="overwriteExisting">if set to <c>true</c> [overwrite existing].</param>
        public long LoadFile(string fileName, IRepositoryManager repositoryMgr, bool overwriteExisting)
        {
            // A null logger is allowed; Log skips writing when it has none.
            return LoadFile(fileName, repositoryMgr, overwriteExisting, null);
        }

        /// <summary>
        /// Load a FS950 data file into the Melmedor system.
        /// </summary>
        /// <param name="fileName">File to load into the data system.</param>
        /// <param name="repositoryMgr">Repository manager to place the data into.</param>
        /// <param name="overwriteExisting">if set to <c>true</c> [overwrite existing].</param>
        /// <param name="appLogger">Application logger.</param>
        public long LoadFile(string fileName, IRepositoryManager repositoryMgr, bool overwriteExisting, ILoggerFacade appLogger)
        {
            Log(appLogger, String.Format(_enUSCulture, "Start importing file: '{0}'", fileName), Category.Info, Priority.Low);

            Site site = null;
            try
            {
                //Clear previous data from the Memory Repository.
                repositoryMgr.RemoveAllRepositories();

                // Parse the file.
                var FS950File = new SiteFile();
                FS950File.LoadFile(fileName);

                // Load Sites.
                site = GetSite(_enUSCulture, repositoryMgr, FS950File.InstrumentDescriptor.SiteId, FS950File.InstrumentDescriptor.SerialNumber, true, appLogger);
                // Trimming happens before the NUL characters are removed. Spaces that were hidden
                // behind NUL padding can therefore remain in the location.
                site.Location = FS950File.GeneralSettings.Location.Trim().Replace("\0", string.Empty);

                // Get the FS950 time zone.
                var timeZoneId = FS950File.InstrumentDescriptor.TimeZoneId;
                var stdTimeZone = TimeZone.GetTimeZoneStandardTime((int)timeZoneId);
                // An id that the system does not know throws here, and the whole import then fails
                // through the catch below.
                var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(stdTimeZone);

                // Extract the data by type.
                LoadSiteInformation(_enUSCulture, FS950File, site, appLogger);
                // LoadSiteInformation must run before LoadSensorDiagnosticData, because the
                // diagnostic record times and standard-time names read site.TimeZoneId, which is
                // set there.
                LoadMeasurementData(_enUSCulture, FS950File, site, overwriteExisting, appLogger, timeZoneInfo, FS950File.GeneralSettings.TimeOffsetWithRespectToUTC);
                LoadEventLogData(_enUSCulture, FS950File, site, appLogger, timeZoneInfo);
                LoadAlarmLogData(_enUSCulture, FS950File, site, appLogger, timeZoneInfo);
                LoadSampleLogData(_enUSCulture, FS950File, site, appLogger, timeZoneInfo);
                LoadSensorDiagnosticData(_enUSCulture, FS950File, site, appLogger, timeZoneInfo);

                // This last step imports the program file into the program editor.
                LoadProgramEditorData(_enUSCulture, fileName, appLogger);

                Log(appLogger, String.Format(_enUSCulture, "Finished importing file: '{0}'", fileName), Category.Info, Priority.Low);

                // The id of the site that was found or created is returned, so the caller can
                // select it.
                return site.Id;
            }
            catch (Exception ex)
            {
                // Every failure, whether parsing, time zone lookup, a missing driver or anything
                // else, reaches the caller as this one exception type, with the cause as the inner
                // exception.
                throw new FS950Exception(Infrastructure.Properties.Resources.FS950_DataFiles_FS950DataFileLoader_Message_LoadFileFailed,
                                         "Could not load the selected data file.", ex);
            }
            finally
            {
                // This runs on success and on failure, so listeners always hear of the change.
                // Site is still null if the failure came before GetSite returned.
                var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
                eventAggregator.GetEvent<RepositoryChangedEvent>().Publish(new RepositoryChangedPayload("Sites", site));
            }
        }

        /// <summary>
        /// Loads the site information of the selected data file into the site.
        /// </summary>
        /// <param name="formatProvider">The cached StringFormatProvider.</param>
        /// <param name="FS950File">The data file being loaded.</param>
        /// <param name="site">The site that data is to be loaded into.</param>
        /// <param name="appLogger">The loader's logger.</param>
        private static void LoadSiteInformation(IFormatProvider formatProvider, SiteFile FS950File, Site site, ILoggerFacade appLogger)
        {
            var idesc = FS950File.InstrumentDescriptor;
            // Without a descriptor, the model, versions, time zone and ports are all left
            // unchanged.
            if (idesc == null)
            {
                Log(appLogger, "No instrument descriptor in file.", Category.Info, Priority.Low);
                return;
            }

            site.InstrumentModel = "FL1500";
            site.IsRainSupported = (byte)RainMode.NotSupported;
            site.BootVersion = idesc.BootFirmwareVersion.ToString(CultureInfo.InvariantCulture);
            site.FirmwareVersion = idesc.ApplicationFirmwareVersion.ToString(CultureInfo.InvariantCulture);
            // site.TimeZoneId is what the sensor diagnostic import later uses for its times.
            site.TimeZoneId = (short)TimeZoneConverter.GetTimeZoneType(idesc.TimeZoneId);
            site.ModemTypeId = (byte)Modbus.Garlavia.FS950.Enumerations.ModemType.None;
            site.PercentDataLogUsed = idesc.DataLogPercentFull;

            // Fill in the port specific items.
            site.Ports.Clear();
            // The ports are rebuilt as exactly two, numbered 1 and 2. PortSensors must hold at
            // least two entries, or the index throws.
            for (var i = 0; i < 2; i++)
            {
                var val = new PortInformationRecord
                    {
                    PortNumber = (byte)(i + 1),
                    ConnectedSensor =
                        (short)FS950SensorTypes.GetCommonSensorType(idesc.PortSensors[i])
                };
                site.Ports.Add(val);
            }
        }

        /// <summary>
        /// Loads the measurement data of the selected data file into the site.
        /// </summary>
        /// <param name="formatProvider">The cached StringFormatProvider.</param>
        /// <param name="FS950File">The data file being loaded.</param>
        /// <param name="site">The site that data is to be loaded into.</param>
        /// <param name="overwriteExisting">if set to <c>true</c> existing data values are overwritten.</param>
        /// <param name="appLogger">The loader's logger.</param>
        /// <param name="timeZoneInfo">Timezone information for the selected instrument.</param>
        /// <param name="timeOffsetWithRespectToUTC">The time offset value, in hours, with respect to UTC for the selected instrument.</param>
        private static void LoadMeasurementData(IFormatProvider formatProvider, SiteFile FS950File, Site site, bool overwriteExisting, ILoggerFacade appLogger, TimeZoneInfo timeZoneInfo, int timeOffsetWithRespectToUTC)
        {
            var dlog = FS950File.DataLog;
            if (dlog == null)
            {
                Log(appLogger, "No measurement data in file.", Category.Debug, Priority.None);
                return;
            }

            var fileDataStart = dlog.GetDataStartTime();
            var fileDataEnd = dlog.GetDataEndTime();

            // A missing start or end, or a range with zero or negative length, means there is
            // nothing to import, and the existing data is left untouched.
            if (fileDataStart == DateTime.MinValue ||
                fileDataEnd == DateTime.MinValue ||
                fileDataEnd <= fileDataStart)
            {
                Log(appLogger, "No measurement data records to import.", Category.Debug, Priority.None);
                return;
            }

            // Stored times are local, so the file's UTC range is converted before filtering.
            var localDataStart = TimeZoneInfo.ConvertTimeFromUtc(fileDataStart, timeZoneInfo);
            var localDataEnd = TimeZoneInfo.ConvertTimeFromUtc(fileDataEnd, timeZoneInfo);

            //Filter current measurement data to ones within the file time minumum and maximum.
            var prevMeasurementData = site.MeasurementData
                                          .Where(d => d.InstrumentTime >= localDataStart && d.InstrumentTime <= localDataEnd)
                                          .OrderBy(d => d.InstrumentTime).ToList();

            //For each of the logged channels, get the MeasurementDataRecords to update or insert.
            var loggedChannels = FS950File.GetLoggedChannelInformation();
            foreach (var lci in loggedChannels)
            {
                // Find the previous data of this channel within the given time range.
                var chanTypeId = ChannelTypeConverters.GetChannelType(lci);
                // Earlier data is narrowed per channel, so that a record only matches a record of
                // the same channel type.
                var prevChannelData = prevMeasurementData.Where(c => c.ChannelTypeId == (short)chanTypeId).OrderBy(c => c.InstrumentTime).ToList();

                // Create new measurement data records for new channel data.
                var newMeasurementData = new List<MeasurementDataRecord>();
                for (var i = 0; i < lci.DataChannel.DataRecords.Count; i++)
                {
                    var dlogRec = lci.DataChannel.DataRecords[i];
                    newMeasurementData.Add(new MeasurementDataRecord
                                               {
                        ChannelTypeId = (short)chanTypeId,
                        InstrumentTime = TimeZoneInfo.ConvertTimeFromUtc(dlogRec.RecordTime, timeZoneInfo), //Convert from UTC to local time.
                        DataValue = dlogRec.DataValue
                    });
                }

                //If this is the first importing of this channel data, then create new channel properties for this site.
                if (!site.ChannelProperties.Any(cp => cp.ChannelTypeId == (short)chanTypeId))
                {
                    // Channel properties are created only on the first import of a channel. On
                    // later imports the display unit already stored is kept, even if the file's
                    // user unit has changed.
                    site.ChannelProperties.Add(new ChannelPropertiesRecord
                                                    {
                        ChannelTypeId = (short)chanTypeId,
                        DisplayUnitId = (short)MeasurementUnitConverter.GetUnitType(lci.UserUnit)
                    });
                }

                // See if this is an update or insert.
                if (overwriteExisting && prevChannelData.Any())
                {
                    // Update, so update the data with the new data record values.
                    var changedDbData = from dbData in prevChannelData
                                        join fileData in newMeasurementData.AsEnumerable()
                                                on dbData.InstrumentTime equals fileData.InstrumentTime
                                        select new { DbData = dbData, FileData = fileData };
                    foreach (var data in changedDbData)
                    {
                        // Only update measurement data value, because that is the only thing in the file.
                        data.DbData.DataValue = data.FileData.DataValue;
                    }
                }

                //
                // Insert any data that is new that we don't already have in the database between the files
                // minumum and maximum data points.
                //

                var insertData = newMeasurementData.Except(prevChannelData, new MeasurementDataRecordComparer1()).ToList();

                // The times were converted to local time when the records were created, so the
                // comparison uses local times. Both branches behave in the same way.
                if (timeOffsetWithRespectToUTC == 0)
                {
                    foreach (var data in insertData)
                    {
                        // Each inserted record stores the short standard-time name of the logger's
                        // zone, taken from the zone used for the conversion.
                        data.TimeZoneID = TimeZone.GetTimeZoneStandardTimeShort(timeZoneInfo.Id);

                        site.MeasurementData.Add(data);
                    }
                }
                else if (timeOffsetWithRespectToUTC != 0)
                {
                    // DateTime values were already converted from UTC when the records were created.
                    foreach (var data in insertData)
                    {
                        data.TimeZoneID = TimeZone.GetTimeZoneStandardTimeShort(timeZoneInfo.Id);

                        site.MeasurementData.Add(data);
                    }
                }

                // The count shows only newly inserted records, not values that were overwritten.
                Log(appLogger, string.Format(formatProvider, "Imported {0} '{1}' records", insertData.Count(), chanTypeId.GetShortName()), Category.Debug, Priority.None);
            }
        }

        /// <summary>
        /// Loads the event log of the selected data file into the site.
        /// </summary>
        /// <param name="formatProvider">The cached StringFormatProvider.</param>
        /// <param name="FS950File">The data file being loaded.</param>
        /// <param name="site">The site that data is to be loaded into.</param>
        /// <param name="appLogger">The loader's logger.</param>
        /// <param name="timeZoneInfo">Timezone information for the selected instrument.</param>
        private static void LoadEventLogData(IFormatProvider formatProvider, SiteFile FS950File, Site site, ILoggerFacade appLogger, TimeZoneInfo timeZoneInfo)
        {
            if (FS950File.EventLog == null)
            {
                Log(appLogger, "No event data in file.", Category.Debug, Priority.None);
                return;
            }

            var fileEvents = new List<EventLogRecord>();
            foreach (var logRec in FS950File.EventLog.EventRecords)
            {
                // The empty EventData strings are placeholders; the formatted parameter strings
                // replace them just below.
                var eventRecord = new EventLogRecord
                {
                    RecordTime = TimeZoneInfo.ConvertTimeFromUtc(logRec.RecordTime, timeZoneInfo), //Convert from UTC to local time zone.
                    EventTypeId = (short)logRec.EventId,
                    EventTypeText = NormalizeString(logRec.GetEventIdText()),
                    LanguageId = (short)0,  // Only English supported in FL1500
                    EventData1 = string.Empty,
                    EventData2 = string.Empty,
                    Crc = (int)logRec.Crc
                };
                string data1, data2;
                logRec.GetFormattedParameterDataStrings(out data1, out data2);
                eventRecord.EventData1 = data1;
                eventRecord.EventData2 = data2;

                fileEvents.Add(eventRecord);
            }

            if (!fileEvents.Any())
            {
                Log(appLogger, "No event records to import.", Category.Debug, Priority.None);
                return;
            }

            //Filter eventLogData to the events within the file's time range.
            var fileStartTime = fileEvents.Min(r => r.RecordTime);
            var fileEndTime = fileEvents.Max(r => r.RecordTime);

            var prevEvents = site.EventLogData
                .Where(d => d.RecordTime >= fileStartTime && d.RecordTime <= fileEndTime)
                .OrderBy(d => d.RecordTime).ToList();

            // Like the other logs, the file's events are merged with those stored earlier.
            var nonDuplicateEvents = fileEvents.Except(prevEvents, new EventLogRecordComparer1()).ToList();
            foreach (var evt in nonDuplicateEvents)
            {
                site.EventLogData.Add(evt);
            }

            Log(appLogger, string.Format(formatProvider, "Imported {0} event records", nonDuplicateEvents.Count()), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Loads the alarm log of the selected data file into the site.
        /// </summary>
        /// <param name="formatProvider">The cached StringFormatProvider.</param>
        /// <param name="FS950File">The data file being loaded.</param>
        /// <param name="site">The site that data is to be loaded into.</param>
        /// <param name="appLogger">The loader's logger.</param>
        /// <param name="timeZoneInfo">Timezone information for the selected instrument.</param>
        private static void LoadAlarmLogData(IFormatProvider formatProvider, SiteFile FS950File, Site site, ILoggerFacade appLogger, TimeZoneInfo timeZoneInfo)
        {
            var alarms = FS950File.AlarmLog;
            if (alarms == null)
            {
                Log(appLogger, "No alarm data in file.", Category.Debug, Priority.None);
                return;
            }

            var fileAlarms = alarms.AlarmRecords.Select(rec => new AlarmLogRecord
                                                                   {
                    RecordTime = TimeZoneInfo.ConvertTimeFromUtc(rec.RecordTime, timeZoneInfo), //Convert from UTC to local time zone.
                    AlarmState = (short)AlarmTypeConverters.GetAlarmState(rec),
                    AlarmSource = (short)AlarmTypeConverters.GetAlarmSource(rec),
                    AlarmTrigger = (short)AlarmTypeConverters.GetAlarmTriggerType(rec),
                    AlarmAssociation = AlarmTypeConverters.GetAlarmAssociation(rec),
                    MeasurementValue = rec.AlarmType != AlarmType.Measurement ? (float?)null : rec.AlarmDataValue,
                    BaseUnitId = rec.AlarmType != AlarmType.Measurement ? (short?)null : (short)AlarmTypeConverters.GetAlarmBaseUnit(rec),
                    UserUnitId = rec.AlarmType != AlarmType.Measurement ? (short?)null : (short)AlarmTypeConverters.GetAlarmUserUnit(rec),
                    Crc = (int)rec.Crc
                }).ToList();

            if (!fileAlarms.Any())
            {
                Log(appLogger, "No alarm records to import.", Category.Debug, Priority.None);
                return;
            }

            // Find the existing alarms in the repository that are within the file's time range.
            var fileStartTime = fileAlarms.Min(d => d.RecordTime);
            var fileEndTime = fileAlarms.Max(d => d.RecordTime);
            var prevAlarms = site.AlarmLogData
                .Where(d => d.RecordTime >= fileStartTime && d.RecordTime <= fileEndTime)
                .OrderBy(d => d.RecordTime).ToList();

            // Now, get the non-duplicates found from the import file and insert them
            // into the Memory Repository, site collection.
            var nonDuplicateAlarms = fileAlarms.Except(prevAlarms,
                                                             new AlarmLogRecordComparer1()).ToList();
            foreach (var alarm in nonDuplicateAlarms)
            {
                site.AlarmLogData.Add(alarm);
            }

            Log(appLogger, string.Format(formatProvider, "Imported {0} alarm records", nonDuplicateAlarms.Count()), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Loads the sample log of the selected data file into the site.
        /// </summary>
        /// <param name="formatProvider">The cached StringFormatProvider.</param>
        /// <param name="FS950File">The data file being loaded.</param>
        /// <param name="site">The site that data is to be loaded into.</param>
        /// <param name="appLogger">The loader's logger.</param>
        /// <param name="timeZoneInfo">Timezone information for the selected instrument.</param>
        private static void LoadSampleLogData(IFormatProvider formatProvider, SiteFile FS950File, Site site, ILoggerFacade appLogger, TimeZoneInfo timeZoneInfo)
        {
            var slog = FS950File.SampleLog;
            if (slog == null)
            {
                Log(appLogger, "No sample data in file.", Category.Debug, Priority.None);
                return;
            }

            var fileSamples = new List<SampleLogRecord>();
            foreach (var logRec in slog.SampleRecords)
            {
                fileSamples.Add(new SampleLogRecord
                {
                    RecordTime = TimeZoneInfo.ConvertTimeFromUtc(logRec.RecordTime, timeZoneInfo),  //Convert from UTC to local time zone.
                    SampleTypeId = (logRec.SampleStatus ? (short)SampleResultType.Success : (short)SampleResultType.Failed),
                    SampleTypeText = NormalizeString(logRec.GetSampleResultText()),
                    LanguageId = (short)0,  // Only English is supported in FL1500
                    SampleNumber = (int)logRec.SampleNumber,
                    BottleNumber = (short)logRec.BottleNumber,
                    CustomProgramName = string.Empty,
                    VolumeMl = null,
                    Crc = (int)logRec.Crc
                });
            }

            if (!fileSamples.Any())
            {
                Log(appLogger, "No sample records to import.", Category.Debug, Priority.None);
                return;
            }

            var fileStartTime = fileSamples.Min(r => r.RecordTime);
            var fileEndTime = fileSamples.Max(r => r.RecordTime);

            //Filter samples data to ones imported previously
            var prevSamples = site.SampleLogData
                .Where(d => d.RecordTime >= fileStartTime && d.RecordTime <= fileEndTime)
                .OrderBy(d => d.RecordTime).ToList();

            // Now, insert the samples that aren't duplicates into the Memory Repository.
            var nonDuplicateSamples = fileSamples.Except(prevSamples, new SampleLogRecordComparer1()).ToList();
            foreach (var sample in nonDuplicateSamples)
            {
                site.SampleLogData.Add(sample);
            }

            Log(appLogger, string.Format(formatProvider, "Imported {0} sample records", nonDuplicateSamples.Count()), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Loads the file log of the selected data file into the site's sensor diagnostics.
        /// </summary>
        /// <param name="formatProvider">The cached StringFormatProvider.</param>
        /// <param name="FS950File">The data file being loaded.</param>
        /// <param name="site">The site that data is to be loaded into.</param>
        /// <param name="appLogger">The loader's logger.</param>
        /// <param name="timeZoneInfo">Timezone information for the selected instrument.</param>
        private static void LoadSensorDiagnosticData(IFormatProvider formatProvider, SiteFile FS950File, Site site, ILoggerFacade appLogger, TimeZoneInfo timeZoneInfo)
        {
            var flog = FS950File.FileLog;
            if (flog == null)
            {
                Log(appLogger, "No sensor diagnostic data in file.", Category.Debug, Priority.None);
                return;
            }

            // Create a sensor diagnostic record for each file log record.
            var fileSensorDiagnostics = new List<SensorDiagnosticRecord>();
            foreach (var logRec in flog.Records)
            {
                // FL1500 is the fallback. A record type that is not handled only logs a warning
                // and is still stored under that fallback sensor type.
                var sensorType = Modbus.Garlavia.FS950.Enumerations.SensorType.FL1500;
                switch (logRec.RecordType)
                {
                    case FileLogRecordType.FlowSensor:
                        sensorType = Modbus.Garlavia.FS950.Enumerations.SensorType.ModularFlow;
                        break;
                    case FileLogRecordType.LevelSensor:
                        sensorType = Modbus.Garlavia.FS950.Enumerations.SensorType.Submerged;
                        break;
                    case FileLogRecordType.Encoder4To20mA:
                        sensorType = Modbus.Garlavia.FS950.Enumerations.SensorType.AreaVel;
                        break;
                    case FileLogRecordType.RainGauge:
                        sensorType = Modbus.Garlavia.FS950.Enumerations.SensorType.Rain;
                        break;
                    case FileLogRecordType.Flo:
                        sensorType = Modbus.Garlavia.FS950.Enumerations.SensorType.Flo;
                        break;
                    case FileLogRecordType.Cyclops:
                        sensorType = Modbus.Garlavia.FS950.Enumerations.SensorType.Cyclops;
                        break;
                    default:
                        Log(appLogger, string.Format(formatProvider, "Sensor diagnostics not supported for: {0}", logRec.RecordType), Category.Warn, Priority.Medium);
                        break;
                }

                // Since there is no file log parser available, just use the classes provided in the library
                // to serialize the file log data.
                string logData;
                // A record that cannot be serialized is skipped with a warning, and the remaining
                // records are still imported.
                try
                {
                    logData = logRec.ToXml(formatProvider);
                }
                catch (Exception)
                {
                    Log(appLogger, string.Format(formatProvider, "Cannot serialize sensor diagnostics for: {0}", logRec.RecordType), Category.Warn, Priority.Medium);
                    continue;
                }

                // A serialization that comes back empty is skipped without any log entry.
                if (logData.Length <= 0)
                {
                    continue;
                }

                fileSensorDiagnostics.Add(new SensorDiagnosticRecord
                                           {
                    RecordTime = logRec.GetRecordDate(site.TimeZoneId), // Use the site's timezone.
                    InstrumentId = (short)InstrumentType.FL1500,
                    Sensor = (short)sensorType,
                    Data = logData,
                    StandardTime =
                        TimeZone.GetTimeZoneStandardTimeShort(
                            TimeZone.GetTimeZoneStandardTime(site.TimeZoneId)),
                    LevelIn = MeasurementUnitConverter.GetUnitType(FS950File.ProgramSettings.LevelUnit),
                    FlowIn = MeasurementUnitConverter.GetUnitType(FS950File.ProgramSettings.FlowUnit),
                    VelocityIn = MeasurementUnitConverter.GetUnitType(FS950File.ProgramSettings.VelocityUnit),
                    TemperatureIn = MeasurementUnitConverter.GetUnitType(FS950File.ProgramSettings.TemperatureUnit)
                });
            }

            if (!fileSensorDiagnostics.Any())
            {
                Log(appLogger, "No sensor diagnostic records to import.", Category.Debug, Priority.None);
                return;
            }

            var fileStartTime = fileSensorDiagnostics.Min(r => r.RecordTime);
            var fileEndTime = fileSensorDiagnostics.Max(r => r.RecordTime);

            // Filter out existing Sensor Diagnostics in that time period.
            var prevSensorDiagnostics = site.SensorDiagnosticData
                .Where(d => d.RecordTime >= fileStartTime && d.RecordTime <= fileEndTime)
                .OrderBy(d => d.RecordTime).ToList();

            // Now, get the portion of Sensor Diagnostics that are not covered and insert them.
            var nonDuplicateSensorDiags = fileSensorDiagnostics.Except(prevSensorDiagnostics, new SensorDiagnosticRecordComparer1()).ToList();
            foreach (var sensorDiag in
                nonDuplicateSensorDiags)
            {
                // Create a new SensorDiagnostics.
                site.SensorDiagnosticData.Add(sensorDiag);
            }
            Log(appLogger, string.Format(formatProvider, "Imported {0} sensor diagnostic records", nonDuplicateSensorDiags.Count()), Category.Debug, Priority.None);
        }

        /// <summary>
        /// Loads the program settings of the selected data file into the Program Editor.
        /// </summary>
        /// <param name="formatProvider">The cached StringFormatProvider.</param>
        /// <param name="fileName">The name of the file being processed.</param>
        /// <param name="appLogger">The loader's logger.</param>
        private static void LoadProgramEditorData(IFormatProvider formatProvider, string fileName, ILoggerFacade appLogger)
        {
            // The editor is resolved by its contract name, so it must be registered under exactly
            // "FS950ProgrammingDataEditor".
            var programData = ServiceLocator.Current.GetInstance<IProgrammingData>("FS950ProgrammingDataEditor");
            programData.LoadFromFile(fileName);
            // The flags are cleared so that freshly loaded settings do not show as unsaved edits.
            programData.ClearProgramSettingsModifiedFlags();

            // To complete the loading of the program file, we must select the correct driver in the program editor.
            var selDriver = ServiceLocator.Current.GetInstance<IAvailableDrivers>().DriverList.Single(x => x.InstrumentTypeName == "Garlavia FL1500");
            var programEditorViewModel = ServiceLocator.Current.GetInstance<IProgramEditorViewModel>();
            // Setting the driver is what completes the load; without it the editor does not show
            // the loaded programming.
            programEditorViewModel.SelectedDriver = (IDriverInformation)selDriver;

            Log(appLogger, string.Format(formatProvider, "Program settings loaded into Program Editor"), Category.Debug, Priority.None);
        }

        private static string NormalizeString(string source)
        {
            // A null source throws. Each CR and each LF becomes its own space, so the length stays
            // the same.
            return source.Replace('\r', ' ').Replace('\n', ' ');
        }

        /// <summary>
        /// A null logger makes every message a no-op, so callers never need to check for one.
        /// </summary>
        private static void Log(ILoggerFacade appLogger, string message, Category category, Priority priority)
        {
            if (appLogger != null)
            {
                appLogger.Log(message, category, priority);
            }
        }

        /// <summary>
        /// Looks up a site by site id, serial number and FL1500 type. If it is absent, a new one is
        /// created when createNew is set; otherwise null is returned.
        /// </summary>
        private static Site GetSite(IFormatProvider formatProvider, IRepositoryManager repositoryMgr, string siteId, string serialNumber, bool createNew, ILoggerFacade appLogger)
        {
            try
            {
                return repositoryMgr.Sites.GetSingle(s => s.SiteId == siteId && s.InstrumentSerialNumber == serialNumber && s.InstrumentTypeId == (short)InstrumentType.FL1500);
            }
            catch (InvalidOperationException)
            {
                Log(appLogger, string.Format(formatProvider, "Instrument: {0} Site: {1} with Serial #: {2} does not exist in the repository manager.", "FL1500", siteId, serialNumber), Category.Debug, Priority.None);
                if (createNew)
                {
                    return repositoryMgr.Sites.AddEntity(new Site()
                    {
                        SiteId = siteId,
                        InstrumentTypeId = (short)InstrumentType.FL1500,
                        InstrumentSerialNumber = serialNumber
                    });
                }
                // Only reached when createNew is false; callers then have to handle a null site.
                return null;
            }
        }

    }
}
