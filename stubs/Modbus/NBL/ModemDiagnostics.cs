// Replaces the FL900 modem diagnostics (namespace Modbus.Garlavia.NBL.ModemDiagnostics) of the maker's instrument
// library MELMEDORModbus, which is not available: the call state codes, the modem information file and the modem
// capture file. Written from the callers in modules 006 and 003. Both files are stored in this replacement's own
// XML format (NBLXml); a modem information file's root element names its modem family.
namespace Modbus.Garlavia.NBL.ModemDiagnostics
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>Call states (low byte of NBLRegisters.ModemCallStatus).</summary>
    public enum eCallState
    {
        NotActive = 0, Unknown = 0,
        Init = 1, Initialization = 1,
        ActivateModem = 2,
        ConnectInternet = 3, ConnectToInternet = 3,
        CalcNetworkDelay = 4, CalcServerInternetDelay = 4,
        ConnectToServer = 5,
        WaitForServer = 6, WaitForServerCommand = 6,
        ProcessServer = 7, ProcessServerCommand = 7,
        ServerCommError = 8,
        ServerDisconnect = 9,
        ModemShutDown = 10, ModemShutdown = 10,
    }

    /// <summary>Call status (high byte of NBLRegisters.ModemCallStatus): in progress, ended with a failure, ended.</summary>
    public enum eCallStatus
    {
        Idle = 0, InProgress = 0,
        Fail = 1, Success = 1,
        Complete = 2, NoError = 2,
    }

    public enum eModemActivationStatusCode
    {
        NOT_ACTIVATED = 0,
        ACTIVATED = 1,
    }

    public enum eServerCallResultCode
    {
        Success = 0, SUCCESS = 0,
        AUTHENTICATION_FAILED = 1, AuthenticationFailed = 1,
        CONN_TO_DATABASE_FAILED = 2, ConnToDatabaseFailed = 2,
        FW_FILE_NOTFOUND = 3, FwFileNotfound = 3,
        FW_UPDATE_FAILED = 4, FwUpdateFailed = 4,
        INACTIVE_CUST_ACCT = 5, InactiveCustAcct = 5,
        INACTIVE_SER_NUM = 6, InactiveSerNum = 6,
        INSTR_DESCR_READ_FROM_DEVICE_FAILED = 7, InstrDescrReadFromDeviceFailed = 7,
        INVALID_SVC = 8, InvalidSvc = 8,
        READ_ALARMLOG_FROM_DEVICE_FAILED = 9, ReadAlarmlogFromDeviceFailed = 9,
        READ_CURRMEAS_FROM_DEVICE_FAILED = 10, ReadCurrmeasFromDeviceFailed = 10,
        READ_DATALOG_FROM_DEVICE_FAILED = 11, ReadDatalogFromDeviceFailed = 11,
        READ_ELOG_FROM_DEVICE_FAILED = 12, ReadElogFromDeviceFailed = 12,
        READ_FILELOG_FROM_DEVICE_FAILED = 13, ReadFilelogFromDeviceFailed = 13,
        READ_RPTEMP_FROM_DATABASE_FAILED = 14, ReadRptempFromDatabaseFailed = 14,
        READ_RPTEMP_FROM_DEVICE_FAILED = 15, ReadRptempFromDeviceFailed = 15,
        READ_SAMPLELOG_FROM_DEVICE_FAILED = 16, ReadSamplelogFromDeviceFailed = 16,
        READ_SITEREPO_FROM_DATABASE_FAILED = 17, ReadSiterepoFromDatabaseFailed = 17,
        READ_SITETASKS_FROM_DBASE_FAILED = 18, ReadSitetasksFromDbaseFailed = 18,
        SAVE_ELOG_DB_FAILED = 19, SaveElogDbFailed = 19,
        SAVE_SITEFILE_FAILED = 20, SaveSitefileFailed = 20,
        SENSOR_DETECTION_INCOMPLETE = 21, SensorDetectionIncomplete = 21,
        SITETASK_DOWNLOAD_DATALOG_FAILED = 22, SitetaskDownloadDatalogFailed = 22,
        SITETASK_ERASE_DATALOG_FAILED = 23, SitetaskEraseDatalogFailed = 23,
        SITETASK_ERASE_EVENTLOG_FAILED = 24, SitetaskEraseEventlogFailed = 24,
        SITETASK_ERASE_SAMPLE_LOG_FAILED = 25, SitetaskEraseSampleLogFailed = 25,
        SITETASK_REBOOT_FAILED = 26, SitetaskRebootFailed = 26,
        SITETASK_SAMP_CONTROL_FAILED = 27, SitetaskSampControlFailed = 27,
        SITETASK_SAMP_GEN_FLOW_PULSE_FAILED = 28, SitetaskSampGenFlowPulseFailed = 28,
        SITETASK_START_SENS_DIAG_FAILED = 29, SitetaskStartSensDiagFailed = 29,
        SYNCH_DEVICE_CLOCK_FAILED = 30, SynchDeviceClockFailed = 30,
        WRITE_CURRMEAS_TO_DBASE_FAILED = 31, WriteCurrmeasToDbaseFailed = 31,
        WRITE_RPTEMP_TO_DATABASE_FAILED = 32, WriteRptempToDatabaseFailed = 32,
        WRITE_RPTEMP_TO_DEVICE_FAILED = 33, WriteRptempToDeviceFailed = 33,
    }

    public enum RoamingStatusType
    {
        Unknown = 0,
        NotRegisteredAndNotSearching = 1,
        RegisteredToHome = 2,
        NotRegisteredAndSearching = 3,
        RegistrationDenied = 4,
        RegisteredAndRoaming = 5,
        NA = 6,
        Failure = 7,
        StatusUnknown = 8,
    }

    public enum ServiceStatusType
    {
        Unknown = 0,
        NoService = 1,
        Service_2G = 2, ServiceStatus2G = 2,
        Service_3G = 3, ServiceStatus3G = 3,
        ServiceStatusUndetermined = 4,
        NotSetup = 5,
    }

    public enum ServiceStatusTypeLat3Att
    {
        NoService = 0,
        ServiceStatus2G = 1,
        ServiceStatus3G = 2,
        ServiceStatus4G = 3,
        ServiceStatusUndetermined = 4,
        Unknown = 5,
    }

    public enum ServiceStatusTypeLvw3Verizon
    {
        NoService = 0,
        ServiceStatus2G = 1,
        ServiceStatus3G = 2,
        ServiceStatus4G = 3,
        ServiceStatusUndetermined = 4,
        Unknown = 5,
    }

    public enum ModemSimCardPinStatusType
    {
        Disabled = 0,
        Enabled = 1,
        Failure = 2,
        NotSupported = 3,
        SimNotPresent = 4,
        Unknown = 5,
    }

    public enum ModemOperatingFrequencyType
    {
        Unknown = 0, Unknwon = 0,
        Mhz050001900 = 1,
        Mhz080001900 = 2, Mhz_800_1900 = 2,
        Mhz090001800 = 3,
        Mhz090001900 = 4, Mhz_900_1900 = 4,
        Mhz_1900 = 5,
        Mhz_850 = 7,
        NotDetected = 9,
    }

    public enum ModemOperatingFrequencyTypeGprs
    {
        DualBand850_1900MHz = 0, DualBand850MHz1900MHz = 0,
        DualBand900_1800MHz = 1, DualBand900MHz1800MHz = 1,
        DualBand900_1900MHz = 2, DualBand900MHZ1900MHz = 2,
        MonoBand1800MHz = 3,
        MonoBand1900MHz = 4,
        MonoBand850MHz = 5,
        MonoBand900MHz = 6,
    }

    public enum ModemOperatingFrequencyTypeH5Gprs
    {
        GSM850_DCS1800MHz = 0, GSM_850_MHz_DCS_1800_MHz = 0,
        GSM850_DCS1900MHz = 1, GSM_850_MHz_DCS_1900_MHz = 1,
        GSM900_DCS1800MHz = 2, GSM_900MHz_DCS_1800MHz = 2,
        GSM900_PCS1900MHz = 3, GSM_900MHz_PCS_1900MHz = 3,
        NotDetected = 4,
        Unknown = 5,
    }

    public enum ModemOperatingFrequencyTypeLat3AttGsm
    {
        Mhz085001800 = 0,
        Mhz085001900 = 1,
        Mhz090001800 = 2,
        Mhz090001900 = 3,
        Unknown = 4,
    }

    public enum ModemOperatingFrequencyTypeLat3AttUmts
    {
        Mhz170021000 = 0,
        Mhz19000 = 1,
        Mhz19008500 = 2,
        Mhz210019000 = 3,
        Mhz210019008500 = 4,
        Mhz212101900_850 = 5,
        Mhz8500 = 6,
        Mhz9000 = 7,
    }

    public enum ModemOperatingFrequencyTypeLvw3VerizonGsm
    {
        Mhz085001800 = 0,
        Mhz085001900 = 1,
        Mhz090001800 = 2,
        Mhz090001900 = 3,
        Unknown = 4,
    }

    public enum ModemOperatingFrequencyTypeLvw3VerizonUmts
    {
        Mhz170021000 = 0,
        Mhz19000 = 1,
        Mhz19008500 = 2,
        Mhz210019000 = 3,
        Mhz210019008500 = 4,
        Mhz212101900_850 = 5,
        Mhz8500 = 6,
        Mhz9000 = 7,
    }

    public interface IModemInfoFile
    {
        eModemType ModemType { get; }
        int ModemInfoTemplateVersion { get; }
        string ModemFirmwareVersion { get; }
        string ModemSerialNumber { get; }
    }

    public interface IGprsModemInfoFile : IModemInfoFile
    {
        string ModemUipStackVersion { get; }
        string CurrentNetworkOperatorCode { get; }
        List<string> AvailableNetworkOperatorCodes { get; }
        ModemOperatingFrequencyTypeGprs ModemOperatingFrequency { get; }
        string ModemSimCardNumber { get; }
        ModemSimCardPinStatusType ModemSimCardPinStatus { get; }
        RoamingStatusType RoamingStatus { get; }
        int SignalQuality { get; }
        int? SignalStrengthGain { get; }
        int SignalStrengthRssi { get; }
    }

    public interface IH5GprsModemInfoFile : IModemInfoFile
    {
        string ModemUipStackVersion { get; }
        ModemOperatingFrequencyTypeH5Gprs ModemOperatingFrequency { get; }
        string ModemSimCardNumber { get; }
        ModemSimCardPinStatusType ModemSimCardPinStatus { get; }
        RoamingStatusType RoamingStatus { get; }
        ServiceStatusType ServiceStatus { get; }
        int SignalQuality { get; }
        int? SignalStrengthGain { get; }
        int SignalStrengthRssi { get; }
    }

    public interface ICdmaModemInfoFile : IModemInfoFile
    {
        string ModemUipStackVersion { get; }
        ModemOperatingFrequencyType ModemOperatingFrequency { get; }
        string ModemImsiNumber { get; }
        string ModemMeidNumber { get; }
        RoamingStatusType RoamingStatus { get; }
        int SignalQuality { get; }
        int? SignalStrengthGain { get; }
        int SignalStrengthRssi { get; }
    }

    public interface IEv3VerizonModemInfoFile : ICdmaModemInfoFile
    {
        ServiceStatusType ServiceStatus { get; }
    }

    public interface ILat3AttModemInfoFile : IModemInfoFile
    {
        ModemOperatingFrequencyTypeLat3AttGsm ModemOperatingFrequencyGsm { get; }
        ModemOperatingFrequencyTypeLat3AttUmts ModemOperatingFrequencyUmts { get; }
        int ModemOperatingFrequencyLte { get; }
        string SimCardNumber { get; }
        ModemSimCardPinStatusType SimAndPinStatus { get; }
        RoamingStatusType RoamingStatus { get; }
        ServiceStatusTypeLat3Att ServiceStatus { get; }
        int SignalQuality { get; }
        int SignalStrength { get; }
        int? SignalStrengthGain { get; }
    }

    public interface ILvw3VerizonModemInfoFile : IModemInfoFile
    {
        ModemOperatingFrequencyTypeLvw3VerizonGsm ModemOperatingFrequencyGsm { get; }
        ModemOperatingFrequencyTypeLvw3VerizonUmts ModemOperatingFrequencyUmts { get; }
        int ModemOperatingFrequencyLte { get; }
        string SimCardNumber { get; }
        ModemSimCardPinStatusType SimAndPinStatus { get; }
        RoamingStatusType RoamingStatus { get; }
        ServiceStatusTypeLvw3Verizon ServiceStatus { get; }
        int SignalQuality { get; }
        int SignalStrength { get; }
        int? SignalStrengthGain { get; }
    }

    /// <summary>The modem information file the logger writes in modem diagnostic mode; one class per modem family.</summary>
    public abstract class ModemInfoFile : IModemInfoFile
    {
        private static readonly Type[] Families = { typeof(NoModemInfoFile), typeof(GprsModemInfoFile), typeof(H5GprsModemInfoFile), typeof(CdmaModemInfoFile), typeof(Lat3AttModemInfoFile), typeof(Lvw3VerizonModemInfoFile) };

        public eModemType ModemType { get; set; }
        public int ModemInfoTemplateVersion { get; set; }
        public string ModemFirmwareVersion { get; set; }
        public string ModemSerialNumber { get; set; }

        public static IModemInfoFile LoadFromStream(Stream stream)
        {
            var element = NBLXml.Load(stream);
            var type = element == null ? null : Families.FirstOrDefault(t => t.Name == element.Name.LocalName);
            if (type == null)
            {
                throw new InvalidDataException("Not a modem information file.");
            }

            return (IModemInfoFile)NBLXml.FromXml(element, type);
        }

        internal byte[] ToBytes()
        {
            return NBLXml.ToBytes(this.GetType().Name, this);
        }
    }

    /// <summary>No modem, or a modem that is not a cellular one.</summary>
    public class NoModemInfoFile : ModemInfoFile
    {
    }

    public class GprsModemInfoFile : ModemInfoFile, IGprsModemInfoFile
    {
        public GprsModemInfoFile()
        {
            this.AvailableNetworkOperatorCodes = new List<string>();
        }

        public string ModemUipStackVersion { get; set; }
        public string CurrentNetworkOperatorCode { get; set; }
        public List<string> AvailableNetworkOperatorCodes { get; set; }
        public ModemOperatingFrequencyTypeGprs ModemOperatingFrequency { get; set; }
        public string ModemSimCardNumber { get; set; }
        public ModemSimCardPinStatusType ModemSimCardPinStatus { get; set; }
        public RoamingStatusType RoamingStatus { get; set; }
        public int SignalQuality { get; set; }
        public int? SignalStrengthGain { get; set; }
        public int SignalStrengthRssi { get; set; }
    }

    public class H5GprsModemInfoFile : ModemInfoFile, IH5GprsModemInfoFile
    {
        public string ModemUipStackVersion { get; set; }
        public ModemOperatingFrequencyTypeH5Gprs ModemOperatingFrequency { get; set; }
        public string ModemSimCardNumber { get; set; }
        public ModemSimCardPinStatusType ModemSimCardPinStatus { get; set; }
        public RoamingStatusType RoamingStatus { get; set; }
        public ServiceStatusType ServiceStatus { get; set; }
        public int SignalQuality { get; set; }
        public int? SignalStrengthGain { get; set; }
        public int SignalStrengthRssi { get; set; }
    }

    /// <summary>CDMA modems (Verizon, Sprint) and the EV3 Verizon modem.</summary>
    public class CdmaModemInfoFile : ModemInfoFile, IEv3VerizonModemInfoFile
    {
        public string ModemUipStackVersion { get; set; }
        public ModemOperatingFrequencyType ModemOperatingFrequency { get; set; }
        public string ModemImsiNumber { get; set; }
        public string ModemMeidNumber { get; set; }
        public RoamingStatusType RoamingStatus { get; set; }
        public ServiceStatusType ServiceStatus { get; set; }
        public int SignalQuality { get; set; }
        public int? SignalStrengthGain { get; set; }
        public int SignalStrengthRssi { get; set; }
    }

    public class Lat3AttModemInfoFile : ModemInfoFile, ILat3AttModemInfoFile
    {
        public ModemOperatingFrequencyTypeLat3AttGsm ModemOperatingFrequencyGsm { get; set; }
        public ModemOperatingFrequencyTypeLat3AttUmts ModemOperatingFrequencyUmts { get; set; }
        public int ModemOperatingFrequencyLte { get; set; }
        public string SimCardNumber { get; set; }
        public ModemSimCardPinStatusType SimAndPinStatus { get; set; }
        public RoamingStatusType RoamingStatus { get; set; }
        public ServiceStatusTypeLat3Att ServiceStatus { get; set; }
        public int SignalQuality { get; set; }
        public int SignalStrength { get; set; }
        public int? SignalStrengthGain { get; set; }
    }

    public class Lvw3VerizonModemInfoFile : ModemInfoFile, ILvw3VerizonModemInfoFile
    {
        public ModemOperatingFrequencyTypeLvw3VerizonGsm ModemOperatingFrequencyGsm { get; set; }
        public ModemOperatingFrequencyTypeLvw3VerizonUmts ModemOperatingFrequencyUmts { get; set; }
        public int ModemOperatingFrequencyLte { get; set; }
        public string SimCardNumber { get; set; }
        public ModemSimCardPinStatusType SimAndPinStatus { get; set; }
        public RoamingStatusType RoamingStatus { get; set; }
        public ServiceStatusTypeLvw3Verizon ServiceStatus { get; set; }
        public int SignalQuality { get; set; }
        public int SignalStrength { get; set; }
        public int? SignalStrengthGain { get; set; }
    }

    /// <summary>One line the modem sent or received while capturing.</summary>
    public class ModemCaptureRecord
    {
        public DateTime Timestamp { get; set; }
        public bool FromModem { get; set; }
        public string Data { get; set; }
    }

    /// <summary>The modem capture file: what went between logger and modem during a call.</summary>
    public class ModemCaptureFile
    {
        public ModemCaptureFile()
        {
            this.Records = new List<ModemCaptureRecord>();
        }

        public List<ModemCaptureRecord> Records { get; set; }

        public void LoadFromStream(Stream stream)
        {
            var element = NBLXml.Load(stream);
            this.Records = element == null ? new List<ModemCaptureRecord>() : ((ModemCaptureFile)NBLXml.FromXml(element, typeof(ModemCaptureFile))).Records;
        }

        public void LoadFromFile(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                this.LoadFromStream(stream);
            }
        }

        internal byte[] ToBytes()
        {
            return NBLXml.ToBytes("ModemCaptureFile", this);
        }
    }
}
