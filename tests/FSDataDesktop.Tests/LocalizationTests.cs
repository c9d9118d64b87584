/*
 * Checks that LocalizationManager turns the stored language, decimal symbol and time format into
 * the culture that CultureManager.UICulture reports, and that unusable stored values fall back to
 * defaults. The first test saves the thread culture and UI culture before it writes any setting
 * and puts both back in finally, because the cultures it sets stay in place for later tests. The
 * second test only builds a manager and checks the user-visible labels it and the unit and
 * time-range types provide.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector;
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Units;
using Infralution.Localization.Wpf;
using Microsoft.Practices.Prism.Logging;
using Xunit;

namespace FSDataDesktop.Tests
{
    /// <summary>Job: language, decimal symbol and time format from the settings file applied to the program's culture.</summary>
    public class LocalizationTests
    {
        [Fact]
        public void StoredDecimalSymbolAndTimeFormatBecomeTheCultureAndBadValuesFallBack()
        {
            // Both cultures are read before any setting is written, so the finally block can
            // restore them whichever assertion fails.
            var culture = Thread.CurrentThread.CurrentCulture;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            var settings = new ApplicationSettings(Program.Get<ILoggerFacade>());
            try
            {
                settings["LocalizationLanguage"] = "en";
                settings["LocalizationDecimalSymbol"] = ",";
                settings["LocalizationTimeFormat"] = TimeFormatEnum.Yyyymmdd24H.ToString();
                // The manager is built after the three keys are written, so its constructor reads
                // "en", "," and the year-first 24-hour format.
                var localization = new LocalizationManager(Program.Get<ILoggerFacade>(), settings);
                localization.SetCulture();
                // Invariant formatting stays "2.5" whatever culture is applied, so only
                // CultureManager.UICulture should show the comma.
                Assert.Equal("2.5", 2.5.ToString(CultureInfo.InvariantCulture));
                Assert.Equal("2,5", 2.5.ToString(CultureManager.UICulture));
                // Once ',' is the decimal symbol, the applied culture is expected to use ';' to
                // separate list items.
                Assert.Equal(";", CultureManager.UICulture.TextInfo.ListSeparator);
                // Under Yyyymmdd24H the "g" pattern puts the year first and keeps the 24-hour
                // clock, so 17:30 does not print as 5:30 PM.
                Assert.Equal("2020/03/01 17:30", new DateTime(2020, 3, 1, 17, 30, 0).ToString("g", CultureManager.UICulture));
                // Right after construction and SetCulture, the manager's selections match the
                // stored values.
                Assert.False(localization.HaveSettingsChanged());
                // The settings dialog changes only the symbol: the same language's culture is applied again.
                localization.SelectedDecimalSymbol = ".";
                localization.SetCulture();
                Assert.Equal("2.5", 2.5.ToString(CultureManager.UICulture));

                // Neither 'x' nor "Sometime" is an allowed choice, and the fallback shows up on a
                // manager built after these writes.
                settings["LocalizationDecimalSymbol"] = "x";
                settings["LocalizationTimeFormat"] = "Sometime";
                var fallBack = new LocalizationManager(Program.Get<ILoggerFacade>(), settings);
                Assert.Equal(".", fallBack.SelectedDecimalSymbol);
                Assert.Equal(TimeFormat.AllTimeFormats[0], fallBack.SelectedTimeFormat);
                // The corrected symbol is written back into the settings, not only held by the
                // manager.
                Assert.Equal(".", settings["LocalizationDecimalSymbol"]);
            }
            finally
            {
                // The UI culture is restored through CultureManager.UICulture, the same property
                // the assertions read.
                Thread.CurrentThread.CurrentCulture = culture;
                CultureManager.UICulture = uiCulture;
            }
        }

        [Fact]
        public void TheSettingsAndRangeChoicesReadTheirTextFromTheResources()
        {
            var localization = new LocalizationManager(Program.Get<ILoggerFacade>(), new ApplicationSettings(Program.Get<ILoggerFacade>()));
            // This joins labels from three sources: time-format descriptions, the full names of
            // the length units, and the time-range labels.
            var texts = localization.SupportedTimeFormats.Select(f => f.Description)
                .Concat(UnitGroup.UnitGroupByType[UnitGroupType.Length].Units.Select(u => u.FullName))
                .Concat(TimeRangeEnumExtensionMethods.GetAllTimeRanges().Select(r => r.Label())).ToList();
            // A null or empty label fails here, with string.IsNullOrEmpty used as the predicate.
            Assert.DoesNotContain(texts, string.IsNullOrEmpty);
            // The count equals the distinct count only if no two labels are the same across all
            // three sources together.
            Assert.Equal(texts.Count, texts.Distinct().Count());
        }
    }
}
