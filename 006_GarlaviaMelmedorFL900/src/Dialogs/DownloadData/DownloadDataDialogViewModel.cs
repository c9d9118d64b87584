/*
 * Drives the FL900 download dialog. Most of its state lives in the application settings store, and
 * the dialog properties read and write that store directly. The Download command hands the
 * instrument connection to a DownloadDataHandler, whose events update the status text, the
 * progress value and the IsDownloading flag, which enables or disables both commands. When a
 * download succeeds, the raw bytes become an .fl9 site file, the last CRC of each log is recorded
 * per serial number, and a delimited text export may be written. The dialog then closes and may
 * open the file. A weak PropertyChanged listener on the connection manager also closes the dialog
 * when the instrument disconnects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.SiteFile;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.DownloadData;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;
using Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection;
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Garlavia.Melmedor.Infrastructure.ViewModels;

using wpf = Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.FL900.Dialogs.DownloadData
{
	using Properties = Garlavia.Melmedor.Infrastructure.Properties;

	/// <summary>
	/// Connection-manager notifications arrive through ReceiveWeakEvent because the listener is
	/// registered with PropertyChangedEventManager; Dispose removes it.
	/// </summary>
	public class DownloadDataDialogViewModel : ViewModelBase
	{
		#region Fields

		private readonly ILoggerFacade _logger;
		private readonly ICommonDialogService _commonDialog;
		private readonly IApplicationSettings _applicationSettings;
		private readonly IInstrumentConnectionManager _instrumentConnectionManager;
		/// <summary>
		/// Created and wired in the constructor; its events are how download progress and results
		/// reach this view model.
		/// </summary>
		private readonly IDownloadDataHandler _downloadHandler;
		/// <summary>
		/// Passed to the handler on each Start and updated by SaveDownloadedData with the last CRC
		/// of each log, keyed by instrument serial number.
		/// </summary>
		private readonly ILastDownloadCrcs _lastDownloadCrcs;

		/// <summary>
		/// When false, OnCloseCommand never opens the downloaded file, whatever the
		/// OpenDownloadedFile setting says.
		/// </summary>
		private bool _allowFileOpen;
		/// <summary>
		/// Path of the .fl9 file from the latest successful save; cleared when a download starts or
		/// fails.
		/// </summary>
		private string _downloadedFile;
		private bool _isDownloading;
		private float _downloadPctComplete;
		private string _statusMessage;

		private ICommand _downloadCommand;
		private ICommand _closeCommand;
		private ICommand _browseDataFolderCommand;
		private ICommand _browseAutoExportFolderCommand;

		#endregion // Fields

		#region Constructor
		/// <summary>
		/// The settings service must be resolved before ValidateApplicationSettings runs, because
		/// the properties that method assigns read and write that store.
		/// </summary>
		public DownloadDataDialogViewModel(bool allowFileOpen)
		{
			this._allowFileOpen = allowFileOpen;

			// Application services.
			this._logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
			this._logger.Log("Creating DownloadDataDialogViewModel.", Category.Debug, Priority.None);

			this._commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
			this._applicationSettings = ServiceLocator.Current.GetInstance<IApplicationSettings>();

			this._instrumentConnectionManager = ServiceLocator.Current.GetInstance<IInstrumentConnectionManager>();
			// An empty property name subscribes to every change; ReceiveWeakEvent narrows these to
			// connection-state changes.
			PropertyChangedEventManager.AddListener(this._instrumentConnectionManager, this, String.Empty);

			this._lastDownloadCrcs = ServiceLocator.Current.GetInstance<ILastDownloadCrcs>();

			this.ValidateApplicationSettings();

			// Initialize download handler.
			this._downloadHandler = new DownloadDataHandler();

			// Create event handlers.
			this._downloadHandler.DownloadStarting += this.OnDownloadStarting;
			// The handlers are attached here, before any Start call, so no handler event can be
			// missed.
			this._downloadHandler.DownloadSuccess += this.OnDownloadSuccess;
			this._downloadHandler.DownloadFailed += this.OnDownloadFailed;
			this._downloadHandler.DownloadTaskStarting += this.OnDownloadTaskStarting;
			this._downloadHandler.DownloadTaskProgress += this.OnDownloadTaskProgress;
			this._downloadHandler.DownloadTaskCompleted += this.OnDownloadTaskCompleted;
		}
		#endregion // Constructor

		#region Properties

		public bool AllowFileOpen
		{
			get { return this._allowFileOpen; }
			set
			{
				this._allowFileOpen = value;
				this.OnPropertyChanged("AllowFileOpen");
			}
		}

		/// <summary>
		/// The settings store holds strings, so the flag goes out with Convert.ToString
		/// ("True"/"False") and comes back with Convert.ToBoolean.
		/// </summary>
		public bool OpenDownloadedFile
		{
			get { return Convert.ToBoolean(this._applicationSettings["OpenFileAfterDownload"]); }
			set
			{
				this._applicationSettings["OpenFileAfterDownload"] = Convert.ToString(value);
				this.OnPropertyChanged("OpenDownloadedFile");
			}
		}

		public string DownloadedFile
		{
			get { return this._downloadedFile; }
			set
			{
				this._downloadedFile = value;
				this.OnPropertyChanged("DownloadedFile");
			}
		}

		/// <summary>
		/// Stored as an integer string and cast to the DownloadType enum when a download starts.
		/// </summary>
		public int SelectedDownloadType
		{
			get { return Convert.ToInt32(this._applicationSettings["FL900DownloadType"]); }
			set
			{
				this._applicationSettings["FL900DownloadType"] = String.Format("{0}", value);
				this.OnPropertyChanged("SelectedDownloadType");
			}
		}

		/// <summary>
		/// A path that does not exist is silently ignored: nothing is stored and no change is
		/// raised. ValidateApplicationSettings therefore creates the directory before assigning it.
		/// </summary>
		public string DataFolder
		{
			get { return this._applicationSettings["DataFileFolder"]; }
			set
			{
				if (!Directory.Exists(value))
					return;

				this._applicationSettings["DataFileFolder"] = value;
				this.OnPropertyChanged("DataFolder");
			}
		}

		/// <summary>
		/// Same rule as DataFolder: a path that does not exist is dropped without notice.
		/// </summary>
		public string AutoExportFolder
		{
			get { return this._applicationSettings["ExportFolder"]; }
			set
			{
				if (!Directory.Exists(value))
					return;

				this._applicationSettings["ExportFolder"] = value;
				this.OnPropertyChanged("AutoExportFolder");
			}
		}

		public bool AutoExportEnabled
		{
			get { return Convert.ToBoolean(this._applicationSettings["AutoExportEnabled"]); }
			set
			{
				this._applicationSettings["AutoExportEnabled"] = Convert.ToString(value);
				this.OnPropertyChanged("AutoExportEnabled");
			}
		}

		/// <summary>
		/// Holds an ExportType value as an integer string: 0 for TSV, 1 for CSV.
		/// </summary>
		public int SelectedExportType
		{
			get { return Convert.ToInt32(this._applicationSettings["FL900ExportType"]); }
			set
			{
				this._applicationSettings["FL900ExportType"] = String.Format("{0}", value);
				OnPropertyChanged("SelectedExportType");
			}
		}

		/// <summary>
		/// The setter re-queries both commands, so Download and Close are disabled for the whole
		/// time a download runs.
		/// </summary>
		public bool IsDownloading
		{
			get { return this._isDownloading; }
			private set
			{
				this._isDownloading = value;
				OnPropertyChanged("IsDownloading");

				((DelegateCommand)this.DownloadCommand).RaiseCanExecuteChanged();
				((DelegateCommand)this.CloseCommand).RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Percentage from 0 to 100 for the current task only; it is reset when each task starts.
		/// </summary>
		public float DownloadPctComplete
		{
			get { return this._downloadPctComplete; }
			private set
			{
				this._downloadPctComplete = value;
				this.OnPropertyChanged("DownloadPctComplete");
			}
		}

		public string StatusMessage
		{
			get { return this._statusMessage; }
			private set
			{
				this._statusMessage = value;
				this.OnPropertyChanged("StatusMessage");
			}
		}

		/// <summary>
		/// The declaration order is what gets persisted (TSV = 0, CSV = 1), so reordering the
		/// members would change the meaning of saved settings.
		/// </summary>
		private enum ExportType
		{
			TSV, CSV
		};

		#endregion // Properties

		#region Method Overrides

		/// <summary>
		/// The weak listener is removed only on an explicit dispose that has not already run; the
		/// base implementation is called in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.Disposed)
			{
				if (disposing)
				{
					PropertyChangedEventManager.RemoveListener(this._instrumentConnectionManager, this, String.Empty);
				}
			}

			// Call base class implementation.
			base.Dispose(disposing);
		}

		#endregion // Method Overrides

		#region Methods

		/// <summary>
		/// Returning true for any connection-manager notification tells the weak event manager it
		/// was handled; events from other senders return false.
		/// </summary>
		public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			var args = e as PropertyChangedEventArgs;
			if (args == null)
				return false;

			if (sender is IInstrumentConnectionManager)
			{
				switch (args.PropertyName)
				{
					// A null or empty property name means all properties may have changed, so
					// ConnectState is re-read in those cases too.
					case null:
					case "":
					case "ConnectState":
						// Losing the instrument closes the dialog even in the middle of a
						// download.
						if ((sender as IInstrumentConnectionManager).ConnectState == ConnectState.Disconnected)
							DoCloseWindow();
						break;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Seeds missing settings with defaults (download type 0, TSV export, no auto-open), makes
		/// sure both folders exist, then saves. A failure to create a folder is only logged, and
		/// the stored folder is left as it was.
		/// </summary>
		private void ValidateApplicationSettings()
		{
			string activeGarlaviaFolder = DefaultSettings.GetDefaultDataFolder();

			if (!this._applicationSettings.SettingExists("FL900DownloadType"))
			{
				this.SelectedDownloadType = 0;
			}

			if (!this._applicationSettings.SettingExists("FL900ExportType"))
			{
				this.SelectedExportType = (int)ExportType.TSV;
			}

			if (!this._applicationSettings.SettingExists("OpenFileAfterDownload"))
			{
				this.OpenDownloadedFile = false;
			}

			// The DataFolder setter rejects paths that do not exist, so the default folder has to
			// be created before it is assigned.
			if (!Directory.Exists(this.DataFolder))
			{
				try
				{
					Directory.CreateDirectory(activeGarlaviaFolder);
					this.DataFolder = activeGarlaviaFolder;
				}
				catch (Exception e)
				{
					this._logger.Log(e.ToString(), Category.Exception, Priority.High);
				}
			}

			if (!Directory.Exists(this.AutoExportFolder))
			{
				// The fallback is an Export subfolder of the default data folder, not of whatever
				// DataFolder currently holds.
				string exportFolder = Path.Combine(activeGarlaviaFolder, "Export");

				try
				{
					Directory.CreateDirectory(exportFolder);
					this.AutoExportFolder = exportFolder;
				}
				catch (Exception e)
				{
					this._logger.Log(e.ToString(), Category.Exception, Priority.High);
				}
			}

			this._applicationSettings.SaveSettings();
		}

		/// <summary>
		/// Works in two phases. It first saves the .fl9 file and the CRCs, then runs the optional
		/// export. Each phase wraps any failure in an FL900Exception with its own message, and a
		/// failure in the first phase means no export is attempted.
		/// </summary>
		private void SaveDownloadedData(DateTime instrumentTime, IDictionary<DownloadTaskType, byte[]> data)
		{
			this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_Message;

			var fl9File = new TNBLSiteData();
			string filename;
			string fileToSaveAs;

			// Convert raw instrument bytes into datasite.
			try
			{
				// Every one of the seven task keys must be in the dictionary; a missing key throws
				// inside the try and surfaces as the save error.
				var writer = new TSiteFileWriter
				{
					InstrumentDescriptorBytes = data[DownloadTaskType.DownloadInstrumentDescriptor],
					ProgramTemplateBytes = data[DownloadTaskType.DownloadProgramSettings],
					DataLogBytes = data[DownloadTaskType.DownloadDataLog],
					EventLogBytes = data[DownloadTaskType.DownloadEventLog],
					FileLogBytes = data[DownloadTaskType.DownloadSensorDiagnostics],
					AlarmLogBytes = data[DownloadTaskType.DownloadAlarmLog],
					SampleLogBytes = data[DownloadTaskType.DownloadSampleLog]
				};

				// The writer serialises into memory first so the bytes can be parsed back into a
				// TNBLSiteData, which supplies the site ID for the file name and the logs for the
				// CRCs. The file itself is then written separately by SaveToFile.
				using (var memoryStream = new MemoryStream())
				{
					TSiteFileWriter.eFileSaveResult saveResult = writer.SaveToStream(memoryStream);
					if(saveResult != TSiteFileWriter.eFileSaveResult.Success)
						throw new InvalidOperationException(String.Format("TSiteFileWriter.SaveToStream error: {0}", saveResult));

					// SaveToStream leaves the position at the end of the stream, so it is rewound
					// before LoadFromStream reads it.
					memoryStream.Seek(0, SeekOrigin.Begin);
					fl9File.LoadFromStream(memoryStream);

					string convertedID = FileAndPathNameHelper.StringToFileName(fl9File.SiteID, '%');

					// The name takes the form FL900_<site id>_yyyyMMdd_HHmmss and uses the
					// instrument's clock, not the PC's, so two downloads from the same site get
					// different names.
					filename = String.Format("FL900_{0}_{1:yyyyMMdd_HHmmss}", convertedID, instrumentTime);
					string dataFileExtension = String.Format(".{0}", "fl9");
					fileToSaveAs = Path.Combine(this.DataFolder, filename + dataFileExtension);

					saveResult = writer.SaveToFile(fileToSaveAs);
					if (saveResult != TSiteFileWriter.eFileSaveResult.Success)
						throw new InvalidOperationException(String.Format("TSiteFileWriter.SaveToFile error: {0}", saveResult));
				}

				// Set only after SaveToFile reports success, so OnCloseCommand never tries to open
				// a partly written file.
				this.DownloadedFile = fileToSaveAs;
				this._logger.Log(String.Format("Data file saved: '{0}'.", fileToSaveAs), Category.Info, Priority.None);

				// Save last download CRCs.
				string serialNumber = fl9File.InstrumentDescriptor.SerialNumber;

				if (fl9File.EventLog != null)
					this._lastDownloadCrcs.SetCrc(serialNumber, LastCrcLogType.EventLog, (uint?)fl9File.EventLog.GetLastGoodCRC());

				if (fl9File.AlarmLog != null)
					this._lastDownloadCrcs.SetCrc(serialNumber, LastCrcLogType.AlarmLog, (uint?)fl9File.AlarmLog.LastCRC);

				if (fl9File.SampleLog != null)
					this._lastDownloadCrcs.SetCrc(serialNumber, LastCrcLogType.SampleLog, (uint?)fl9File.SampleLog.GetLastGoodCRC());

				// Nothing is persisted until SaveChanges; an exception before this point leaves
				// the stored CRCs as they were.
				this._lastDownloadCrcs.SaveChanges();
				this._logger.Log("Last download information saved.", Category.Info, Priority.None);
			}
			catch (Exception e)
			{
				throw new FL900Exception(Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_SaveDownloadData_ErrorMessage, "Could not save downloaded data to file.", e);
			}

			// Auto-Export data.
			try
			{
				// The export reuses the .fl9 base name, so both files share a stem and differ only
				// in folder and extension.
				if (this.AutoExportEnabled)
				{
					this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_ExportData;
					string errString;

					// The delimiter is a tab for TSV and a comma for CSV. For example, in a
					// culture whose decimal separator is "," (such as de-DE), a CSV export
					// switches to ";" so decimal values are not split into two columns.
					string fieldDelimiter = (this.SelectedExportType == Convert.ToInt32(ExportType.CSV)) ? "," : "\t";

					// Use semi-colon instead of comma if comma is used as the decimal separator.
					if (this.SelectedExportType == Convert.ToInt32(ExportType.CSV) && wpf.CultureManager.UICulture.NumberFormat.NumberDecimalSeparator == ",")
					{
						fieldDelimiter = ";";
					}

					string autoExportExtension = (this.SelectedExportType == Convert.ToInt32(ExportType.CSV)) ? ".csv" : ".tsv";
					fileToSaveAs = Path.Combine(this.AutoExportFolder, filename + autoExportExtension);

					var channelIds = new List<TNBLChannelTypes.eChannelID>();
					var channelUnits = new List<TNBLUnits.eNBLUnitID>();

					// Channels whose info is null are skipped, so the ID and unit lists stay
					// index-aligned with each other but not with the file's raw channel indices.
					for (int i = 0; i < fl9File.ChannelCount; i++)
					{
						TNBLSiteData.TChannelInfo loggedChannel = fl9File.GetChannelInfo(i);

						if (loggedChannel != null)
						{
							channelIds.Add(loggedChannel.ChannelID);
							channelUnits.Add(loggedChannel.UserUnit);
						}
					}

					// Write header.
					var headersSb = new StringBuilder { Length = 0 };

					// The Time column is written only when there is at least one channel; with no
					// channels the header is just a newline.
					if (channelIds.Count > 0)
					{
						string headerColumnText = Properties.Resources.ResourceManager.GetString("FL900_Dialogs_DownloadData_DownloadDataDialogViewModel_Time", wpf.CultureManager.UICulture);
						headersSb.Append(headerColumnText);
						headersSb.Append(fieldDelimiter);
					}

					// Each column is written as the short name plus " (unit)" and separated by the
					// delimiter, with none after the last. Two tab-separated channels give
					// "Time\tA (u)\tB".
					for (int index = 0; index < channelIds.Count; index++)
					{
						ChannelType channelType = ChannelTypeConverters.GetChannelType(channelIds[index]);
						headersSb.Append(channelType.GetShortName());

						// Append units, except for channels without a unit or with a date unit.
						if (channelUnits[index] != TNBLUnits.eNBLUnitID.USER_IDNone &&
						    channelUnits[index] != TNBLUnits.eNBLUnitID.USER_IDTimeDatePercent)
						{

							headersSb.Append(" (");
							MeasurementUnitType unitType = MeasurementUnitConverter.GetUnitType(channelUnits[index]);
							headersSb.Append(unitType.GetShortName());
							headersSb.Append(")");
						}

						if (index != channelIds.Count - 1)
						{
							headersSb.Append(fieldDelimiter);
						}
					}

					// Write header record to the new file.
					var exportStream = new FileStream(fileToSaveAs, FileMode.Create, FileAccess.ReadWrite);
					// The header goes through a StreamWriter on the same FileStream and is flushed
					// so its bytes land before ExportData appends the rows. Encoding.UTF8 writes a
					// byte-order mark at the start of the file.
					var streamWriter = new StreamWriter(exportStream, Encoding.UTF8);
					headersSb.Append(Environment.NewLine);
					streamWriter.Write(headersSb.ToString(), 0, headersSb.Length);
					streamWriter.Flush();

					// Rows are appended with the UI culture and its full date-time pattern for
					// timestamps, in metric units.
					fl9File.ExportData(exportStream, fieldDelimiter, Environment.NewLine, null, true, true, TNBLSiteData.eDataUnitType.MetricUnits, false, out errString, wpf.CultureManager.UICulture, wpf.CultureManager.UICulture.DateTimeFormat.FullDateTimePattern);

					// Closing the FileStream is what finishes the export file.
					exportStream.Flush();
					exportStream.Close();
					this._logger.Log(String.Format("Export file saved: '{0}'.", fileToSaveAs), Category.Info, Priority.None);
				}
			}
			catch (Exception e)
			{
				// Reached only after the .fl9 file and CRCs were saved, so the data file exists
				// even when the export fails.
				throw new FL900Exception(Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_ExportData_ErrorMessage, "Could not export data to file.", e);
			}
		}

		/// <summary>
		/// Returns quietly if the file is missing. Errors are logged, not rethrown, and the wait
		/// cursor is always cleared in the finally block.
		/// </summary>
		private void OpenFileInDataView(string fileName)
		{
			if (!File.Exists(fileName))
				return;

			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				this._logger.Log(String.Format("Opening downloaded file: '{0}'", fileName), Category.Info, Priority.None);

				// Connect to a repository
				var repositoryManager = ServiceLocator.Current.GetInstance<IRepositoryManager>();
				// An in-memory repository is connected on demand, so the loader always has a
				// target.
				if (!repositoryManager.IsConnected)
				{
					repositoryManager.Connect("MemoryRepository");
				}

				// Open the file.
				var extension = Path.GetExtension(fileName);
				if (extension != null)
				{
					// For example, ".FL9" becomes "fl9", which names the loader registration. A
					// fixed culture keeps the lowercasing independent of the UI language.
					var extensionWithoutDot = extension.Substring(1).ToLower(CultureInfo.GetCultureInfo("en-US"));
					var dataFileLoader = ServiceLocator.Current.GetInstance<IDataFileLoader>(extensionWithoutDot);
					dataFileLoader.LoadFile(fileName, repositoryManager, true, this._logger);
				}

				// Jump to charts or grids.
				var viewChartsGridsCommand = ServiceLocator.Current.GetInstance<ICommand>("MainView_Data");
				// The navigation command is resolved by name and run only when it reports that it
				// can execute.
				if (viewChartsGridsCommand.CanExecute(null))
				{
					viewChartsGridsCommand.Execute(null);
				}
			}
			catch (Exception e)
			{
				this._logger.Log(e.ToString(), Category.Exception, Priority.High);
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}
		#endregion // Methods

		#region DownloadCommand

		public ICommand DownloadCommand
		{
			// Created lazily once; it can execute only while no download is running.
			get { return this._downloadCommand ?? (this._downloadCommand = new DelegateCommand(this.DownloadExecute, this.OnDownloadCommandEnabled)); }
		}

		private bool OnDownloadCommandEnabled()
		{
			return !this.IsDownloading;
		}

		/// <summary>
		/// Settings are saved before Start so the chosen options persist. The instrument is cast to
		/// IFL900Connection without a type check, so a different connection type arrives at the
		/// handler as null. An FL900Exception is logged and shown, then rethrown to the caller.
		/// </summary>
		private void DownloadExecute()
		{
			this.StatusMessage = string.Empty;
			this.DownloadedFile = string.Empty;
			var fl900Connection = this._instrumentConnectionManager.Instrument as IFL900Connection;

			try
			{
				this._applicationSettings.SaveSettings();
				// The stored integer index becomes the DownloadType enum here.
				this._downloadHandler.Start(fl900Connection, this._lastDownloadCrcs, (DownloadType)this.SelectedDownloadType);
			}
			catch (FL900Exception e)
			{
				this._logger.Log(e.ToString(), Category.Exception, Priority.High);
				this.StatusMessage = e.Message;
				throw;
			}
		}

		#endregion // DownloadCommand

		#region CloseCommand

		public ICommand CloseCommand
		{
			get { return this._closeCommand ?? (this._closeCommand = new DelegateCommand(this.OnCloseCommand, this.OnCloseCommandEnabled)); }
		}

		private bool OnCloseCommandEnabled()
		{
			return !this.IsDownloading;
		}

		/// <summary>
		/// The window closes before the file is opened. The file is opened only when the caller
		/// allows it, the user setting is on, and DownloadedFile names an existing file.
		/// </summary>
		private void OnCloseCommand()
		{
			this._applicationSettings.SaveSettings();
			DoCloseWindow();

			if (this.AllowFileOpen && this.OpenDownloadedFile && File.Exists(this.DownloadedFile))
			{
				this.OpenFileInDataView(this.DownloadedFile);
			}
		}

		#endregion // CloseCommand

		#region Settings Commands

		public ICommand BrowseDataFolderCommand
		{
			get { return this._browseDataFolderCommand ?? (this._browseDataFolderCommand = new DelegateCommand(this.BrowseDataFolderCommandExecute)); }
		}

		/// <summary>
		/// The folder dialog starts at the current folder. An accepted path still passes through
		/// the DataFolder setter, which drops it if the folder does not exist.
		/// </summary>
		private void BrowseDataFolderCommandExecute()
		{
			string selectedPath = this.DataFolder;
			string message = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_BrowseDataMessage;

			if (this._commonDialog.ShowBrowseForFolderDialog(ref selectedPath, message))
				this.DataFolder = selectedPath;
		}

		public ICommand BrowseAutoExportFolderCommand
		{
			get { return this._browseAutoExportFolderCommand ?? (this._browseAutoExportFolderCommand = new DelegateCommand(this.BrowseAutoExportFolderCommandExecute)); }
		}

		private void BrowseAutoExportFolderCommandExecute()
		{
			string selectedPath = this.AutoExportFolder;
			string message = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_BrowseAutoExport;

			if (this._commonDialog.ShowBrowseForFolderDialog(ref selectedPath, message))
				this.AutoExportFolder = selectedPath;
		}

		#endregion // Settings Commands

		#region Download Event Handlers

		/// <summary>
		/// Clears the results of any previous run and sets IsDownloading, which disables Download
		/// and Close.
		/// </summary>
		private void OnDownloadStarting(object sender, EventArgs args)
		{
			this._logger.Log("Starting download.", Category.Info, Priority.None);
			this.DownloadedFile = string.Empty;
			this.StatusMessage = string.Empty;
			this.IsDownloading = true;
		}

		/// <summary>
		/// A save or export failure leaves the dialog open with the error as its status.
		/// IsDownloading is cleared before the close check because CloseCommand cannot execute
		/// while it is true.
		/// </summary>
		private void OnDownloadSuccess(object sender, DownloadSuccessEventArgs args)
		{
			this._logger.Log("Download completed successfully.", Category.Info, Priority.None);
			var shouldCloseWindow = false;

			try
			{
				this.SaveDownloadedData(args.InstrumentTime, args.Data);

				this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSuccess;
				shouldCloseWindow = true;
			}

			catch (FL900Exception e)
			{
				this._logger.Log(e.ToString(), Category.Exception, Priority.High);
				this.StatusMessage = e.Message;
			}
			finally
			{
				this.IsDownloading = false;

				if (shouldCloseWindow && this.CloseCommand.CanExecute(null))
					this.CloseCommand.Execute(null);
			}
		}
		/// <summary>
		/// The message of an FL900Exception is shown as is; any other exception gets the generic
		/// localized failure text.
		/// </summary>
		private void OnDownloadFailed(object sender, DownloadFailedEventArgs args)
		{
			this._logger.Log(args.DownloadException.ToString(), Category.Exception, Priority.High);
			if (args.DownloadException is FL900Exception)
			{
				this.StatusMessage = args.DownloadException.Message;
			}
			else
			{
				this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadFailure;
			}

			this.DownloadedFile = string.Empty;
			this.IsDownloading = false;
		}

		/// <summary>
		/// The bar restarts at 0 for each task. The instrument-descriptor and program-settings
		/// tasks share one status message.
		/// </summary>
		private void OnDownloadTaskStarting(object sender, DownloadTaskStartingEventArgs args)
		{
			this._logger.Log(String.Format("Start {0} download.", args.DownloadTask), Category.Info, Priority.None);
			this.DownloadPctComplete = 0;

			switch (args.DownloadTask)
			{
				case DownloadTaskType.DownloadInstrumentDescriptor:
				case DownloadTaskType.DownloadProgramSettings:
					this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadInformation;
					break;

				case DownloadTaskType.DownloadDataLog:
					this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadMeasurement;
					break;

				case DownloadTaskType.DownloadEventLog:
					this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadEvent;
					break;

				case DownloadTaskType.DownloadSensorDiagnostics:
					this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownloadSensorDiagnostics;
					break;

				case DownloadTaskType.DownloadAlarmLog:
					this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodAlarms;
					break;

				case DownloadTaskType.DownloadSampleLog:
					this.StatusMessage = Properties.Resources.FL900_Dialogs_DownloadData_DownloadDialogViewModel_DownlaodSampleHistory;
					break;

				default:
					this.StatusMessage = string.Empty;
					break;
			}
		}

		/// <summary>
		/// A total of zero is guarded to avoid dividing by zero. For example, 512 of 2048 bytes
		/// gives 25.
		/// </summary>
		private void OnDownloadTaskProgress(object sender, DownloadTaskProgressEventArgs args)
		{
			if (args.TotalBytesToTransfer == 0)
			{
				this.DownloadPctComplete = 0;
			}
			else
			{
				this.DownloadPctComplete = ((float)args.BytesTransferred / args.TotalBytesToTransfer) * 100;
			}
		}

		/// <summary>
		/// Only a successful task pushes the bar to 100; a failed task leaves it at its last value.
		/// </summary>
		private void OnDownloadTaskCompleted(object sender, DownloadTaskCompletedEventArgs args)
		{
			this._logger.Log(String.Format("{0} download successfully: {1}.", args.DownloadTask, args.DownloadTaskSucceeded), Category.Info, Priority.None);
			if (args.DownloadTaskSucceeded)
			{
				this.DownloadPctComplete = 100;
			}
		}

		#endregion // Download Event Handlers
	}
}
