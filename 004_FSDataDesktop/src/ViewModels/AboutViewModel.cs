namespace FSDataDesktop.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;

    using Garlavia.Melmedor.Infrastructure;
    using Garlavia.Melmedor.Infrastructure.Commands;
    using Garlavia.Melmedor.Infrastructure.Enums;
    using Garlavia.Melmedor.Infrastructure.Exceptions;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Garlavia.Melmedor.Infrastructure.ViewModels;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;

    /// <summary>
    /// Represents a view-model for an About container view.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AboutViewModel : ActiveViewModelBase
    {
        /// <summary>
        /// The logger facade that provides logging services, imported by MEF.
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Service that can show Open/Save common dialog boxes.
        /// </summary>
        private readonly ICommonDialogService _commonDialog;

        /// <summary>
        /// Held as an enum but exposed as an int through ApplicationLoggingLevel for binding.
        /// </summary>
        private ApplicationLoggingLevelType _applicationLoggingLevel;

        /// <summary>
        /// The command invoked when the user presses the ExportButton.
        /// </summary>
        private ICommand _exportCommand;

        /// <summary>
        ///  The command invoked when the user presses the OpenLogDirectory button.
        /// </summary>
        private ICommand _openLogDirectoryEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="AboutViewModel" /> class.
        /// </summary>
        /// <param name="logger">The <see cref="ILoggerFacade" /> that is imported by MEF.</param>
        /// <param name="commonDialog">The <see cref="ICommonDialogService" /> for opening files and saving all changes to the data file/persistence repository.</param>
        [ImportingConstructor]
        public AboutViewModel(ILoggerFacade logger, ICommonDialogService commonDialog)
        {
            _commonDialog = commonDialog;

            _logger = logger;

            // Both calls run in the constructor, so the About view-model can only be composed
            // after the main window exists; GetProductInformation reads
            // Application.Current.MainWindow.
            GetProductInformation();
            // GetLoggingCategory writes the backing field directly, so the logger's stored
            // category is not written back at start-up.
            GetLoggingCategory();
        }

        /// <summary>
        /// Gets product information from the assembly metadata.
        /// </summary>
        public string ProductTitle { get; private set; }

        /// <summary>
        /// Gets the product version from the assembly metadata in 4 digit format.
        /// </summary>
        public string ProductVersion { get; private set; }

        /// <summary>
        /// Gets the product copyright information.
        /// </summary>
        public string ProductCopyrightNotice { get; private set; }

        /// <summary>
        /// Gets the AssemblyList.  This lists the assemblies used and currently loaded.
        /// </summary>
        public List<AssemblyListInfo> AssemblyList { get; private set; }

        /// <summary>
        /// Gets the ID of the view for this viewModel.
        /// </summary>
        public override string ViewId
        {
            get { return "MainView_About"; }
        }

        /// <summary>
        /// Gets the name of the view for this viewmodel.
        /// </summary>
        public override string ViewName
        {
            get
            {
                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_Views_ShellView_AboutMainViewTitle;
            }
        }

        /// <summary>
        /// Gets a value indicating application logging level?
        /// </summary>
        /// <value>&lt; 1: Full logging; &gt;= 1 Outage requests logging only.</value>
        public int ApplicationLoggingLevel
        {
            get
            {
                return (int)this._applicationLoggingLevel;
            }

            set
            {
                // The int is cast to the enum without a range check, so any value not named
                // FullLogging falls to the default branch of SaveLoggingCategory.
                this._applicationLoggingLevel = (ApplicationLoggingLevelType)value;
                this.OnPropertyChanged("ApplicationLoggingLevel");
                // Every assignment persists the category at once, even when the value has not
                // changed.
                this.SaveLoggingCategory();
            }
        }

        /// <summary>
        /// Gets the current logging category.
        /// </summary>
        private void GetLoggingCategory()
        {
            try
            {
                // The injected logger must also implement IApplicationLogger; otherwise the cast
                // throws and the catch below picks OutageLogOnly.
                var category = ((IApplicationLogger)_logger).GetLoggingCategory();

                // Only Category.Exception maps to FullLogging; every other category reads as
                // OutageLogOnly, matching the reverse mapping in SaveLoggingCategory.
                if (category == Category.Exception)
                {
                    _applicationLoggingLevel = ApplicationLoggingLevelType.FullLogging;
                }
                else
                {
                    _applicationLoggingLevel = ApplicationLoggingLevelType.OutageLogOnly;
                }
            }
            catch (Exception ex)
            {
                this._applicationLoggingLevel = this._applicationLoggingLevel = ApplicationLoggingLevelType.OutageLogOnly;
                this._logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
        }

        /// <summary>
        /// Saves the current logging category.
        /// </summary>
        private void SaveLoggingCategory()
        {
            // This is the inverse of GetLoggingCategory: FullLogging stores Exception and every
            // other level stores Debug, so a save followed by a read returns the same level.
            switch (this._applicationLoggingLevel)
            {
                case ApplicationLoggingLevelType.FullLogging:
                    ((IApplicationLogger)this._logger).SetLoggingCategory(Category.Exception);
                    break;
                default:
                    ((IApplicationLogger)this._logger).SetLoggingCategory(Category.Debug);
                    break;
            }
        }

        /// <summary>
        /// Gets the information about the current product.
        /// </summary>
        private void GetProductInformation()
        {
            Type windowType = Application.Current.MainWindow.GetType();

            Assembly assembly = windowType.Assembly;

            var titleAtt = (AssemblyTitleAttribute)assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0];

            var version = assembly.GetName().Version;

            var copyrightAtt = (AssemblyCopyrightAttribute)assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0];

            this.ProductTitle = titleAtt.Title;
            // MinorRevision is the low 16 bits of Revision, so for version 2.1.300.65537 this
            // shows 2.1.300.1.
            this.ProductVersion = string.Format(
                        "{0}.{1}.{2}.{3}",
                        version.Major,
                        version.Minor,
                        version.Build,
                        version.MinorRevision);
            this.ProductCopyrightNotice = copyrightAtt.Copyright;
        }

        /// <summary>
        /// Method that is called when is Active property changed.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnIsActiveChanged(EventArgs e)
        {
            try
            {
                this._logger.Log((IsActive ? "AboutViewModel activated" : "AboutViewModel deactivated"), Category.Debug, Priority.None);

                if (IsActive)
                {
                    // The list is rebuilt on every activation, so assemblies loaded since the last
                    // visit appear.
                    this.UpdateAssemblyList();
                    var exportCommand = this._exportCommand as DelegateCommand;
                    if (exportCommand != null)
                    {
                        exportCommand.RaiseCanExecuteChanged();
                    }
                }
            }
            catch (ArgumentNullException ex)
            {
                this._logger.Log(ex.ToString(), Category.Exception, Priority.High);
            }
            finally
            {
                // Called with no name so bindings refresh all properties, including the rebuilt
                // AssemblyList.
                this.OnPropertyChanged();
            }
        }

        private void UpdateAssemblyList()
        {
            var path = new FileInfo(System.Reflection.Assembly.GetEntryAssembly().Location);

            // Only non-dynamic assemblies whose Location contains the entry assembly's directory
            // are kept; dynamic ones are skipped first because they have no file location. The
            // containment check also keeps assemblies in subfolders of that directory.
            this.AssemblyList = 
                AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => (!assembly.IsDynamic) && assembly.Location.Contains(path.DirectoryName))
                .OrderBy(assembly => assembly.ManifestModule.ToString()).Select(assembly => new AssemblyListInfo()
                {
                    ManifestModule = assembly.ManifestModule.ToString(),
                    Version = assembly.GetName().Version.ToString(),
                    Location = assembly.Location
                }).ToList();
        }

        private void DoExport()
        {
            string title = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_ViewModels_AboutViewModel_SaveDlgTitle;
            // The dialog starts with this name and replaces it with the one chosen.
            string outputFile = "SystemFileData.tsv";
            string filter = String.Format(CultureInfo.CurrentUICulture, "{0}|*.tsv",
                Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_ViewModels_AboutViewModel_TsvFileDescription);

            // The 1 selects the first filter entry; cancelling the dialog aborts the export with
            // nothing written.
            if (!this._commonDialog.ShowSaveFileDialog(Application.Current.MainWindow, title, filter, 1, ".tsv", ref outputFile))
            {
                return;
            }

            string head = "File\tVersion\tLocation";
            bool first = true;

            try
            {
                // The header is followed by a newline, and each later row is preceded by one, so
                // the file has no trailing newline.
                StringBuilder sb = new StringBuilder(head);
                sb.AppendLine();
                foreach (var x in this.AssemblyList)
                {
                    if (first == false)
                    {
                        sb.AppendLine();
                    }

                    first = false;
                    sb.AppendFormat("{0}\t{1}\t{2}",
                        x.ManifestModule,
                        x.Version,
                        Path.GetDirectoryName(x.Location));
                }

                // false overwrites any existing file; UTF8 here writes a byte-order mark.
                using (StreamWriter outfile = new StreamWriter(outputFile, false, Encoding.UTF8))
                {
                    outfile.Write(sb.ToString());
                }
            }
            catch (Exception ex)
            {
                this._logger.Log(ex.ToString(), Category.Exception, Priority.High);

                string errorMessage = Garlavia.Melmedor.Infrastructure.Properties.Resources.FSDataDesktop_ViewModels_AboutViewModel_ExportError;
                this._commonDialog.ShowMessageBox(Application.Current.MainWindow, errorMessage, title, MessageBoxImage.Error);
                // The error is logged and shown, then rethrown to the command's caller.
                throw;
            }
        }

        /// <summary>
        /// Gets the command invoked when the ExportCommand button is pressed.
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                return _exportCommand ?? (_exportCommand = new DelegateCommand(ExecuteExport, CanExecuteExport));
            }
        }

        private void ExecuteExport()
        {
            this.DoExport();
        }

        private bool CanExecuteExport()
        {
            // AssemblyList stays null until the first activation, so the command is disabled if
            // queried earlier.
            return (AssemblyList != null && AssemblyList.Count > 0);
        }

        public class AssemblyListInfo
        {
            public string ManifestModule { get; set; }
            public string Version { get; set; }
            public string Location { get; set; }
        }

        /// <summary>
        /// Gets view command is ready to be accessed.
        /// </summary>
        public ICommand OpenLogDirectoryCommand
        {
            get
            {
                return _openLogDirectoryEnabled ?? (_openLogDirectoryEnabled = new DelegateCommand(this.OnOpenLog));
            }
        }

        /// <summary>
        /// Method that is called when user presses OpenLogFolder.
        /// </summary>
        private void OnOpenLog()
        {
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = DefaultSettings.GetDefaultApplicationLogFolder();
                processStartInfo.UseShellExecute = true;
                // With UseShellExecute, the folder opens in the shell's default handler.
                processStartInfo.Verb = "open"; // hints to shell that user wants to open the file/folder
                Process.Start(processStartInfo);
            }
            catch (Exception ex)
            {
                this._logger.Log(ex.ToString(), Category.Exception, Priority.High);

                // construct message for user
                var title =
                    Garlavia.Melmedor.Infrastructure.Properties.Resources.
                    FSDataDesktop_ViewModels_AboutViewModel_OpenLogFolderError_Title;
                string text;
                // AppException messages are shown as they stand; any other exception gets a
                // generic localized message.
                if (ex is AppException)
                {
                    text = ex.Message;
                }
                else
                {
                    text =
                        Garlavia.Melmedor.Infrastructure.Properties.Resources.
                        FSDataDesktop_ViewModels_AboutViewModel_OpenLogFolderError_Message;
                }

                // show message for user
                this._commonDialog.ShowMessageBox(this.GetTopWindow(), text, title, MessageBoxImage.Error);
            }
        }
    }
}
