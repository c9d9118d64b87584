// Replaces the enumerations of the maker's instrument library MELMEDORModbus (FL1500 side), which is not
// available: every member name the callers use, each a distinct value unless noted.
namespace Modbus.Garlavia.FS950
{
    public enum FS950InstrumentSensorIds
    {
        FloDarId = 134,
    }

    public enum FS950SensorIds
    {
        UltraSonicId = (int)Enumerations.SensorType.FloDar,
    }
}

namespace Modbus.Garlavia.FS950.Enumerations
{
    public enum AlarmType
    {
        ChannelAlarm = 0,
        Measurement = 1,
        SystemAlarm = 2,
    }

    public enum Av9000ApplicationPresetType
    {
        OpenChannel = 0,
        Pressurized_180 = 1,
    }

    public enum Av9000DiagnosticsModeType
    {
        AsymmetricSpectra = 0,
        CompleteCombination = 1,
        CtsValues = 2,
        EchoShot = 3,
        ExtendedAll = 4,
        ExtendedSpectra = 5,
        Hirschmean = 6,
        LowVelocityResonance = 7,
        Normal = 8,
        StaffPlateTest = 9,
        SurfaceTest = 10,
        Temperature = 11,
        TimeSeries = 12,
    }

    public enum Av9000QualityParameterType
    {
        None = 0,
        ProbeEcho = 1,
        Score = 2,
        ScrDb = 3,
        SnrDb = 4,
        Temperature = 5,
        TransmitQuality = 6,
        VelocityCooked = 7,
        VelocityRaw = 8,
    }

    public enum Av9000ScaleSelectType
    {
        Best = 0,
        Cumulative = 1,
        FFT_Scale_5 = 2,
        Fvs = 3,
        Manual = 4,
        Scale3 = 5,
        Scale4 = 6,
        Scale5 = 7,
        StdAuto = 8,
    }

    public enum Av9000TargetSetsType
    {
        FifteenTargets = 0,
        FiveTargets = 1,
        Golay_Code = 2,
        NoTargets = 3,
        RejectDrops = 4,
        RejectNone = 5,
        RejectSpikeAndDrop = 6,
        RejectSpikes = 7,
        TenTargets = 8,
    }

    public enum BacklightIntensityLevelType
    {
        None = 0,
    }

    /// <summary>Each member is numbered by its rate: the program lists and sets rates by number.</summary>
    public enum BaudRateType
    {
        Baud115200 = 115200,
    }

    /// <summary>The five rates, numbered 1 to 5 from the fastest; each pumpTimes name is another name of one rate.</summary>
    public enum BubblerRateType
    {
        BubbleEvery30Seconds = 1,
        BubbleEvery60Seconds = 2,
        BubbleEvery300Seconds = 3,
        BubbleEvery30Minutes = 4,
        BubbleEvery60Minutes = 5,
        pumpTimes3 = BubbleEvery30Seconds,
        pumpTimes5 = BubbleEvery60Seconds,
        pumpTimes10 = BubbleEvery300Seconds,
        pumpTimes15 = BubbleEvery30Minutes,
        pumpTimes30 = BubbleEvery60Minutes,
    }

    public enum CallInterval
    {
        FifteenMinutes = 0,
        Minutes10 = 1,
        Minutes12 = 2,
        Minutes120 = 3,
        Minutes1440 = 4,
        Minutes15 = 5,
        Minutes180 = 6,
        Minutes240 = 7,
        Minutes30 = 8,
        Minutes360 = 9,
        Minutes5 = 10,
        Minutes6 = 11,
        Minutes60 = 12,
        Minutes720 = 13,
    }

    public enum ChangedFlags
    {
        None = 0,
    }

    public enum ChannelAlarmTriggerType
    {
        None = 0,
        Calibrate = 1,
        Hi = 2,
        High = 3,
        Low = 4,
        Rain1 = 5,
        Rate = 6,
        Setpoint = 7,
    }

