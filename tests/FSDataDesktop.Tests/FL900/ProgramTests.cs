using System;
using Xunit;

namespace FSDataDesktop.Tests.FL900
{
    /// <summary>
    /// Job 2: read the program template, change a setting and the server verification code, write them with the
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
    }
}
