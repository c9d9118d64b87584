using Garlavia.Melmedor.FL900.Programming;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// Job 22: the AV9000 site-multiplier calculator, as SiteMultCalcDialogViewModel's TakeSample worker reads the
    /// logger and its OkExecute puts the result into the port's settings, which the program then writes. Below the
    /// view model: CalcDialogViewModelBase's constructor calls PropertyChangedEventManager.AddListener
    /// (NotImplementedException in Mono's WindowsBase) and TakeSample sets Mouse.OverrideCursor (PresentationCore).
    /// </summary>
    public class CalculatorTests
    {
        [Fact]
        public void SiteMultiplierFromTheSensorsVelocityGoesIntoTheProgram()
        {
            var instrument = FL900Fixture.Connect();
            var template = instrument.ReadProgramTemplate();
            var port = new SensorPortManager(3);
            port.LoadSettings(3, TNBLSensorTypes.eSensorTypeID.AV9000, template, false);

            // The worker's check of the port's sensor type, then one reading of it.
            Assert.Equal(TNBLSensorTypes.eSensorTypeID.SENSTYPE_AV9000, instrument.ReadInstrumentDescriptor().GetSensorType(3));
            var body = (IAV9000Body)instrument.GetSensorData(3, false);
            Assert.True(body.CalculatedLevel >= port.AV9000Settings.LowLevelCutout && body.CalculatedVelocity > 0.009);
            // CalcSiteMult with a measured velocity of 1.4 ft/s; OK puts the multiplier into the port's settings.
            var multiplier = 1.4f / body.CalculatedVelocity;
            port.AV9000Settings.SiteMultiplier = multiplier;
            instrument.WriteProgramSettings(template, null, string.Empty);

            Assert.Equal(multiplier, instrument.ReadProgramTemplate().AV9000Settings[2].SiteMultiplier);
        }
    }
}
