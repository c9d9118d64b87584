using Garlavia.Melmedor.FS950.FirmwareUpdate;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// Job 6, firmware update: the image the dialog lists (pattern *_0_134_P??_AC_V*.bin) gives the version that
    /// UpdateFirmware compares with the logger's after the reboot, and the file number it is sent under.
    /// </summary>
    public class FirmwareTests
    {
        [Fact]
        public void AnFL1500ImageNamesItsVersionAndIsSentAsTheApplicationFlash()
        {
            var image = new FirmwareFile(@"C:\Firmware\FL1500_0_134_P01_AC_V2_15.bin");
            Assert.Equal(2.15f, image.Version, 3);
            Assert.Equal(SensorType.FS950Transducer, image.DeviceType);
            Assert.Equal((short)FileID.AppFlash, image.FileNumber);
            Assert.True(image > new FirmwareFile(@"C:\Firmware\FL1500_0_134_P01_AC_V2_09.bin"));
        }
    }
}
