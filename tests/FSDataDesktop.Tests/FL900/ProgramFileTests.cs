using System.IO;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.PrimaryDevice;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;
using Modbus.Garlavia.NBL.SiteFile;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// Jobs 9, 11 and 14: program files, the offline editor's ports and the primary devices, below ProgrammingData
    /// and the view models, which cannot be built under Mono: ProgrammingData's constructor, PrimaryDeviceViewModelBase's
    /// and every program view model's call PropertyChangedEventManager.AddListener (NotImplementedException in Mono's
    /// WindowsBase). The steps are those of ProgrammingData.SaveToFile/LoadFromFile and the port managers it holds.
    /// </summary>
    public class ProgramFileTests
    {
        [Fact]
        public void SavesTheProgramAsFl9prgAndTheEditorOpensItWithThePortsPrimaryDevice()
        {
            var instrument = FL900Fixture.Connect();
            // As the instrument view model's ReadFromLogger fills ProgrammingData.
            var descriptor = new InstrumentDescriptor(new NBLCustomSlaveID());
            descriptor.SetSource(instrument.ReadInstrumentDescriptor());
            var template = instrument.ReadProgramTemplate();
            template.SiteID = "JOB9PRG";
            var port = new SensorPortManager(3);
            port.LoadSettings(3, descriptor.GetSensorType(3), template, false);
            // WeirVNotchViewModel: the weir chosen on port 3 and SelectedIndex = 2, the 45 degree notch.
            port.FlowSettings.PrimaryDeviceId = PrimaryDeviceType.WeirVNotch;
            port.FlowSettings.PrimaryDeviceArgumentValue1 = 45f;

            // SaveToFile: the ports into the template, then the .fl9prg site file.
            port.ValueTypeDataToSource();
            var file = Path.Combine(Program.Home, "JOB9PRG.fl9prg");
            Directory.CreateDirectory(Program.Home);
            new TNBLSiteData { InstrumentDescriptor = descriptor.Source, ProgramTemplate = template }.SaveToSiteFile(file);

            // LoadFromFile into the editor's (ProgrammingDataEditor's) template, descriptor and ports.
            var site = new TNBLSiteData();
            site.LoadFromSiteFile(file);
            var editorDescriptor = new InstrumentDescriptor(new NBLCustomSlaveID());
            editorDescriptor.SetSource(site.InstrumentDescriptor);
            var editorTemplate = new TProgramTemplate();
            editorTemplate.SetXMLString(site.ProgramTemplate.GetXMLString());
            var editorPort = new SensorPortManager(3);
            editorPort.LoadSettings(3, editorDescriptor.GetSensorType(3), editorTemplate, false);

            Assert.Equal("JOB9PRG", editorTemplate.SiteID);
            Assert.Equal(TNBLSensorTypes.eSensorTypeID.AV9000, editorPort.SensorType);
            Assert.Equal(PrimaryDeviceType.WeirVNotch, editorPort.FlowSettings.PrimaryDeviceId);
            Assert.Equal(45f, editorPort.FlowSettings.PrimaryDeviceArgumentValue1);
        }

        /// <summary>A FloLogger level-area table to 6.3 m: 64 rows, area in m² rising by 0.01 a row, multiplier 1.</summary>
        private static string TableFile(string name, string badRow = null)
        {
            var rows = Enumerable.Range(1, 64).Select(i => string.Format("{0:0.00},1.0", i * 0.01)).ToArray();
            if (badRow != null)
                rows[10] = badRow;
            var file = Path.Combine(Program.Home, name);
            Directory.CreateDirectory(Program.Home);
            File.WriteAllLines(file, new[] { "CSTABLE", "Version:1", "Type:1", "Name:test", "Units:m", "MaxHeight:6.3", "", "@@", "[" }.Concat(rows).Concat(new[] { "]" }));
            return file;
        }

        [Fact]
        public void LevelAreaTableFromATblFileIsWrittenToTheLogger()
        {
            var instrument = FL900Fixture.Connect();
            var template = instrument.ReadProgramTemplate();
            var port = new SensorPortManager(3);
            port.LoadSettings(3, TNBLSensorTypes.eSensorTypeID.AV9000, template, false);
            port.FlowSettings.PrimaryDeviceId = PrimaryDeviceType.AVLevelArea;

            // AvLevelAreaViewModel.OnLoadTable: the maximum from the file, then each row's area (m² to ft²) and
            // multiplier at its level, which its rows' handler puts into FlowSettings.TableData.
            var table = new FloLoggerOddShapeTable();
            Assert.True(table.LoadFromFile(TableFile("level-area.tbl")));
            port.FlowSettings.MaxLevel = (float)table.MaxHeight;
            var rows = port.FlowSettings.TableRowCount;
            for (var row = 0; row < rows; row++)
            {
                double area, multiplier;
                table.GetInterpolatedData(row * table.MaxHeight / (rows - 1), out area, out multiplier);
                port.FlowSettings.TableData[row].Column1Value = (float)DataConverter.Convert(area, MeasurementUnitType.SquareMeters, MeasurementUnitType.SquareFeet);
                port.FlowSettings.TableData[row].Column2Value = (float)multiplier;
            }
            port.ValueTypeDataToSource();
            instrument.WriteProgramSettings(template, null, string.Empty);

            var written = instrument.ReadProgramTemplate().FlowSettings[2];
            Assert.Equal((byte)PrimaryDeviceType.AVLevelArea, written.PrimaryDeviceID);
            Assert.Equal(6.3f, written.MaxLevel);
            // The top row stands at 6.3 m, the table's last row: 0.64 m².
            Assert.Equal(0.64 * 10.7639, written.GetTableValue(0, rows - 1), 2);
            Assert.Equal(1f, written.GetTableValue(1, rows - 1));
        }

        [Fact]
        public void ATableFileThatIsMissingOrHasABadRowIsRefused()
        {
            var table = new FloLoggerOddShapeTable();
            Assert.False(table.LoadFromFile(Path.Combine(Program.Home, "none.tbl")));
            Assert.False(table.LoadFromFile(TableFile("bad-row.tbl", "0.11")));
            double area, multiplier;
            Assert.False(table.GetInterpolatedData(1.0, out area, out multiplier));
            Assert.Equal(0, area);
            Assert.Equal(1, multiplier);
        }
    }
}