    public enum ChannelSourceType
    {
        // Composite4..Composite24 and pHmV, pHmVln1..pHmVln3 name the sensor ports 1..4, as Port1..Port4 do.
        None = 0,
        Algorithm = 10,
        Analog = 11,
        Analog1 = 12,
        Analog2 = 13,
        BatteryModule = 14,
        Calibration = 15,
        Channel1 = 16,
        Channel2 = 17,
        Channel3 = 18,
        Channel4 = 19,
        CommunicationModule1 = 20,
        CommunicationModule2 = 21,
        CommunicationModule3 = 22,
        Composite12 = 3,
        Composite24 = 4,
        Composite4 = 1,
        Composite8 = 2,
        FloDarPm = 23,
        FloDarPro = 24,
        Internal = 25,
        Invalid = 26,
        IO9000 = 27,
        IOInput1 = 28,
        IOInput2 = 29,
        IOInput3 = 30,
        IOInput4 = 31,
        IOPort = 32,
        Logger = 33,
        LowPass = 34,
        NotInstalled = 35,
        pHmV = 1,
        pHmVln1 = 2,
        pHmVln2 = 3,
        pHmVln3 = 4,
        Port1 = 1,
        Port2 = 2,
        Port3 = 3,
        Port4 = 4,
        Pulse1 = 40,
        Pulse2 = 41,
        RadarPm = 42,
        RadarPro = 43,
        Raw = 44,
        SensorCh1 = 45,
        SensorCh2 = 46,
        SensorCh3 = 47,
        SensorCh4 = 48,
        SensorPort1 = 49,
        SensorPort2 = 50,
        SensorPort3 = 51,
        SensorPort4 = 52,
        Signature1 = 53,
        Signature2 = 54,
        Signature3 = 55,
        Signature4 = 56,
        Undefined = 57,
        Utility = 58,
        ZeroOffset = 59,
    }

