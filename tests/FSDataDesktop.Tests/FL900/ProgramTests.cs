using System;
using System.Globalization;
using Garlavia.Melmedor.FL900.Programming;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// Read the program template, change a setting and the server verification code, write them with the
    /// clock as the program dialog's worker does, and read back. Below the view models and ProgrammingData, which
    /// join through PropertyChangedEventManager.AddListener (not implemented in Mono's WindowsBase).
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void ReadsChangesAndWritesTheProgramWithClockAndServerCode()
        {
            var instrument = FL900Fixture.Connect();
            var template = instrument.ReadProgramTemplate();
            template.SiteID = "JOB2SITE";
            var clock = new DateTime(2031, 3, 4, 5, 6, 7);
            instrument.WriteProgramSettings(template, clock, "AB12CD34");

            Assert.Equal("JOB2SITE", instrument.ReadProgramTemplate().SiteID);
            Assert.Equal("AB12CD34", instrument.ReadInstrumentDescriptor().ServerVerificationCode);
            Assert.Equal("JOB2SITE", instrument.SiteId);
            Assert.InRange(instrument.ReadClock(), clock.AddSeconds(2), clock.AddMinutes(1));
        }

        /// <summary>
        /// ProgrammingData's constructor (NotImplementedException at PropertyChangedEventManager.AddListener under
        /// Mono) clears the program before the ports have loaded any settings; Clear(true) sets the modem type, whose
        /// setter reads every port's modified flags.
        /// </summary>
        [Fact]
        public void APortReportsItsModifiedFlagsBeforeItsSettingsAreLoaded()
        {
            // The program's parts, where the port finds its unit settings.
            _ = Program.Container;
            Assert.Equal(SettingsModifiedType.NothingModified, new SensorPortManager(1).ProgramSettingsModifiedFlags);
        }

        /// <summary>A port loaded as ProgrammingData loads it; an entry the byte field cannot hold must fail the port's validation.</summary>
        private static SensorPortManager Port(TNBLSensorTypes.eSensorTypeID sensorType, TProgramTemplate template = null)
        {
            _ = Program.Container;
            var port = new SensorPortManager(1);
            port.LoadSettings(1, sensorType, template ?? new TProgramTemplate(), false);
            Assert.True(port.Validate());
            return port;
        }

        [Fact]
        public void ANegativeFloDarNolFailsValidation()
        {
            var port = Port(TNBLSensorTypes.eSensorTypeID.eSensorTypeFloDar);
            port.FloDarSettings.NOL = -1;
            Assert.False(port.Validate());
        }

        [Fact]
        public void ANegativeUS9000LowerFilterSizeFailsValidation()
        {
            var port = Port(TNBLSensorTypes.eSensorTypeID.eSensorTypeUS9000);
            port.US9000Settings.InputRejectionFilterSize = 10;
            port.US9000Settings.InputRejectionFilterLowerSize = -1;
            Assert.False(port.Validate());
        }

        [Fact]
        public void ReenteringTheStoredIM9001AddressClearsAnOutOfRangeEntry()
        {
            var template = new TProgramTemplate();
            template.IM9001Settings[0].ModbusAddress = 5;
            template.IM9001Settings[0].BaudRate = 9600;
            var port = Port(TNBLSensorTypes.eSensorTypeID.eSensorTypeRS232PressureMantaroy, template);
            port.IM9001Settings.ModbusAddress = 300;
            Assert.False(port.Validate());
            port.IM9001Settings.ModbusAddress = 5;
            Assert.True(port.Validate());
        }

        /// <summary>
        /// The communications tab edits the wrappers that ProgrammingData's constructor puts once around its template's
        /// sub-objects; CopyFrom then loads the logger's program into that template and GetProgramTemplateCopy hands
        /// the write a copy of it (ProgrammingData itself cannot be built under Mono).
        /// </summary>
        [Fact]
        public void ServerAndRs232EditsOfTheReadProgramAreWritten()
        {
            var instrument = FL900Fixture.Connect();
            var logger = instrument.ReadProgramTemplate();
            logger.NetworkSettings.ServerIPAddress = "192.0.2.55";
            logger.NetworkSettings.ServerPortNumber = 6001;
            instrument.WriteProgramSettings(logger, null, string.Empty);

            var template = new TProgramTemplate();
            var network = new NetworkSettings(template.NetworkSettings);
            var rs232 = new PortSettings(template.RS232PortSettings);
            var enUs = CultureInfo.GetCultureInfo("en-US");
            template.SetXMLString(enUs, instrument.ReadProgramTemplate().GetXMLString(enUs));
            Assert.Equal("192.0.2.55", network.ServerIPAddress);
            Assert.Equal(6001, network.ServerPortNumber);

            network.ServerIPAddress = "192.0.2.77";
            rs232.BaudRate = eCommBaudRate.eCommBaudRate_38400;
            var copy = new TProgramTemplate();
            copy.SetXMLString(template.GetXMLString());
            instrument.WriteProgramSettings(copy, null, string.Empty);

            var written = instrument.ReadProgramTemplate();
            Assert.Equal("192.0.2.77", written.NetworkSettings.ServerIPAddress);
            Assert.Equal(eCommBaudRate.eCommBaudRate_38400, written.RS232PortSettings.BaudRate);
        }
    }
}
