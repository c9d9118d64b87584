using System;
using System.Globalization;
using System.IO;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.DataFiles;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace FSDataDesktop.Tests.Data
{
    /// <summary>
    /// Job: open a data file. FileOpenCommand.Execute takes the chosen file's extension as the loader's contract and
    /// hands the loader the MemoryDal repository; the loader publishes the change, which selects the site. Execute
    /// itself cannot run under Mono (it names Application.Current.MainWindow, Mouse.OverrideCursor and the dialog
    /// service's Window/MessageBoxImage signatures), so the test takes its lookup and call below it.
    /// </summary>
    public class OpenDataFileTests
    {
        private static IDataFileLoader LoaderFor(string fileName)
        {
            // The modules joined as the Bootstrapper's Modules catalog joins them (through their fixtures, once).
            FL1500.FL1500Fixture.Ui(() => { });
            Assert.NotNull(FL900.FL900Fixture.Instrument);
            // As FileOpenCommand.Execute: the extension, lower case, without its period.
            var extension = Path.GetExtension(fileName).Substring(1).ToLower(CultureInfo.GetCultureInfo("en-US"));
            return ServiceLocator.Current.GetInstance<IDataFileLoader>(extension);
        }

        [Fact]
        public void EachSiteFileExtensionHasItsDriversLoaderAndOtherFilesNone()
        {
            Assert.IsAssignableFrom<FS950DataFileLoader>(LoaderFor("North.FL1"));
            Assert.IsAssignableFrom<FS950DataFileLoader>(LoaderFor("North.sdf"));
            Assert.IsAssignableFrom<FL900DataFileLoader>(LoaderFor("North.fl9"));
            // FileOpenCommand shows its general "file open failed" message for this.
            Assert.Throws<ActivationException>(() => LoaderFor("North.csv"));
        }

        [Fact]
        public void AMissingFileFailsWithTheDriversMessageAndLeavesNoSiteSelected()
        {
            var repository = Program.Get<IRepositoryManager>();
            if (!repository.IsConnected)
                repository.Connect("MemoryRepository");
            var selections = Program.Get<ICurrentSelectionsManager>();
            foreach (var name in new[] { "missing.fl1", "missing.fl9" })
            {
                var loader = LoaderFor(name);
                selections.Site = repository.Sites.AddEntity(new Site { SiteId = "North" });

                // An AppException: FileOpenCommand shows its message as it is.
                var error = Assert.ThrowsAny<AppException>(() => loader.LoadFile(Path.Combine(Program.Home, name), repository, true, Program.Get<ILoggerFacade>()));
                Assert.IsType<FileNotFoundException>(error.InnerException);
                Assert.Empty(repository.Sites.GetAll());
                Assert.Null(selections.Site);
            }
        }
    }
}