    /// <summary>
    /// A logged parameter. The spellings the program uses for one channel type are one member, the
    /// others its aliases (Level, LevelMain, Level1 and ChannelTypeT982DistanceSingle; the internal
    /// analog input as written, read, polled and edited), so names, comparisons, units and log
    /// channels agree whichever spelling is used. ToString may give any alias.
    /// </summary>
    public enum ChannelType
    {
        ChannelOff = 0,
        AI1 = AnalogInput0_20Milliamps,
        AnalogInput0_20Milliamps = 2,
        AnalogInputA = AnalogInputA0_20Milliamps,
        AnalogInputA0_20Milliamps = 4,
        AnalogInputB = AnalogInputB0_20Milliamps,
        AnalogInputB0_20Milliamps = 6,
        AnalogInputOnBoard = AnalogInput0_20Milliamps,
        AvgVelocity = 8,
        Battery = 9,
        Bins = 10,
        Bubbler = 11,
        Conductivity1 = 12,
        Depth = 13,
        DepthAndPH = 14,
        DigitalInput3 = Rain,
        DirectionDownstream = 16,
        DirectionInvalid = 17,
        DirectionLeft = 18,
        DirectionME = 19,
        DirectionMW = 20,
        DirectionNE = 21,
        DirectionNW = 22,
        DirectionRight = 23,
        DirectionSW = 24,
        DirectionUpstream = 25,
        Distance = 26,
        Distance1 = 27,
        DistanceReadingCount1 = 28,
        DistanceToSurface = 29,
        eCT_Flow = 30,
        eCT_Level = 31,
        eCT_Velocity = 32,
        ExternalInputFlowRate = 33,
        ExternalInputVolume = 34,
        Flow = 35,
        Flow1 = Flow,
        FlowComp = 37,
        FlowN = 38,
        FlowNEast = 39,
        FlowNWest = 40,
        FlowRate = Flow,
        FlowStdInvalid = 42,
        FlumeU = 43,
        Gain1 = 44,
        GpIoAnalogInput0 = AnalogInputA0_20Milliamps,
        GpIoAnalogInput1 = AnalogInputB0_20Milliamps,
        Head = 47,
        IndicatorTurbulence = 48,
        IndicatorVeness = 49,
        InternalAnalogInput = AnalogInput0_20Milliamps,
        IntervalRainfall = Rain,
        IO9000InputChannelA = AnalogInputA0_20Milliamps,
        IO9000InputChannelB = AnalogInputB0_20Milliamps,
        IO9001 = AnalogInputA0_20Milliamps,
        IO9002 = AnalogInputB0_20Milliamps,
        Level = 56,
        Level1 = Level,
        LevelAV = 58,
        LevelMain = Level,
        LevelOn = 60,
        LevelRate = 61,
        MaximumDistance1 = 62,
        MeasuredLevel = 63,
        MeasuredSurfaceVelocity = 64,
        MeasuredSVSVelocity = 65,
        MeasuredVelocity = 66,
        MeasurementRate = 67,
        MinimumDistance1 = 68,
        ModemSignalQuality = 69,
        ModemSignalStrength = 70,
        MONITORIO9000AI1 = AnalogInputA0_20Milliamps,
        MONITORIO9000AI2 = AnalogInputB0_20Milliamps,
        MONITORSYSTEMANALOGINPUT = AnalogInput0_20Milliamps,
        Nos1 = 74,
        OpenChannelFlow = Flow,
        pH = 76,
        PH1 = pH,
        PlatformDistance = 78,
        Pmr1 = 79,
        PointVelocity = 80,
        PowerSupply = 81,
        Rain = 82,
        Rain1 = Rain,
        RawLevel1 = 84,
        ResultantDir = 85,
        SurchargeLevel1 = 86,
        SurchargeVelocity1 = 87,
        SurfaceVelocity1 = 88,
        Surge = 89,
        Tank = 90,
        Temperature = 91,
        Temperature1 = Temperature,
        TenthArea = 93,
        TenthFlow = 94,
        TenthFlow2 = 95,
        TenthTotalizeFlow = 96,
        TenthVolume = 97,
        TenthVolume2 = 98,
        TenthVolume3 = 99,
        Totalizer = 100,
        UltrasonicLevel = 101,
        Velocity = 102,
        Velocity1 = Velocity,
        Velocity2 = 104,
        VelocityAV = 105,
        VelocityCalc = 106,
        VelocityEast = 107,
        VelocityInvalid = 108,
        VelocityNorth = 109,
        VelocityRate = 110,
        VelocityWest = 111,
        Volume1 = VolumeCalc,
        VolumeCalc = 113,
        WaterHead = 114,
        WaterVelocity = 115,
        WFlow = 116,
        ChannelTypeT982DistanceSingle = Level,
        ChannelTypeT982Velocity = Velocity,
        ChannelTypeT982Flow = Flow,
        ChannelTypeT982Temperature = Temperature,
        ChannelTypeT982Rain = Rain,
        ChannelTypeT982DistanceDual = 122,
        ChannelTypeT982MinDistanceDual = 123,
        ChannelTypeT982DistanceFilter = 124,
        ChannelTypeT982MinVelocity = 125,
        ChannelTypeT982AvgVelocity = 126,
        Rainfall = Rain,
        Volume = 128,
    }

    public enum CommProtocol
    {
        Ascii = 0,
    }

    public enum DataUnitType
    {
        Excel = 0,
        Measurement = 1,
    }

    public enum DigitalInputPowerSourceType
    {
        CustomerProvided = 0,
        Internal = 1,
    }

    public enum DigitalInputTriggerType
    {
        High = 0,
        Low = 1,
    }

    public enum EndianOrderType
    {
        None = 0,
    }

    public enum FileID
    {
        AppFlash = 0,
        SmartSensor = 1,
    }

