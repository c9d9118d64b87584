using System;
using Garlavia.Melmedor.FS950.Converters;
using Modbus.Garlavia.FS950.Enumerations;
using Xunit;

namespace FSDataDesktop.Tests.FL1500
{
    /// <summary>
    /// The logger's zone is converted: by its Windows id to show its clock and readings, and by number into
    /// the data model's zone of the site a download opens. A new program's zone is Mountain time.
    /// </summary>
    public class TimeZoneTests
    {
        [Fact]
        public void EveryLoggerZoneHasAWindowsIdAndTheSameZoneInTheDataModel()
        {
            foreach (TimeZoneType zone in Enum.GetValues(typeof(TimeZoneType)))
            {
                Assert.NotEqual(string.Empty, Garlavia.Melmedor.FS950.TimeZone.GetTimeZoneStandardTime((int)zone));
            }

            Assert.Equal(Garlavia.Melmedor.DataModel.TimeZoneType.MountainTime, TimeZoneConverter.GetTimeZoneType(TimeZoneType.Mountain));
            Assert.Equal(Garlavia.Melmedor.DataModel.TimeZoneType.DublinEdinburghLisbonLondon, TimeZoneConverter.GetTimeZoneType(TimeZoneType.GMT));
            Assert.Equal(Garlavia.Melmedor.DataModel.TimeZoneType.FijiKamchatkaMarshallIsland, TimeZoneConverter.GetTimeZoneType(TimeZoneType.Fiji));
        }

        [Fact]
        public void TheWindowsIdChosenForTheLoggerGivesBackAZoneWithThatId()
        {
            // The program dialog sets the logger's zone from the PC's Windows id (GetTimeZoneID).
            foreach (TimeZoneType zone in Enum.GetValues(typeof(TimeZoneType)))
            {
                string id = Garlavia.Melmedor.FS950.TimeZone.GetTimeZoneStandardTime((int)zone);
                Assert.Equal(id, Garlavia.Melmedor.FS950.TimeZone.GetTimeZoneStandardTime((int)Garlavia.Melmedor.FS950.TimeZone.GetTimeZoneID(id)));
            }
        }
    }
}
