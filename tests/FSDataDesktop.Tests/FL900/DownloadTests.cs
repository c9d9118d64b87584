using System;
using System.Linq;
using Garlavia.Melmedor.FL900.DownloadData;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>Job 4: download through the download handler into a .fl9 site file that holds the logged readings.</summary>
    public class DownloadTests
    {
        [Fact]
        public void DownloadsTheLoggedReadingsIntoAnFl9SiteFile()
        {
            var instrument = FL900Fixture.Connect();
            var start = new DateTime(2033, 1, 1);
            FL900Fixture.LogTenMinutes(instrument, "JOB4SITE", start);

            var site = FL900Fixture.Download(instrument, DownloadType.DownloadAll);

            Assert.Equal("JOB4SITE", site.SiteID);
            var channel = site.DataLog.GetChannel(0);
            Assert.Equal(Enumerable.Range(1, 10).Select(m => start.AddMinutes(m)), Enumerable.Range(0, channel.DataCount).Select(i => channel.GetData(i).Time));
        }

        [Fact]
        public void DownloadsSinceLastOnlyTheEventsLoggedAfterTheLastDownload()
        {
            var instrument = FL900Fixture.Connect();
            var start = new DateTime(2033, 2, 1);
            FL900Fixture.LogTenMinutes(instrument, "JOB4LAST", start);
            var all = FL900Fixture.Download(instrument, DownloadType.DownloadAll);
            // The CRC the download dialog saves after a download.
            ServiceLocator.Current.GetInstance<ILastDownloadCrcs>().SetCrc(all.InstrumentDescriptor.SerialNumber, LastCrcLogType.EventLog, all.EventLog.GetLastGoodCRC());

            instrument.WriteProgramSettings(instrument.ReadProgramTemplate(), start.AddMinutes(20), string.Empty);
            var since = FL900Fixture.Download(instrument, DownloadType.DownloadSinceLast);

            Assert.Equal(new[] { "Clock set", "Program changed" }, since.EventLog.Records.Select(r => r.RecTypeStr));
            Assert.Equal(20, since.DataLog.GetChannel(0).DataCount);
        }
    }
}