    public enum FileLogRecordType
    {
        Cyclops = 0,
        Encoder4To20mA = 1,
        Flo = 2,
        FloDar = 3,
        FlowSensor = 4,
        LevelSensor = 5,
        pH = 6,
        RainGauge = 7,
        Sampler = 8,
        SVS = 9,
        Tote3 = 10,
        US9000 = 11,
    }

    public enum FileSectionType
    {
        AlarmLog = 0,
        DataLog = 1,
        DataLogHeader = 2,
        EventLog = 3,
        FileLog = 4,
        GeneralSettings = 5,
        Info = 6,
        MfgSettings = 7,
        ProgramSettings = 8,
        SampleLog = 9,
    }

    public enum FileType
    {
        AlarmLog = 0,
        DataLog = 1,
        EventLog = 2,
        FileLog = 3,
        GeneralSettings = 4,
        InstrumentFirmware = 5,
        MfgSettings = 6,
        Port1DiagnosticData = 7,
        Port2DiagnosticData = 8,
        Port3DiagnosticData = 9,
        Port4DiagnosticData = 10,
        ProgramSettings = 11,
        SampleLog = 12,
    }

    public enum FloDarSvsSourceType
    {
        // Port1-Port4 are the port numbers: the FloDar settings dialog leaves out its own port by number.
        None = 0,
        AutodetedOrigin = 10,
        eNone = 11,
        eSvs1 = 12,
        eSvs2 = 13,
        eSvs3 = 5,
        eSvs4 = 6,
        Invalid = 7,
        Logger = 8,
        NoValue = 9,
        Port1 = 1,
        Port2 = 2,
        Port3 = 3,
        Port4 = 4,
    }

    public enum FloDarUltrasonicSensorType
    {
        ex100_100khz = 0,
        ex50_50khz = 1,
        LongRange = 2,
        MAXSONAR = 3,
        SONARRANGER = 4,
        Standard = 5,
    }

    public enum FloDarVelocityMethodType
    {
        DirectMeanValue = 0,
        Efficiency = 1,
        Independent = 2,
        Secondary = 3,
        VelocityMultiplier = 4,
    }

    public enum FlowSourceType
    {
        // The sampler's pacing source codes 1-7 (SamplerPacingFlowSourceComparable).
        None = 0,
        Flow1 = 1,
        Flow2 = 2,
        Flow3 = 3,
        Flow4 = 4,
        FlowInternal = 5,
        FlowA = 6,
        FlowB = 7,
    }

    public enum InstrumentId
    {
        FL1500 = 0,
    }

    public enum InstrumentIdType
    {
        None = 0,
        FL1500FaradayTrans1 = 1500,
    }

    public enum InstrumentTypes
    {
        FL1500FaradayTrans1 = InstrumentIdType.FL1500FaradayTrans1,
    }

    /// <summary>
    /// A log channel slot number (0-31) or one of the two markers below, kept clear of the slot numbers.
    /// </summary>
    public enum LogChannelSourceType
    {
        NotInstalled = 0xFF,
        Disabled = 0xFE,
    }

    public enum LoggingIntervalType
    {
        Every5Min = 0,
        FifteenMinutes = 1,
        Minute1 = 2,
        Minute10 = 3,
        Minute12 = 4,
        Minute15 = 5,
        Minute2 = 6,
        Minute20 = 7,
        Minute3 = 8,
        Minute30 = 9,
        Minute4 = 10,
        Minute5 = 11,
        Minute6 = 12,
        Minute60 = 13,
    }

    public enum LoopPowerType
    {
        LoopPowerChild = 0,
        LoopPowerParent = 1,
    }

    public enum LoopScaleType
    {
        LoopScaleT0To20 = 0,
        LoopScaleT4To20 = 1,
        LoopType0to20 = 2,
        LoopType4to20 = 3,
        mA0to20 = 4,
        mA4to20 = 5,
    }

    public enum ManufacturerIdType
    {
        None = 0,
    }

