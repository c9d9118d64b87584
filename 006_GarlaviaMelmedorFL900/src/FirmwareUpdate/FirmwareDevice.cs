/*
 * Holds a sensor type fixed at construction and a settable firmware version string; the display
 * name is looked up from the type on every read.
 */
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
	public class FirmwareDevice
	{
		public FirmwareDevice(TNBLSensorTypes.eSensorTypeID deviceType)
		{
			DeviceType = deviceType;
		}

		public TNBLSensorTypes.eSensorTypeID DeviceType { get; private set; }
		public string CurrentFirmwareVersion { get; set; }
		public string DisplayName { get { return TNBLSensorTypes.GetName(DeviceType); } }
	}
}
