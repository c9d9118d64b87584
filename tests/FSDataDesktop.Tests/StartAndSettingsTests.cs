/*
 * Checks start-up composition and the application settings file. The first test matches the
 * contracts that parts import exactly once, plus the service-locator keys, against the exports
 * declared in the program's assemblies and driver modules. The settings tests delete, break or
 * rewrite the one settings file under Program.Home and then build a new ApplicationSettings to see
 * what a next start reads. The assembly's disabled test parallelization keeps two tests from
 * touching that file at once. The last test checks that the logging level filters entries and is
 * kept for a new logger.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.MemoryDal;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Xunit;

namespace FSDataDesktop.Tests
{
    /// <summary>Jobs: start (composition, first run) and the application settings saved, read back and applied.</summary>
    public class StartAndSettingsTests
    {
        /// <summary>The keys the program asks the service locator for (the shell's menu, the editors, the loaders, the drivers).</summary>
        private static readonly string[] Keys =
        {
            "MainView_Instrument", "MainView_Data", "MainView_Reports", "MainView_LogViewer", "MainView_ProgramEditor", "MainView_InstrumentTools",
            "MainView_SoftwareUpdates", "MainView_UserManuals", "MainView_ImportExport", "MainView_ModemCaptureViewer", "MainView_ContactUs",
            "MainView_About", "FS950ProgrammingDataEditor", "FL900ProgrammingDataEditor", "FS950ProgrammingDataInstallation",
            "FL900ProgrammingDataInstallation", "FL900", "fl1", "fl9", "sdf", "Garlavia FL1500", "Garlavia FL900"
        };

        [Fact]
        public void StartFindsOneExportForEveryImportAndKeyOfTheProgram()
        {
            // The Bootstrapper's catalogs and the driver modules of its Modules folder. Exports are read from the attributes,
            // as parts that need PresentationFramework cannot be composed under Mono; the logger, event aggregator and
            // region manager are composed by the Bootstrapper itself.
            var exports = Program.DeclaredExports
                .Concat(new[] { typeof(ILoggerFacade), typeof(IEventAggregator), typeof(IRegionManager) }.Select(AttributedModelServices.GetContractName)).ToList();
            // The import side holds every contract-based import with ExactlyOne cardinality from
            // the same catalogs, leaving out System.* contracts.
            var wanted = new AggregateCatalog(Program.Assemblies.Concat(Program.Modules).Select(Assembly.Load).Select(Program.Catalog)).Parts
                .SelectMany(part => part.ImportDefinitions.OfType<ContractBasedImportDefinition>())
                .Where(import => import.Cardinality == ImportCardinality.ExactlyOne && !import.ContractName.StartsWith("System."))
                .Select(import => import.ContractName).Concat(Keys);
            // Counting catches both a missing export (count 0) and two parts exporting one
            // contract (count 2). MEF rejects either case for a single-valued import.
            Assert.Empty(wanted.Where(contract => exports.Count(e => e == contract) != 1));

            // The current-selections manager must hold the in-memory repository from the catalogs.
            Assert.IsType<MemoryRepositoryManager>(((CurrentSelectionsManager)Program.Get<ICurrentSelectionsManager>()).RepositoryManager);
            // Two lookups give the same instance, so every part shares one current-selections
            // manager.
            Assert.Same(Program.Get<ICurrentSelectionsManager>(), Program.Get<ICurrentSelectionsManager>());
        }

        [Fact]
        public void TheFirstRunWritesTheDefaultSettings()
        {
            var logger = Program.Get<ILoggerFacade>();
            var file = DefaultSettings.GetDefaultApplicationSettingsFile();
            // This assertion stops the test before the delete unless the file lies under the
            // temporary Home that Program put into HOME and XDG_DATA_HOME.
            Assert.StartsWith(Program.Home, file);
            File.Delete(file);
            // With the file gone, the constructor yields first-run defaults and writes a new file.
            var firstRun = new ApplicationSettings(logger);
            Assert.Equal("1", firstRun["ApplicationFirstRun"]);
            Assert.Equal("0", firstRun["ApplicationSettingStartupSection"]);
            Assert.True(File.Exists(file));
        }

        [Fact]
        public void SavedSettingsAndUnitsAreReadBackAtTheNextStart()
        {
            var settings = Program.Get<IApplicationSettings>();
            var units = new UnitSettings(settings);
            settings["ApplicationFirstRun"] = "0";
            settings["ApplicationSettingStartupSection"] = "3";
            units.BeginEdit();
            units.PreferredDisplayUnitsForFlow = Unit.UnitsByType[MeasurementUnitType.LitersPerSecond];
            // The flow unit is committed to the settings object here without a save of its own,
            // and the length edit below is cancelled. So SaveSettings writes the two plain keys
            // and the flow unit, but not Meter.
            units.EndUpdateWithoutUpdatingFile();
            units.BeginEdit();
            units.PreferredDisplayUnitsForLength = Unit.UnitsByType[MeasurementUnitType.Meter];
            units.CancelEdit();
            settings.SaveSettings();

            // A new ApplicationSettings reads the file back, as the next start would.
            var next = new ApplicationSettings(Program.Get<ILoggerFacade>());
            var nextUnits = new UnitSettings(next);
            Assert.Equal("0", next["ApplicationFirstRun"]);
            Assert.Equal("3", next["ApplicationSettingStartupSection"]);
            Assert.Equal(MeasurementUnitType.LitersPerSecond, nextUnits.PreferredDisplayUnitsForFlow.MeasurementUnitType);
            // The length unit read back equals the one in place before the cancelled edit, and it
            // is not the cancelled Meter.
            Assert.Equal(units.PreferredDisplayUnitsForLength, nextUnits.PreferredDisplayUnitsForLength);
            Assert.NotEqual(MeasurementUnitType.Meter, nextUnits.PreferredDisplayUnitsForLength.MeasurementUnitType);
        }

        [Fact]
        public void AnUnreadableSettingsFileIsReplacedByTheDefaults()
        {
            var logger = Program.Get<ILoggerFacade>();
            var file = DefaultSettings.GetDefaultApplicationSettingsFile();
            Assert.StartsWith(Program.Home, file);
            // This truncated XML is expected to give the same defaults as a missing file, both now
            // and for the next ApplicationSettings built.
            File.WriteAllText(file, "<dictionary><item><key>");
            var settings = new ApplicationSettings(logger);
            Assert.Equal("1", settings["ApplicationFirstRun"]);
            Assert.Equal("0", settings["ApplicationSettingStartupSection"]);
            Assert.Equal("1", new ApplicationSettings(logger)["ApplicationFirstRun"]);
        }

        [Fact]
        public void TheLoggingLevelFiltersTheLogAndHoldsAcrossRuns()
        {
            // A folder of its own under Home keeps this log apart from the program's log.
            var folder = Path.Combine(Program.Home, "levels");
            var logger = new Log4NetLogger(folder, "levels.log");
            // At the Exception level a Debug entry is dropped and an Exception entry is kept.
            // Lowering the level to Debug afterwards lets Debug entries through.
            logger.SetLoggingCategory(Category.Exception);
            logger.Log("hidden detail", Category.Debug, Priority.None);
            logger.Log("shown failure", Category.Exception, Priority.High);
            logger.SetLoggingCategory(Category.Debug);
            logger.Log("shown detail", Category.Debug, Priority.None);

            var text = File.ReadAllText(Path.Combine(folder, "levels.log"));
            Assert.DoesNotContain("hidden detail", text);
            Assert.Contains("shown failure", text);
            Assert.Contains("shown detail", text);
            // A new logger on the same folder and file reports Debug, so the last level set is
            // stored and read back rather than reset.
            Assert.Equal(Category.Debug, new Log4NetLogger(folder, "levels.log").GetLoggingCategory());
        }
    }
}