    public enum MeasurementMethod
    {
        FromBottom = 0,
    }

    public enum MechanicalTotalizerFlowSourceType
    {
        FlowChannel1 = 0,
        FlowChannel2 = 1,
        FlowChannel3 = 2,
        FlowChannel4 = 3,
        FlowChannelA = 4,
        FlowChannelB = 5,
        FlowChannelInternal = 6,
        InternalAnalogInputOverrange = 7,
        IO9000AIP1Overrange = 8,
        IO9000AIP2Overrange = 9,
        NoSource = 10,
        NotApplicable = 11,
        Port1Overrange = 12,
        Port2Overrange = 13,
        Port3Overrange = 14,
        Port4Overrange = 15,
    }

    public enum MedianFilterSizeType
    {
        None = 0,
        Disabled = 1,
        ElevenSamples = 2,
        Filter11 = 3,
        Filter3 = 4,
        Filter5 = 5,
        Filter7 = 6,
        Filter9 = 7,
        FiveSamples = 8,
        N11Surface = 9,
        N3Surface = 10,
        N5Surface = 11,
        N7Surface = 12,
        N9Surface = 13,
        NineSamples = 14,
        NoFilter = 15,
        Off = 16,
        SevenSamples = 17,
        ThreeSamples = 18,
    }

    public enum MemoryMode
    {
        Wrap = 0,
    }

    public enum ModelType
    {
        Unknown = 0,
        Advanced = 1,
        Basic = 2,
        FL1500 = 3,
        FS950 = 4,
    }

    public enum ModemType
    {
        // NotInstalled is 2: the descriptor's ModelType is its modem type cast, and 2 is Basic.
        None = 0,
        AirLinkGsm = 1,
        AirLinkMc55 = 10,
        Detecting = 3,
        Dialup = 4,
        Disabled = 5,
        EV3Verizon = 6,
        GPRS = 7,
        H5GPRS = 8,
        NotDetected = 9,
        NotInstalled = 2,
        NotSupported = 11,
        Sprint = 12,
        Verizon = 13,
    }

    public enum ParityType
    {
        None = 0,
        Even = 1,
        Odd = 2,
    }

    public enum PowerSupplyStatusType
    {
        None = 0,
    }

    public enum PrimaryDeviceStatusType
    {
        Failure = 0,
    }

    public enum RainMode
    {
        NotSupported = 0,
    }

    public enum SampleResultType
    {
        Success = 0,
        Failed = 1,
    }

    public enum SensorPortType
    {
        SensorType = 0,
    }

