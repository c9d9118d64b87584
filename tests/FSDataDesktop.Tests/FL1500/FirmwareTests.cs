using System.Reflection;
using System.Runtime.Serialization;
using Garlavia.Melmedor.FS950.Dialogs.FirmwareUpdate;
using Garlavia.Melmedor.FS950.FirmwareUpdate;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// Firmware update: the dialog lists the images (pattern *_0_134_P??_AC_V*.bin) that its file filter keeps
    /// for the device it selects, the logger (SAMPLER), and refuses another device's. The dialog's constructor builds
    /// WPF collection views, so the filter runs on a dialog view model that has only its selected device.
    /// </summary>
    public class FirmwareTests
    {
        [Fact]
        public void TheDialogsFilterKeepsAnFL1500ImageForTheLoggerAndRefusesAnotherDevicesImage()
        {
            var dialog = (FirmwareUpdateDialogViewModel)FormatterServices.GetUninitializedObject(typeof(FirmwareUpdateDialogViewModel));
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            typeof(FirmwareUpdateDialogViewModel).GetField("_selectedDevice", Private).SetValue(dialog, new FirmwareDevice(SensorType.SAMPLER));
            var filter = typeof(FirmwareUpdateDialogViewModel).GetMethod("FirmwareFileFilter", Private);

            var image = new FirmwareFile(@"C:\Firmware\FL1500_0_134_P01_AC_V2_15.bin");
            Assert.True((bool)filter.Invoke(dialog, new object[] { image }));
            // An Av9000 smart-sensor image (device id 128) is not the logger's.
            var other = new FirmwareFile(@"C:\Firmware\AV9000_0_128_P01_AC_V2_15.bin");
            Assert.False((bool)filter.Invoke(dialog, new object[] { other }));
        }
    }
}
