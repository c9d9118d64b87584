using System.IO;
using System.Linq;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// Program files, the offline editor's ports and the primary devices run in ProgrammingData
    /// (SaveToFile/LoadFromFile) and AvLevelAreaViewModel.OnLoadTable, which cannot run under Mono: ProgrammingData's
    /// constructor and PrimaryDeviceViewModelBase's call PropertyChangedEventManager.AddListener (NotImplementedException
    /// in Mono's WindowsBase), and OnLoadTable opens its file dialog over Application.Current.MainWindow. Below them:
    /// the level-area table file that OnLoadTable reads.
    /// </summary>
    public class ProgramFileTests
    {
        /// <summary>A FloLogger level-area table to 6.3 m: 64 rows, area in m² rising by 0.01 a row, multiplier 1.</summary>
        private static string TableFile(string name, string row10 = null)
        {
            var rows = Enumerable.Range(1, 64).Select(i => string.Format("{0:0.00},1.0", i * 0.01)).ToArray();
            if (row10 != null)
                rows[10] = row10;
            var file = Path.Combine(Program.Home, name);
            Directory.CreateDirectory(Program.Home);
            File.WriteAllLines(file, new[] { "CSTABLE", "Version:1", "Type:1", "Name:test", "Units:m", "MaxHeight:6.3", "", "@@", "[" }.Concat(rows).Concat(new[] { "]" }));
            return file;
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

        [Fact]
        public void ALevelBetweenTwoRowsTakesTheBlendOfThoseTwoRows()
        {
            // Row 10 (level 1.0) holds area 0.115 and multiplier 0.5; row 9 (level 0.9) area 0.10 and multiplier 1.
            var table = new FloLoggerOddShapeTable();
            Assert.True(table.LoadFromFile(TableFile("blend.tbl", "0.115,0.5")));
            double area, multiplier;
            Assert.True(table.GetInterpolatedData(0.95, out area, out multiplier));
            Assert.Equal(0.1075, area, 6);
            Assert.Equal(0.75, multiplier, 6);
        }
    }
}