    /// <summary>
    /// Values 0-2 are the states that are no sensor (the program editor lists every value above 3
    /// and adds NotDetected itself). The sensors whose numbers the module compares follow the data
    /// model's SensorType: FloDar 3, SVS 5, US9000 8, pH 9, BL9000 10 (the diagnostic views' codes;
    /// Svs, Us9000, PH and Ph, BL900 and Bl900 are other names of SVS, US9000, pH, BL9000; Av9000 is
    /// AV9000, and FloTote3 and flo_tote_3 are Tote3; the names the program write keeps each sensor's
    /// settings by, tri_beam, pulse_area_velocity, us9000_pulse, bubbler and ph_orp, are FloDar, AV9000,
    /// US9000, BL9000 and pH);
    /// the firmware dialog's logger (SAMPLER) is the device of an FL1500 image (FS950Transducer).
    /// </summary>
    public enum SensorType
    {
        None = 0,
        Area_Velocity = 36,
        AV9000 = 23,
        Av9000 = AV9000,
        Av9000SmartSensor = 4,
        BL = 59,
        BL900 = BL9000,
        Bl900 = BL9000,
        BL9000 = 10,
        bubbler = BL9000,
        CO = 69,
        DetectInProgress = InProcessOfDetecting,
        FL900Controller = 12,
        flo_tote_3 = Tote3,
        FloDar = 3,
        FloDarPro = 15,
        FloTote = 16,
        FloTote3 = Tote3,
        FloTote_ID = 18,
        FlowStick = 19,
        FS950 = 20,
        FS950Transducer = 21,
        GammaFlowStick = 22,
        InProcessOfDetecting = 2,
        IO9000 = 24,
        IO_9000_AI = 25,
        IS = 26,
        KBand = 27,
        Laser = 28,
        LevelRadarAcoustic = 29,
        Logger = 30,
        LU = 31,
        MultitrodeSmall4Inch = 32,
        MultitrodeSmall6Inch = 33,
        NONE = 34,
        NoSensorPresent = 35,
        NotDetected = 1,
        NotReady = 37,
        OnLineTransducer = 38,
        Optimizer350 = 39,
        PC = 40,
        pH = 9,
        PH = pH,
        Ph = pH,
        ph_orp = pH,
        PortableSmall = 45,
        pulse_area_velocity = AV9000,
        Reserved = 47,
        SAMPLER = FS950Transducer,
        Sensor12Inch = 49,
        Sensor12Inch1Mhz = 50,
        Sensor12Inch2Mhz = 51,
        Sensor24Inch = 52,
        Sensor24Inch05 = 53,
        Sensor2Inch = 54,
        Sensor6Inch1Mhz = 55,
        Sensor6Inch2Mhz = 56,
        Simulator = 57,
        SINGLE_AI_MODULE = 58,
        SVS = 5,
        Svs = SVS,
        Tote3 = 61,
        tri_beam = FloDar,
        TU = 63,
        UBand = 64,
        Ultrasonic2 = 65,
        Unknown = 66,
        UnknownSensor = 67,
        Unsupported = 68,
        US9000 = 8,
        Us9000 = US9000,
        us9000_pulse = US9000,
        VE = 72,
        WAs = 73,
        WS10 = 74,
        XBand = 75,
        NotAssigned = 76,
        Ultrasonic = 77,
        P3n = 78,
        P4n = 79,
        P5n = 80,
        Pb3n = 81,
        Pb4n = 82,
        Pb5n = 83,
        pHa = 84,
        FloToteChemicalDoser = 85,
        FL1500 = 86,
        ModularFlow = 87,
        Submerged = 88,
        AreaVel = 89,
        Rain = 90,
        Flo = 91,
        Cyclops = 92,
        FloDaarSampTCSSpot = 93,
        PortableAv9000 = 94,
        PhOrpAmmonia = 95,
        US900X = 96,
    }

    /// <summary>
    /// The add-system-alarm dialog, the alarms tab and the converters name some sources several ways,
    /// each one member: LowMainPower (LowMainPowerAlarm, MainPower), SensorTimeout (SensorLowPower,
    /// SensorTimeOut, SensorTimeoutAlarm), SensorIDError (SensorSerialCoomError), InternalDiginput1/2
    /// (InternalDigitalInput1/2, InternalDigitalInputAlarm1/2), Io9000Diginput1-4 (IO9000DigitalInput1-4,
    /// IO9000DigitalInputAlarm1-4).
    /// NotConfigured (255) marks an unused slot on the logger, the value a program read skips.
    /// </summary>
    public enum SystemAlarmSourceType
    {
        NotInstalled = 0,
        InternalDiginput1 = 1,
        InternalDiginput2 = 2,
        InternalDigitalInput1 = InternalDiginput1,
        InternalDigitalInput2 = InternalDiginput2,
        InternalDigitalInputAlarm1 = InternalDiginput1,
        InternalDigitalInputAlarm2 = InternalDiginput2,
        Invalid = 7,
        Io9000Diginput1 = 8,
        Io9000Diginput2 = 9,
        Io9000Diginput3 = 10,
        Io9000Diginput4 = 11,
        IO9000DigitalInput1 = Io9000Diginput1,
        IO9000DigitalInput2 = Io9000Diginput2,
        IO9000DigitalInput3 = Io9000Diginput3,
        IO9000DigitalInput4 = Io9000Diginput4,
        IO9000DigitalInputAlarm1 = Io9000Diginput1,
        IO9000DigitalInputAlarm2 = Io9000Diginput2,
        IO9000DigitalInputAlarm3 = Io9000Diginput3,
        IO9000DigitalInputAlarm4 = Io9000Diginput4,
        LowMainPower = 20,
        LowMainPowerAlarm = LowMainPower,
        MainPower = LowMainPower,
        NONE = 23,
        NotConfigured = 255,
        SensorIDError = 25,
        SensorLowPower = SensorTimeout,
        SensorSerialCoomError = SensorIDError,
        SensorTimeout = 28,
        SensorTimeOut = SensorTimeout,
        SensorTimeoutAlarm = SensorTimeout,
    }

