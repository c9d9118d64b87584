using System;
using System.Globalization;
using IO = System.IO;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
    /// <summary>
    /// A firmware file identified by its path. Version and device type are parsed from the file
    /// name and cached. Ordering and equality use Version only.
    /// </summary>
    public class FirmwareFile : IComparable, IComparable<FirmwareFile>
    {
        private const int DevIdFL900 = 38;      // FL900 logger firmware file device identifier (FL900_0_38_P01_AC_V1_23.bin)
        private const int DevIdNlhCom = 128;    // NLH communication module firmware file device identifier
        private const int DevIdRelayIo = 131;   // Relay I/O module firmware file device identifier
        private readonly CultureInfo _enUsCulture;

        /// <summary>
        /// Cache variables
        /// </summary>
        private float? _version;
        private TNBLSensorTypes.eSensorTypeID? _deviceType;

        public FirmwareFile(string fileName)
        {
            FileName = fileName;
            _enUsCulture = CultureInfo.GetCultureInfo("en-US");
        }

        public string FileName { get; private set; }

        /// <summary>
        /// When the name cannot be parsed, the version is 0, so such files sort below every parsed
        /// version.
        /// </summary>
        public float Version
        {
            get
            {
                // cache results to prevent repeated parsing
                if (!_version.HasValue)
                    try
                    {
                        _version = FlashVerFromFilename(FileName);
                    }
                    catch
                    {
                        _version = 0f;
                    }

                return _version.Value;
            }
        }

        public string VersionDisplayText
        {
            get
            {
                return Version.ToString("F2");
            }
        }

        /// <summary>
        /// When the name cannot be parsed, the type falls back to the FL900 logger.
        /// </summary>
        public TNBLSensorTypes.eSensorTypeID? DeviceType
        {
            get
            {
                if (!_deviceType.HasValue)
                    try
                    {
                        _deviceType = DevTypeFromFilename(FileName);
                    }
                    catch
                    {
                        _deviceType = TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger;
                    }

                return _deviceType.Value;
            }
        }

        /// <summary>
        /// Gets the file number the firmware image is written to: the logger's own application or
        /// one of its modules.
        /// </summary>
        public short FileNumber
        {
            get
            {
                switch (DeviceType)
                {
                    case TNBLSensorTypes.eSensorTypeID.ESensorTypeIDNLH_COM:
                        return (short)NBLFileID.NlhComFirmware;
                    case TNBLSensorTypes.eSensorTypeID.ESensorTypeIDRelay_IO:
                        return (short)NBLFileID.RelayIoFirmware;
                    default:
                        return (short)NBLFileID.LoggerFirmware;
                }
            }
        }

        /// <summary>
        /// Gets the firmeware version from the filename based on the filename structure
        /// </summary>
        /// <param name="filename">iQ firumware version filename</param>
        /// <returns>Firmware Version</returns>
        /// <exception cref="ArgumentException">Error parsing version, or could not find version in filename</exception>
        private float FlashVerFromFilename(string filename)
        {
            //extract just the filename from full path
            var filenameOnly = IO.Path.GetFileName(filename);

            if (string.IsNullOrEmpty(filenameOnly))
                throw new ArgumentException("Invalid flash filename.", "filename");

            // example bin file name: "FL900_0_38_P01_AC_V1_23.bin"
            int indexOfVersion = filenameOnly.IndexOf("_V", StringComparison.Ordinal);

            // The search is ordinal and case-sensitive. Only an upper-case "_V" marks the version.
            if (indexOfVersion < 0)
                throw new ArgumentException("Could not find version information.", "filename");

            //remove everything in front of version, including _v
            filenameOnly = filenameOnly.Substring(indexOfVersion + 2);

            //remove everything after the version and its preceding period (filename)
            if ((indexOfVersion = filenameOnly.IndexOf('.')) > 0)
                filenameOnly = filenameOnly.Remove(indexOfVersion);

            //replace underscores with period.
            string versionOnly = filenameOnly.Replace('_', '.');

            try
            {
                // Underscores become dots and en-US parsing is used, so the result does not depend
                // on the machine culture. For example, a name ending "_V1_23.BIN" gives 1.23.
                return Convert.ToSingle(versionOnly, _enUsCulture);
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid version information.", "filename", ex);
            }
        }

        /// <summary>
        /// Determines the device type from the filename.
        /// </summary>
        /// <param name="filename">Name of the filename.</param>
        /// 
        /// <returns>The sensor type associated with the <paramref name="filename"/>.</returns>
        private TNBLSensorTypes.eSensorTypeID DevTypeFromFilename(string filename)
        {
            //extract just the filename from full path
            var filenameOnly = System.IO.Path.GetFileName(filename);

            // The device id is the third '_'-separated token. Ids other than 38, 128 and 131, or a
            // token that is not a number, end in an ArgumentException.
            if (string.IsNullOrEmpty(filenameOnly)) { throw new ArgumentException("Invalid flash filename.", "filename"); }

            try
            {
                // example bin file name: "FL900_0_38_P01_AC_V1_23.bin"
                // 38=DevIdFL900; 128=DevIdNlhCom; 131=DevIdRelayIo

                int devId = Convert.ToInt32(filenameOnly.Split('_')[2], _enUsCulture);

                switch (devId)
                {
                    case DevIdFL900:
                        return TNBLSensorTypes.eSensorTypeID.ESensorTypeIDFL900Logger;
                    case DevIdNlhCom:
                        return TNBLSensorTypes.eSensorTypeID.ESensorTypeIDNLH_COM;
                    case DevIdRelayIo:
                        return TNBLSensorTypes.eSensorTypeID.ESensorTypeIDRelay_IO;
                    default:
                        throw new InvalidOperationException(String.Format("DeviceId: '{0}' is not supported.", devId));
                }
            }
            catch (Exception ex)
            {
                throw new ArgumentException("Invalid version information.", "filename", ex);
            }

        }

        #region IComparable Members

        /// <summary>
        /// Null sorts before every instance. Objects that are not FirmwareFile are rejected rather
        /// than ordered.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            FirmwareFile param = obj as FirmwareFile;

            if ((object)param == null)
            {
                throw new ArgumentException("A FirmwareFile object is required for comparison.", "obj");
            }

            return CompareTo(param);
        }

        /// <summary>
        /// Files with equal versions compare as 0, whatever their device type or name.
        /// </summary>
        public int CompareTo(FirmwareFile other)
        {
            if ((object)other == null)
            {
                return 1;
            }

            if (Version > other.Version)
            {
                return 1;
            }

            if (Version < other.Version)
            {
                return -1;
            }

            return 0;
        }


        public static int Compare(FirmwareFile first, FirmwareFile second)
        {
            if (ReferenceEquals(first, second))
            {
                return 0;
            }

            if ((object)first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        #endregion

        #region Public Overrides
        /// <summary>
        /// Equality means the same version, which keeps it consistent with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            FirmwareFile comparand = obj as FirmwareFile;
            return ((object)comparand != null) && (this.CompareTo(comparand) == 0);
        }

        public override int GetHashCode()
        {
            return Version.GetHashCode();
        }
        #endregion

        #region Operator Overrides

        /// <summary>
        /// The casts to object avoid calling this operator again recursively.
        /// </summary>
        public static bool operator ==(FirmwareFile first, FirmwareFile second)
        {
            if ((object)first == null)
            {
                return (object)second == null;
            }

            return first.Equals(second);
        }

        public static bool operator !=(FirmwareFile first, FirmwareFile second)
        {
            return (!(first == second));
        }

        public static bool operator <(FirmwareFile first, FirmwareFile second)
        {
            return (Compare(first, second) < 0);
        }

        public static bool operator >(FirmwareFile first, FirmwareFile second)
        {
            return (Compare(first, second) > 0);
        }

        #endregion
    }
}
