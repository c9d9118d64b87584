/*
 * Pairs a sensor type, fixed at construction, with a settable firmware version string, and works
 * out the display name from that type each time it is read.
 */
using Garlavia.Melmedor.FS950.ExtensionMethods;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.FirmwareUpdate
{
    public class FirmwareDevice
    {
        public FirmwareDevice(SensorType deviceType)
        {
            DeviceType = deviceType;
        }

        public SensorType DeviceType { get; private set; }
     
        public string CurrentFirmwareVersion { get; set; }

        public string DisplayName { get { return DeviceType.GetName(); } }
    }
}