    public enum TimeFormatType
    {
        None = 0,
    }

    public enum TimeZoneType
    {
        Dateline = 0,
        Samoa = 1,
        Hawaiian = 2,
        Alaskan = 3,
        US_Pacific = 4,
        Mexico_Pacific = 5,
        US_Mountain = 6,
        Mexico_Mountain = 7,
        US_Mountain_No_DST = 8,
        Central_America = 9,
        US_Central = 10,
        Central = 11,
        Canada_Central = 12,
        SA_Pacific = 13,
        US_Eastern = 14,
        US_East = 15,
        Venezuela = 16,
        Atlantic = 17,
        SA_Western = 18,
        MX_SA_Western = 19,
        Pacific_SA = 20,
        Newfoundland = 21,
        Argentina_Uruguay = 22,
        SA_Eastern = 23,
        Greenland = 24,
        Montevideo = 25,
        Mid_Atlantic = 26,
        Azores = 27,
        Cape_Verde = 28,
        GMT = 30,
        W_Europe = 31,
        Central_Europe = 32,
        Romance = 33,
        Europe_Central = 34,
        West_Central = 35,
        Jordan = 36,
        GTB = 37,
        Middle_East = 38,
        Egypt = 39,
        South_Africa = 40,
        FLE = 41,
        Israel = 42,
        Kaliningrad_RTZ1 = 43,
        Namibia = 44,
        Arabic = 45,
        Arab = 46,
        Russian_RTZ2 = 47,
        East_Africa = 48,
        Georgian = 49,
        Iran = 50,
        Arabian = 51,
        Azerbaijan = 52,
        Caucasus = 53,
        Armenian = 54,
        Afghanistan = 55,
        West_Asia = 56,
        Pakistan = 57,
        India = 58,
        Sri_Lanka = 59,
        Nepal = 60,
        North_Central_Asia = 61,
        Central_Asia = 62,
        Myanmar = 63,
        South_East_Asia = 64,
        N_Central_Asia = 65,
        China = 66,
        North_East_Asia = 67,
        Singapore = 68,
        W_Australia = 69,
        Taipei = 70,
        Japan = 71,
        Korea = 72,
        Yakutsk = 73,
        Cen_Australia = 74,
        AUS_Central = 75,
        E_Australia = 76,
        AUS_East = 77,
        West_Pacific = 78,
        Tasmania = 79,
        Vladivostok = 80,
        Central_Pacific = 81,
        New_Zealand = 82,
        Fiji = 83,
        // A new program's zone: Mountain time, as US_Mountain_No_DST ("Mountain Standard Time").
        Mountain = US_Mountain_No_DST,
    }

