using System;
using System.Collections.Generic;
using System.Linq;

using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.ExtensionMethods;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Communications
{
    /// <summary>
    /// Payload for the info returned when Current Status is requested.
    /// </summary>
    public class CurrentStatusPayload : FS950ConnectionPayloadBase
    {
        /// <summary>
        /// Epoch for instrument timestamps. A count of seconds is added to it, so 3600 gives
        /// 2000-01-01 01:00. The result goes to ConvertTimeFromUtc, so it is read as UTC.
        /// </summary>
        private readonly DateTime Year2000 = new DateTime(2000, 1, 1);

        /// <summary>
        /// Constructor for fault results.
        /// </summary>
        /// <param name="exception">Exception with exception information.</param>
        public CurrentStatusPayload(Exception exception)
            : base(exception)
        {
            // A fault result carries no instrument data. The descriptor and template are null, the
            // time is DateTime.MinValue and the record list is null. DataRecords dereferences that
            // field, so it must not be read on a fault result.
            InstrumentDescriptor = null;
            ProgramTemplate = null;
            InstrumentTime = new DateTime();
            _dataRecords = null;
            InstrumentType = Garlavia.Melmedor.DataModel.InstrumentType.Undefined;

        }

        /// <summary>
        /// Constructor for success results.
        /// </summary>
        /// <param name="instrumentDescriptor">The current InstrumentDescriptor.</param>
        /// <param name="programTemplate">The current Program Template.</param>
        /// <param name="rawDataValues">The raw data for realtime values.</param>
        /// <param name="instrumentTime">The time on the instrument.</param>
        public CurrentStatusPayload(InstrumentDescriptor instrumentDescriptor,
            ProgramSettings programTemplate, IList<float> rawDataValues, DateTime instrumentTime)
            : base()
        {
            // All three inputs are required because ProcessData dereferences each of them.
            if (instrumentDescriptor == null)
            {
                throw new ArgumentNullException("instrumentDescriptor");
            }

            if (programTemplate == null)
            {
                throw new ArgumentNullException("programTemplate");
            }

            if (rawDataValues == null)
            {
                throw new ArgumentNullException("rawDataValues");
            }

            // These must be set before ProcessData runs, since it reads the descriptor and
            // template through the properties.
            InstrumentDescriptor = instrumentDescriptor;
            ProgramTemplate = programTemplate;
            InstrumentTime = instrumentTime;

            ProcessData(rawDataValues, instrumentTime, ProgramTemplate);
        }

        /// <summary>
        /// The InstrumentDescriptor for this instrument.
        /// </summary>
        public InstrumentDescriptor InstrumentDescriptor { get; private set; }

        /// <summary>
        /// The program template for the instrument.
        /// </summary>
        public ProgramSettings ProgramTemplate { get; private set; }

        /// <summary>
        /// Filled only by ProcessData during construction. Callers only get a read-only wrapper, so
        /// the contents are fixed once the payload is built.
        /// </summary>
        private readonly List<CurrentStatusDataRecord> _dataRecords = new List<CurrentStatusDataRecord>();
        
        /// <summary>
        /// The records of current instrument values.
        /// </summary>
        public IList<CurrentStatusDataRecord> DataRecords
        {
            get
            {
                // Ensure tha this isn't modifiable.
                return _dataRecords.AsReadOnly();
            }
        }

        /// <summary>
        /// The time of the instrument when the query was made.
        /// </summary>
        public DateTime InstrumentTime { get; private set; }

        /// <summary>
        /// A helper functiont o parse the results from a current status request.
        /// </summary>
        /// <param name="rawDataValues"></param>
        private void ProcessData(IList<float> rawDataValues, DateTime instrumentTime, ProgramSettings programTemplate)
        {
            // Walks realtime slots 0 to RealtimeDataTimeCount - 1 and builds at most one record
            // per slot. rawDataValues is indexed by the same slot number, so it must hold at least
            // RealtimeDataTimeCount values.
            const UInt32 NODATAAVAILABLE = 0;
            for (Int32 i = 0; i < this.InstrumentDescriptor.Source.RealtimeDataTimeCount; i++)
            {
                UInt32 dataTime = Y2KTime.SecondsFromTime(this.InstrumentDescriptor.RealtimeTimestamps[i]);
                UInt32 gStatusTime = dataTime;
                // A zero seconds count marks an empty slot. Any positive count is taken as a
                // reading time.
                if (gStatusTime > NODATAAVAILABLE)
                {
                    // Log channels are matched to realtime slots by position. A null channel drops
                    // the value at this slot.
                    Modbus.Garlavia.FS950.ProgramSettings.LogChannel tCfg = this.ProgramTemplate.GetLogChannel(i);
                    if (tCfg != null)
                    {
                        // Default to the type that comes back from the realtime query.
                        ChannelType chanConvertedType = tCfg.LogChannelParameter;
                        // Both types start as the logged parameter. Only the analog cases below
                        // change the converted type.
                        ChannelType chanOriginalType = chanConvertedType;
                        DateTime dataDateTime = (Year2000.AddSeconds(gStatusTime));
                        // WARNING: ASSUMPTION AT WORK HERE (again).  This code is making an
                        // assumption about the TimeZoneId.  For some parameters, where the date/
                        // time stamp message is required, we should be getting the
                        // TimeZoneId read from the instrument as part of our connecting function, so
                        // that for any instrument, the tTimeZoneInfo.GetTimeZoneStandardTime() call
                        // doesn't get the wrong value.  A possible solution to this would be to set
                        // the value, as read from the InstrumentDescriptor, into a new locally/global
                        // defined variable as part of CommTestRunner (when we determine the instrument
                        // type and component that is within the instrument, and we'll know what code
                        // - US-9000 or FL-1500 - we'll be running to write/read to this instrument), and
                        // proceed with the rest of the  connection from there (which will also allow us
                        // to only read this from the instrument once, instead of further down the line
                        // and/or polling it multiple times).
                        TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(TimeZone.GetTimeZoneStandardTime((int)this.InstrumentDescriptor.TimeZoneId));
                        // The zone comes from the instrument's TimeZoneId via its standard-time
                        // name. FindSystemTimeZoneById throws if that name is not registered on
                        // this computer, and the exception leaves the constructor.
                        dataDateTime = TimeZoneInfo.ConvertTimeFromUtc(dataDateTime, timeZoneInfo);
                        // Stays None for any parameter that neither switch below matches.
                        UnitType dataUnits = UnitType.None;
                        // For analog inputs, the converted type becomes the parameter the analog
                        // is set to measure, and the units follow that parameter.
                        switch (tCfg.LogChannelParameter)
                        {
                            case ChannelType.InternalAnalogInput:
                                {
                                    chanOriginalType = ChannelType.InternalAnalogInput;
                                    // Converted only when Type is false. When it is true, the
                                    // channel stays InternalAnalogInput with no units, because the
                                    // second switch has no case for it.
                                    if (!programTemplate.InternalAnalogInputSettings.Type)
                                    {
                                        chanConvertedType = programTemplate.InternalAnalogInputSettings.ParameterType;
                                        dataUnits = DisplayUnitForAnalogs(chanConvertedType, programTemplate);
                                        chanOriginalType = ChannelType.InternalAnalogInput;
                                    }
                                    break;
                                }
                            case ChannelType.GpIoAnalogInput0:
                                {
                                    // IO-9000 analogs are gotten by themselves - the IO-9000 will never
                                    // be backed with a Level sensor.
                                    chanConvertedType = programTemplate.Io9000AnalogInputSettings[0].ParameterType;
                                    dataUnits = DisplayUnitForAnalogs(chanConvertedType, programTemplate);
                                    // Keeping the analog type as the original type means the
                                    // second switch leaves the units chosen here untouched.
                                    chanOriginalType = tCfg.LogChannelParameter;
                                    break;
                                }
                            case ChannelType.GpIoAnalogInput1:
                                {
                                    chanConvertedType = programTemplate.Io9000AnalogInputSettings[1].ParameterType;
                                    dataUnits = DisplayUnitForAnalogs(chanConvertedType, programTemplate);
                                    chanOriginalType = tCfg.LogChannelParameter;
                                    break;
                                }
                        }
                        // Set to the default for any kind of conduit-flow-type parameters.
                        switch (chanOriginalType)
                        {
                            // Keyed on the original type, so analog channels keep the units set
                            // above. Each listed kind takes the template's unit for that kind.
                            // PowerSupply is handled only here, not in DisplayUnitForAnalogs.
                            case ChannelType.MeasuredLevel:
                            case ChannelType.Depth:
                            case ChannelType.Head:
                            case ChannelType.UltrasonicLevel:
                            {
                                dataUnits = programTemplate.LevelUnit;
                                break;
                            }
                            case ChannelType.MeasuredVelocity:
                            {
                                dataUnits = programTemplate.VelocityUnit;
                                break;
                            }
                            case ChannelType.MeasuredSurfaceVelocity:
                            case ChannelType.MeasuredSVSVelocity:
                            {
                                dataUnits = programTemplate.VelocityUnit;
                                break;
                            }
                            case ChannelType.Flow:
                            {
                                dataUnits = programTemplate.FlowUnit;
                                break;
                            }
                            case ChannelType.Temperature:
                            {
                                dataUnits = programTemplate.TemperatureUnit;
                                break;
                            }
                            case ChannelType.IntervalRainfall:
                            {
                                dataUnits = programTemplate.RainUnit;
                                break;
                            }
                            case ChannelType.PowerSupply:
                            {
                                dataUnits = programTemplate.PowerSupplyUnit;
                                break;
                            }

                        }
                        // Records are added in slot order. The raw value is stored unconverted,
                        // alongside the display unit.
                        _dataRecords.Add(new CurrentStatusDataRecord(tCfg.LogChannelSource, 
                            tCfg.LogChannelSensor, chanConvertedType, chanOriginalType, dataDateTime, rawDataValues[i],
                            dataUnits, instrumentTime));
                    }
                }
            }
        }

        /// <summary>
        /// Maps a parameter type to the template's unit for it. It is called with the converted
        /// type. PowerSupply and any unlisted type give None.
        /// </summary>
        private UnitType DisplayUnitForAnalogs(ChannelType chanOriginalType, ProgramSettings programTemplate)
        {
            UnitType dataUnits = UnitType.None;
            switch (chanOriginalType)
            {
                case ChannelType.MeasuredLevel:
                case ChannelType.Depth:
                case ChannelType.Head:
                case ChannelType.UltrasonicLevel:
                {
                    dataUnits = programTemplate.LevelUnit;
                    break;
                }
                case ChannelType.MeasuredVelocity:
                case ChannelType.MeasuredSurfaceVelocity:
                case ChannelType.MeasuredSVSVelocity:
                {
                    dataUnits = programTemplate.VelocityUnit;
                    break;
                }
                case ChannelType.Flow:
                {
                    dataUnits = programTemplate.FlowUnit;
                    break;
                }
                case ChannelType.Temperature:
                {
                    dataUnits = programTemplate.TemperatureUnit;
                    break;
                }
                case ChannelType.IntervalRainfall:
                {
                    dataUnits = programTemplate.RainUnit;
                    break;
                }
            }
            return dataUnits;
        }
    }

    /// <summary>
    /// Data item for Current Status data values.
    /// </summary>
    public class CurrentStatusDataRecord
    {
        // Defining this as a class instead of a Dictionary, since we might someday want to
        // define methods that act on the values in this part of a data structure.  Having
        // it as a dictionary puts that outside the class definition, and begs the question
        // of whether or not that particular function should be moved into this definition,
        // so I  just did that here.
        public CurrentStatusDataRecord(ChannelSourceType dataSourceId, SensorType sensorTypeId,
            ChannelType dataParamId, ChannelType chanOriginalType, DateTime dataTime, float rawDataValue, 
            UnitType displayUnit, DateTime instrumentTime)
        {
            DataSourceId = dataSourceId;
            // The ids are turned into DataModel types here. The derived fields below read these
            // properties, so they must be assigned first.
            SensorId = SensorTypeConverter.GetSensorType(sensorTypeId);
            DataParamId = dataParamId;
            DataTime = dataTime;
            BaseDataValue = rawDataValue;
            DisplayUnit = MeasurementUnitConverter.GetUnitType(displayUnit);
            InstrumentTime = instrumentTime;

            SensorName = SensorId.GetShortName();
            BaseUnit = MeasurementUnitConverter.GetUnitType(FS950DataParamTypes.GetBaseUnit(DataParamId));
            DisplayUnitShortName = DisplayUnit.GetShortName();
            // The channel type depends on the converted parameter, the source and the original
            // type together.
            ChannelTypeId = ChannelTypeConverters.GetChannelType(DataParamId, DataSourceId
                , chanOriginalType);
            ChannelTypeShortName = ChannelTypeId.GetShortName();
            // Example: sensor name "A" and channel short name "B" give "A:B".
            DataSourceDisplayText = string.Format("{0}:{1}", SensorName, ChannelTypeShortName);
        }

        private ChannelSourceType DataSourceId { get; set; }
        public Garlavia.Melmedor.DataModel.SensorType SensorId { get; private set; }
        public string SensorName { get; private set; }
        private ChannelType DataParamId { get; set; }
        public DateTime InstrumentTime { get; private set; }
        public DateTime DataTime { get; private set; }

        // Add this entry in for the ease of displaying this data - previously, we had to
        // perform this 'test' externally to the CurrentStatusPayload call, and this way
        // the data is all in one place.  Since this is also dependent on when we asked 
        // for the data (constant for the query), it should be OK to use an extended
        // property here as well.
        public string DataTimeText
        {
            get
            {
                // Shows "---" when the reading is more than 60 minutes either side of the
                // instrument time. Example: at instrument time 10:30, a reading at 09:15 is 75
                // minutes off and gives "---", while one at 09:45 gives "09:45".
                return Math.Abs((InstrumentTime - DataTime).TotalMinutes) > 60 ? "---" : DataTime.ToString("HH:mm");
            }
        }

        // Base value read from the instrument that needs to be converted for display.
        public float? BaseDataValue { get; private set; }
        public Garlavia.Melmedor.DataModel.MeasurementUnitType DisplayUnit { get; private set; }
        public string DisplayUnitShortName { get; private set; }
        /// <summary>
        /// The base unit of the data that results from the communication exchange.
        /// This field will always be of type US or SI.
        /// </summary>
        public Garlavia.Melmedor.DataModel.MeasurementUnitType BaseUnit
        {
            // Derived from the converted parameter type, not from the display unit.
            get;
            private set;
        }

        public Garlavia.Melmedor.DataModel.ChannelType ChannelTypeId { get; private set; }
        public string ChannelTypeShortName { get; private set; }

        public string DataSourceDisplayText { get; private set; }
    }
}
