using System;
using System.Linq;
using Garlavia.Melmedor.FL900.DownloadData;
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
    }
}