    public enum TotalizerScalingFactorType
    {
        OneHundredGallons = 0,
        ScalingFactorHundreds = 1,
        ScalingFactorHundreths = 2,
        ScalingFactorNone = 3,
        ScalingFactorOnes = 4,
        ScalingFactorTens = 5,
        ScalingFactorTenThousandths = 6,
        ScalingFactorTenths = 7,
        ScalingFactorThousandths = 8,
        X1 = 9,
        X10 = 10,
        X100 = 11,
        X1000 = 12,
        X10000 = 13,
        X100000 = 14,
        X1000000 = 15,
        X100000000_10 = 16,
        X10000000_10 = 17,
        X1000000_10 = 18,
        X100000_10 = 19,
        X10000_10 = 20,
        X1000_10 = 21,
        X100_10 = 22,
        X10_10 = 23,
        X_0_1 = 24,
    }

    public enum UnitType
    {
        None = 0,
        AbsPressPsi = 1,
        BoltPreload_Lb = 2,
        BoltPreload_N = 3,
        Cf2 = 4,
        Cfh = 5,
        Cfs = 6,
        Counts = 7,
        CubicMetersPerSecond = 8,
        Degc = 9,
        Degf = 10,
        DegreesPh = 11,
        fsaNONE = 12,
        Ft = 13,
        Ft_sec2 = 14,
        Gal = 15,
        Gph = 16,
        Gpm = 17,
        Gps = 18,
        In = 19,
        invalid = 20,
        InvalidUnit = 21,
        kHz = 22,
        KiloKgForce_m = 23,
        KiloNewton_m = 24,
        Kpa = 25,
        LbForce_Feet = 26,
        M = 27,
        M3 = 28,
        Mg_l = 29,
        Mgd = 30,
        Mgh = 31,
        Mld = 32,
        Mm = 33,
        Mmcm = 34,
        MmH2O = 35,
        MmHg = 36,
        Mpa = 37,
        Nm = 38,
        NoUnits = 39,
        Ohm_m = 40,
        Percent = 41,
        pH = 42,
        PS = 43,
        s = 44,
        scf = 45,
        TON = 46,
        Undefined = 47,
        Unitless = 48,
        unknown = 49,
        US = 50,
        USGallons = 51,
        // Velocity and litre units the unit lists need.
        Fps = 52,
        Mps = 53,
        Lps = 54,
    }

    public enum Us9000GainProfileType
    {
        FreeAirHigh = 0,
        FreeAirLow = 1,
        FreeAirMid = 2,
        Profile0 = 3,
        Profile1 = 4,
        Profile2 = 5,
        Profile3 = 6,
        Profile4 = 7,
        Profile5 = 8,
        StillingTubeHigh = 9,
        StillingTubeLow = 10,
        StillingTubeMid = 11,
    }

    public enum Us9000SensorType
    {
        Downlooking = 0,
        InPipe = 1,
        OpenChannel = 2,
        PipeFlow = 3,
        Q45 = 4,
        Q70 = 5,

        // Other spelling of Downlooking.
        DownLooking = Downlooking,
    }

    public enum VelocityInputSourceType
    {
        // Port1-Port4 are the port numbers the velocity lists leave out; 5-7 analog inputs A, B, on board.
        None = 0,
        A0Internal = Port7,
        A1__Ai1 = Port1,
        A4__Ai4 = Port4,
        AnalogInputA = Port5,
        AnalogInputB = Port6,
        AnalogInputOnBoard = Port7,
        AnalogPort1 = Port1,
        AnalogPort4 = Port4,
        NotInstalled = None,
        Port1 = 1,
        Port2 = 2,
        Port3 = 3,
        Port4 = 4,
        Port5 = 5,
        Port6 = 6,
        Port7 = 7,
    }

    public enum pHAcFrequencyType
    {
        Hz50 = 0,
        Hz60 = 1,
    }

    public enum pHPowerModeType
    {
        AlwaysOn = 0,
        Mode4To20mA = 1,
        ModeSleep = 2,
        PowerCycled = 3,
    }
}

namespace Modbus.Garlavia.FS950.ProgramSettings
{
    public enum ErrorTriggerFlags
    {
        None = 0,
    }

    public enum TableColumns
    {
        Area = 0,
        Level = 1,
    }
}

