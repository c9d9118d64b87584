/*
 * Builds the data behind a dialog that adds one system alarm. At construction it fills a list of
 * candidate alarm sources and a list of output actions, both read from the programming data. The
 * source list is exposed through a WPF collection view, and changes to the view's current item
 * feed SelectedAlarmtype. When Ok runs, the selected source is matched against the program alarms
 * view model's alarm list. The first match becomes a new active system alarm carrying the chosen
 * action, the settings are flagged as non-destructively modified, and the window closes.
 */
namespace Garlavia.Melmedor.FS950.Dialogs.AddSystemAlarmDialog
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;
    using Comparables;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.FS950.ViewModels;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// ViewModel of AddSystemAlarmDialog.
    /// </summary>
    public class AddSystemAlarmDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Logger
        /// </summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// en-US Culture Info
        /// </summary>
        private readonly IFormatProvider _enUSCulture;

        /// <summary>
        /// Available alarm types list (SystemAlarm collection) (backing store for AvailableAlarmTypes).
        /// </summary>
        private ObservableCollection<SystemAlarm> SystemAlarmList;

        /// <summary>
        /// Available alarm types list (backing store for AvailableAlarmTypes).
        /// </summary>
        private readonly ICollectionView _availableAlarmTypes;

        /// <summary>
        /// Selected alarm type (backing store for the SelectedAlarmtype).
        /// </summary>
        private SystemAlarm _selectedAlarmType;

        /// <summary>
        /// Ok Command (backing store for OkCommand).
        /// </summary>
        private DelegateCommand _okCommand;

        /// <summary>
        /// AlarmActionType  backing store.
        /// </summary>
        private ObservableCollection<AlarmActionTypeComparable> _alarmActionTypeList;

        /// <summary>
        /// AlarmActionType backing store.
        /// </summary>
        private AlarmActionType _selectedAlarmActionType;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddSystemAlarmDialogViewModel"/> class.
        /// </summary>
        /// <param name="programmingData">Reference to programming data.</param>
        /// <param name="programAlarmsViewModel">Reference to program alarms view model.</param>
        public AddSystemAlarmDialogViewModel(IProgrammingData programmingData, ProgramAlarmsViewModel programAlarmsViewModel)
        {
            // The culture is used only to format the debug log message in OkExecute, so that text
            // does not vary with the user's locale.
            _enUSCulture = CultureInfo.GetCultureInfo("en-US");

            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _logger.Log("Creating AddChannelAlarmDialogViewModel.", Category.Debug, Priority.None);

            // Both references must be stored before AddSystemAlarms and UpdateAlarmActionTypeList
            // run, because those methods read ProgrammingData and pass ProgramAlarmsViewModel to
            // each SystemAlarm they create.
            ProgrammingData = programmingData;
            
            ProgramAlarmsViewModel = programAlarmsViewModel;

            // The list has to exist before AddSystemAlarms fills it and before the collection view
            // is taken over it below; the view wraps this same instance.
            SystemAlarmList = new ObservableCollection<SystemAlarm>();
            AddSystemAlarms();

            // Created before UpdateAlarmActionTypeList, which starts by clearing this collection
            // and so needs it to be non-null.
            AlarmActionTypeList = new ObservableCollection<AlarmActionTypeComparable>();
            UpdateAlarmActionTypeList();

            // Get the ICollectionView for system alarms collection.
            _availableAlarmTypes = CollectionViewSource.GetDefaultView(SystemAlarmList);

            // Hook the AvailableAlarmTypes currently selected item CurrentChanged event.
            AvailableAlarmTypes.CurrentChanged += this.OnAvailableChannelsCurrentChanged;
            // The view's current item is not copied into SelectedAlarmtype here. The view, synchronized
            // with the current item, sets it when it opens, and OkExecute dereferences it.
            _logger.Log("AddSystemAlarmDialogViewModel created successfully.", Category.Debug, Priority.None);
        }

        /// <summary>
        /// Gets or sets program alarms view model.
        /// </summary>
        private ProgramAlarmsViewModel ProgramAlarmsViewModel { get; set; }

        /// <summary>
        /// Gets or sets programming data.
        /// </summary>
        private IProgrammingData ProgrammingData { get; set; }

        #region Bindable Properties

        /// <summary>
        /// Gets available alarm types list.
        /// </summary>
        public ICollectionView AvailableAlarmTypes
        {
            // Assigned once in the constructor; GetDefaultView returns the default view WPF keeps
            // for SystemAlarmList, so controls bound to that list share its current item.
            get { return _availableAlarmTypes; }
        }

        /// <summary>
        /// Gets or sets currently selected alarm type.
        /// </summary>
        public SystemAlarm SelectedAlarmtype
        {
            get
            {
                return _selectedAlarmType;
            }

            set
            {
                // The setter has no equality check, so assigning the same alarm again still raises
                // the property change and the Ok command's CanExecuteChanged.
                _selectedAlarmType = value;
                this.OnPropertyChanged("SelectedAlarmtype");
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
            }
        }
        #endregion

        /// <summary>
        /// Used to filter the "Alarm enabled" channels.
        /// </summary>
        /// <param name="item">Collection item.</param>
        /// <returns>Always true.</returns>
        private static bool LoggedChannelFilter(object item)
        {
            // Accepts every item, null included.
            return true;
        }

        /// <summary>
        /// Gets Ok command.
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                // Created lazily on first access; the SelectedAlarmtype setter casts this property
                // back to DelegateCommand, so the field must keep holding that type.
                return _okCommand ?? (_okCommand = new DelegateCommand(this.OkExecute, this.OkCanExecute));
            }
        }

        /// <summary>
        /// Executed when the Ok button is pressed/invoked.
        /// </summary>
        private void OkExecute()
        {
            // SelectedAlarmtype must be non-null here, since both this log line and the filter
            // below read through it.
            _logger.Log(string.Format(_enUSCulture, "AddSystemAlarmDialogViewModel.OkExecute(). ChannelName: {0}", SelectedAlarmtype.ChannelName), Category.Debug, Priority.None);
            // Matches by alarm source only, against the program alarms view model's own list
            // rather than SystemAlarmList; if no entry there has that source, the loop body never
            // runs and no alarm is added, but the flag below is still set and the window still
            // closes.
            foreach (var alarm in ProgramAlarmsViewModel.SystemAlarmList.Where(ch => ch.SystemAlarmInfo.AlarmSource == SelectedAlarmtype.SystemAlarmInfo.AlarmSource))
            {
                // The action comes from the backing field, so it is the default AlarmActionType
                // value unless SelectedAlarmActionType was set; the comparable wrapper is a new
                // instance built from that same value. ChannelShortName is taken from the matched
                // list entry, not from the dialog's selection.
                ProgramAlarmsViewModel.ProgrammingData.ActiveSystemAlarms.Add(new ActiveSystemAlarm(alarm.Owner.ProgrammingData)
                {
                    IsEnabled = true,
                    AlarmSource = alarm.SystemAlarmInfo.AlarmSource,
                    AlarmAction = _selectedAlarmActionType,
                    ChannelShortName = alarm.ChannelName,
                    SelectedAlarmActionType = new AlarmActionTypeComparable(_selectedAlarmActionType),                  
                });
                // Leaves after the first match, so each Ok adds at most one active alarm even if
                // several entries share the source.
                break;
            }

            // OR-ing keeps any flags already set by other edits and adds NonDestructiveModified to
            // them.
            ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            // The window closes only after the active alarm and the modified flag have been
            // recorded.
            this.DoCloseWindow();
        }

        /// <summary>
        /// Determines whether Ok command can be executed or not.
        /// </summary>
        /// <returns>True if command can be executed, false otherwise.</returns>
        private bool OkCanExecute()
        {
            // Returns true whatever is selected, so the command's enabled state does not follow
            // SelectedAlarmtype.
            return true;
        }

        /// <summary>
        /// Executed when currently selected alarm type changes.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAvailableChannelsCurrentChanged(object sender, EventArgs e)
        {
            // The cast holds because the view wraps SystemAlarmList, which contains only
            // SystemAlarm items; when the view has no current item, CurrentItem is null and the
            // selection becomes null.
            SelectedAlarmtype = (SystemAlarm)AvailableAlarmTypes.CurrentItem;
            // Also notifies bindings under the name CurrentSystemAlarm.
            this.OnPropertyChanged("CurrentSystemAlarm");
        }

        /// <summary>
        /// Initializes the system alarm list.
        /// </summary>
        private void AddSystemAlarms()
        {
                   
            // The two entries added first are unconditional. Digital input entries follow in a
            // fixed order, internal 1 and 2 and then IO9000 1 to 4, each only when its input is
            // enabled. For example, with only internal input 2 and IO9000 input 3 enabled, the
            // list holds four entries: main power, sensor timeout, internal input 2, IO9000 input
            // 3. Every entry starts with action None; the action chosen in the dialog is applied
            // later in OkExecute.
            SystemAlarmList.Add(new SystemAlarm(ProgramAlarmsViewModel, Resources.FS950_Views_ProgramAlarmsView_LowMainPower) 
            {
                IsEnabled = true,               
                SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm() 
                {
                    AlarmSource = SystemAlarmSourceType.MainPower,
                    AlarmAction = AlarmActionType.None
                }
            });
            SystemAlarmList.Add(new SystemAlarm(ProgramAlarmsViewModel, Resources.FS950_Views_ProgramAlarmsView_SensorTimeout)
            {
                IsEnabled = true,
                SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm()
                {
                    AlarmSource = SystemAlarmSourceType.SensorTimeout,
                    AlarmAction = AlarmActionType.None
                }
            });
            // Indexes 0 and 1 are read here and below, so InternalDigitalInputSettings must hold
            // at least two entries.
            if (ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].IsEnabled)
            {
                SystemAlarmList.Add(new SystemAlarm(ProgramAlarmsViewModel, Resources.FS950_Views_ProgramInputsInternalView_DigitalLabel1)
                {
                    IsEnabled = true,
                    SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm()
                    {
                        AlarmSource = SystemAlarmSourceType.InternalDiginput1,
                        AlarmAction = AlarmActionType.None
                    }
                });
            }
            if (ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].IsEnabled)
            {
                SystemAlarmList.Add(new SystemAlarm(ProgramAlarmsViewModel, Resources.FS950_Views_ProgramInputsInternalView_DigitalLabel2)
                {
                    IsEnabled = true,
                    SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm()
                    {
                        AlarmSource = SystemAlarmSourceType.InternalDiginput2,
                        AlarmAction = AlarmActionType.None
                    }
                });
            }
            // This indexes Io9000DigitalInputSettings at 0 to 3, so that collection must hold at
            // least four entries.
            if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].IsEnabled)
            {
                SystemAlarmList.Add(new SystemAlarm(ProgramAlarmsViewModel, Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel1)
                {
                    IsEnabled = true,
                    SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm()
                    {
                        AlarmSource = SystemAlarmSourceType.Io9000Diginput1,
                        AlarmAction = AlarmActionType.None
                    }
                });
            }
            if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].IsEnabled)
            {
                SystemAlarmList.Add(new SystemAlarm(ProgramAlarmsViewModel, Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel2)
                {
                    IsEnabled = true,
                    SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm()
                    {
                        AlarmSource = SystemAlarmSourceType.Io9000Diginput2,
                        AlarmAction = AlarmActionType.None
                    }
                });
            }
            if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].IsEnabled)
            {
                SystemAlarmList.Add(new SystemAlarm(ProgramAlarmsViewModel, Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel3)
                {
                    IsEnabled = true,
                    SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm()
                    {
                        AlarmSource = SystemAlarmSourceType.Io9000Diginput3,
                        AlarmAction = AlarmActionType.None
                    }
                });
            }

            // The fourth IO9000 input is gated on its own setting, at index 3.
            if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].IsEnabled)
            {
                SystemAlarmList.Add(new SystemAlarm(ProgramAlarmsViewModel, Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel4)
                {
                    IsEnabled = true,
                    SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm()
                    {
                        AlarmSource = SystemAlarmSourceType.Io9000Diginput4,
                        AlarmAction = AlarmActionType.None
                    }
                });
            }
        }

        #region ObservableCollection Properties

        /// <summary>
        /// Gets or sets the available alarm action type list.
        /// </summary>
        /// <value>The available alarm action type list.</value>
        public ObservableCollection<AlarmActionTypeComparable> AlarmActionTypeList
        {
            get
            {
                return _alarmActionTypeList;
            }

            set
            {
                // Replacing the whole collection raises a change for this property; additions and
                // removals inside the existing collection are reported by ObservableCollection
                // itself.
                _alarmActionTypeList = value;
                OnPropertyChanged("AlarmActionTypeList");
            }
        }

        /// <summary>
        /// Updates alarm action type list.
        /// </summary>
        public void UpdateAlarmActionTypeList()
        {
            // Clearing first means a repeated call rebuilds the list instead of appending
            // duplicates.
            AlarmActionTypeList.Clear();
            // Off, Normal and Reversed are always offered, in that order, ahead of any output.
            AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Off));
            AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Normal));
            AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Reversed));

            // Internal relays
            if (ProgrammingData.DigitalOutputSettings.IsInternalAcRelay1Enabled)
            {
                // Each output is offered only when DigitalOutputSettings marks it enabled, and
                // outputs are appended in a fixed order. With only internal AC relay 1 and IO9000
                // digital output 2 enabled, the list ends as Off, Normal, Reversed,
                // InternalRelayStandard1, Io9000Digital2, which is five entries.
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.InternalRelayStandard1));
            }

            if (ProgrammingData.DigitalOutputSettings.IsInternalAcRelay2Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.InternalRelayStandard2));
            }

            if (ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput1Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.InternalDigital1));

            }

            if (ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput2Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.InternalDigital2));
            }

            // IO9000 relays
            if (ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay1Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Io9000RelayStandard1));
            }

            if (ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay2Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Io9000RelayStandard2));
            }

            if (ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay3Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Io9000RelayStandard3));
            }

            if (ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay4Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Io9000RelayStandard4));
            }

            if (ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput1Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Io9000Digital1));
            }

            if (ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput2Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Io9000Digital2));
            }

            if (ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput3Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Io9000Digital3));
            }

            if (ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput4Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.Io9000Digital4));
            }

            // The list instance is unchanged, so this notification only prompts bindings to
            // re-read it. The SelectedAlarmActionType notification lets a selector match the
            // current selection against the rebuilt items.
            OnPropertyChanged("AlarmActionTypeList");
            OnPropertyChanged("SelectedAlarmActionType");
        }

        /// <summary>
        /// Gets or sets the selected alarm action type.
        /// </summary>
        /// <value>The selected alarm action type.</value>
        public AlarmActionTypeComparable SelectedAlarmActionType
        {
            get
            {
                // Each read returns a new wrapper around the stored enum value, not one of the
                // instances held in AlarmActionTypeList.
                return new AlarmActionTypeComparable(this._selectedAlarmActionType);
            }

            set
            {
                // Compares the wrapped enum values, so setting an action equal to the current one
                // raises no notifications.
                if (this._selectedAlarmActionType == value.AlarmActionType)
                    return;

                // Only the enum is stored; OkExecute reads this field directly when building the
                // active alarm.
                this._selectedAlarmActionType = value.AlarmActionType;
                OnPropertyChanged("SelectedAlarmActionType");
                // A change notification is also raised under the name AlarmActionTypeText.
                OnPropertyChanged("AlarmActionTypeText");
            }
        }
        #endregion
    }
}
