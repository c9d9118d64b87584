/*
 * Keeps the alarm-programming screen in step with the shared program data. It holds two lists:
 * channel alarms gathered from the five port sensors and the enabled analog inputs, and a view
 * over the program data's active system alarms. Each list is exposed through a filtered collection
 * view that shows only enabled entries, and the view's current item drives the selection and the
 * delete commands. A weak property-change subscription to the program data rebuilds or reloads the
 * lists and pushes unit changes into matching alarms. Adding goes through dialogs and is capped at
 * 32 enabled entries per list. Deleting disables an entry, and Dispose drops the subscription.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.FS950.Dialogs;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.Services;
#endregion

namespace Garlavia.Melmedor.FS950.ViewModels
{
    /// <summary>
    /// View model class for program alarms view.
    /// </summary>
    public class ProgramAlarmsViewModel : Infrastructure.ViewModels.ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgramAlarmsViewModel"/> class.
        /// </summary>
        /// <param name="programmingData">Reference to program data.</param>
        public ProgramAlarmsViewModel(IProgrammingData programmingData)
        {
            // get services
            this._commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            // Both services come from the global ServiceLocator, so the locator must be configured
            // before this view model is constructed, or these calls fail.
            this._fS950Dialog = ServiceLocator.Current.GetInstance<IFS950DialogService>();

            // ProgrammingData must be assigned first, because UpdateChannelAlarmList and the
            // system alarm view below both read from it.
            this.ProgrammingData = programmingData;
            // The collection must exist before GetDefaultView is called. The view wraps this exact
            // instance, so the list is later cleared and refilled, never replaced.
            this.ChannelAlarmList = new ObservableCollection<ChannelAlarm>();
            // GetDefaultView returns the same view for the same source collection. Because
            // ChannelAlarmList is created fresh here, this view belongs to this instance alone.
            this._enabledChannelAlarms = CollectionViewSource.GetDefaultView(this.ChannelAlarmList);
            // The list holds every alarm slot, disabled ones too, and the filter makes the view
            // show only ChannelAlarm items whose IsEnabled is true.
            this.EnabledChannelAlarms.Filter = EnabledChannelAlarm;
            // The handler is attached before the list is filled. When UpdateChannelAlarmList moves
            // the view to its first item, CurrentChannelAlarm is then set through
            // OnChannelAlarmCurrentChanged.
            this.EnabledChannelAlarms.CurrentChanged += this.OnChannelAlarmCurrentChanged;
            // Builds the initial channel alarm list and selects the first enabled alarm if there
            // is one.
            this.UpdateChannelAlarmList();

            // SystemAlarmList is separate from the displayed view. The view below wraps
            // ProgrammingData.ActiveSystemAlarms instead.
            this.SystemAlarmList = new ObservableCollection<SystemAlarm>();
            // The default view of ActiveSystemAlarms is shared by anything else that takes the
            // default view of that same collection. The filter and current-item tracking set here
            // apply there as well.
            this._enabledSystemAlarms = CollectionViewSource.GetDefaultView(this.ProgrammingData.ActiveSystemAlarms);
            this.EnabledSystemAlarms.Filter = EnabledSystemAlarm;
            // The handler is attached before AddSystemAlarms, which only touches SystemAlarmList
            // and so does not move this view's current item.
            this.EnabledSystemAlarms.CurrentChanged += this.OnSystemAlarmCurrentChanged;
            this.AddSystemAlarms();

            // An empty property name subscribes to every PropertyChanged raised by the program
            // data, and each one arrives in ReceiveWeakEvent. Being a weak listener, the program
            // data does not keep this view model alive. Dispose removes the subscription.
            PropertyChangedEventManager.AddListener(this.ProgrammingData, this, string.Empty);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the reference to the program data.
        /// </summary>
        public IProgrammingData ProgrammingData
        {
            // Assigned only in the constructor.
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the channel alarm list.
        /// </summary>
        private ObservableCollection<ChannelAlarm> ChannelAlarmList
        {
            // Holds one ChannelAlarm wrapper for every alarm slot of every source, enabled or not.
            // Only the constructor assigns it, and EnabledChannelAlarms wraps it.
            get;
            set;
        }

        /// <summary>
        /// Gets the enabled channel alarms.
        /// </summary>
        public ICollectionView EnabledChannelAlarms
        {
            // Created once in the constructor and never reassigned.
            get { return this._enabledChannelAlarms; }
        }

        /// <summary>
        /// Gets or sets the current channel alarm selected.
        /// </summary>
        public ChannelAlarm CurrentChannelAlarm
        {
            get { return this._currentChannelAlarm; }
            // IsRainChannelEnabled and IsCurrentChannelAlarmSelected are computed from this value
            // and have no notification of their own, so the setter raises changes for them too.
            set
            {
                // Setting this does not move the view's current item. It is normally assigned from
                // OnChannelAlarmCurrentChanged, which follows the view.
                this._currentChannelAlarm = value;
                this.OnPropertyChanged("CurrentChannelAlarm");
                this.OnPropertyChanged("IsRainChannelEnabled");
                this.OnPropertyChanged("IsCurrentChannelAlarmSelected");
            }
        }

        /// <summary>
        /// Gets the boolean value indicating if there is an alarm selected.
        /// </summary>
        public bool IsCurrentChannelAlarmSelected
        {
            // True whenever an alarm is selected. DeleteChannelAlarmCommandEnabled uses the same
            // null test.
            get { return (this.CurrentChannelAlarm != null); }
        }

        /// <summary>
        /// Gets the boolean value showing that the selected alarm is a rain alarm.
        /// </summary>
        public bool IsRainChannelEnabled
        {
            get
            {
                // The && short-circuits, so the owner's channel type is read only when an alarm is
                // selected. With no selection the result is false rather than a null dereference.
                return (this.IsCurrentChannelAlarmSelected
                        && (this.CurrentChannelAlarm.ChannelAlarmManager.Owner.ChannelType == ChannelType.Rain));
            }
        }

        /// <summary>
        /// Gets the enabled channel alarm count.
        /// </summary>
        public int EnabledChannelAlarmCount
        {
            // Enumerates the filtered view on every read, so it is never cached. For example, 40
            // slots with 5 enabled gives 5. Any code that changes enabled states raises
            // EnabledChannelAlarmCount itself, because nothing else does.
            get { return this.EnabledChannelAlarms.Cast<object>().Count(); }
        }

        /// <summary>
        /// Gets or sets the system alarm list.
        /// </summary>
        public ObservableCollection<SystemAlarm> SystemAlarmList
        {
            // Created in the constructor and refilled in place by AddSystemAlarms. AddAlarm
            // appends to it, and UpdateSystemAlarms copies from it by index.
            get;
            set;
        }

        /// <summary>
        /// Gets the enabled system alarm list.
        /// </summary>
        public ICollectionView EnabledSystemAlarms
        {
            // Created once in the constructor over ProgrammingData.ActiveSystemAlarms.
            get { return this._enabledSystemAlarms; }
        }

        /// <summary>
        /// Gets or sets the current system alarm.
        /// </summary>
        public ActiveSystemAlarm CurrentSystemAlarm
        {
            get { return this._currentSystemAlarm; }
            // IsCurrentSystemAlarmSelected is derived from this value, so its change is raised
            // alongside.
            set
            {
                this._currentSystemAlarm = value;
                this.OnPropertyChanged("CurrentSystemAlarm");
                this.OnPropertyChanged("IsCurrentSystemAlarmSelected");
            }
        }

        /// <summary>
        /// Gets the boolean value for whether a system alarm is selected.
        /// </summary>
        public bool IsCurrentSystemAlarmSelected
        {
            // DeleteSystemAlarmCommandEnabled uses the same null test.
            get { return (this.CurrentSystemAlarm != null); }
        }

        /// <summary>
        /// Gets the enabled system alarm count.
        /// </summary>
        public int EnabledSystemAlarmCount
        {
            // Counts items of ActiveSystemAlarms that pass EnabledSystemAlarm, that is, enabled
            // ActiveSystemAlarm instances. It is recalculated on each read.
            get { return this.EnabledSystemAlarms.Cast<object>().Count(); }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">boolean value</param>        
        protected override void Dispose(bool disposing)
        {
            // The Disposed guard keeps the listener removal to the first explicit dispose. The
            // base Dispose still runs on every call.
            if (!Disposed)
            {
                if (disposing)
                {
                    // Balances the AddListener in the constructor, using the same source and the
                    // same empty property name.
                    PropertyChangedEventManager.RemoveListener(this.ProgrammingData, this, string.Empty);
                }
            }

            // Runs whether or not the view model was already disposed.
            base.Dispose(disposing);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The currenttype of event that triggered the catching of the event.</param>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments for the event.</param>
        /// <returns>Boolean value.</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Events that are not property changes are reported back to the weak event manager as
            // unhandled.
            PropertyChangedEventArgs args = e as PropertyChangedEventArgs;
            if (args == null)
            {
                return false;
            }

            // Any event from the program data returns true, including property names that fall
            // through to default.
            if (sender is IProgrammingData)
            {
                switch (args.PropertyName)
                {
                    // SystemAlarms changes are received but deliberately cause no work here.
                    case "SystemAlarms":
                        break;

                    case "ClearAlarms":
                        // Empties ActiveSystemAlarms and zeroes the SystemAlarms array. See
                        // ClearSystemAlarms.
                        this.ClearSystemAlarms();
                        break;

                    case "Alarms":
                        // Rebuilds SystemAlarmList from the fixed table and reselects the first
                        // visible system alarm.
                        this.LoadSystemAlarms();
                        break;

                    // A unit change is pushed only into enabled alarms, because the loop walks the
                    // filtered view rather than ChannelAlarmList. For example, a LevelUnit change
                    // reaches enabled Level, Bubbler, FlumeU and Distance alarms, while a Flow
                    // alarm or a disabled Level slot keeps its old unit.
                    case "LevelUnit":
                        // The view is readonly and set in the constructor, so this test passes
                        // once construction has completed.
                        if (this.EnabledChannelAlarms != null)
                        {
                            foreach (ChannelAlarm x in this.EnabledChannelAlarms)
                            {
                                if (x != null)
                                {
                                    if (x.ChannelAlarmManager.Owner.ChannelType == ChannelType.Level
                                        || x.ChannelAlarmManager.Owner.ChannelType == ChannelType.Bubbler
                                        || x.ChannelAlarmManager.Owner.ChannelType == ChannelType.FlumeU
                                        || x.ChannelAlarmManager.Owner.ChannelType == ChannelType.Distance)
                                    {
                                        // Each matching alarm takes the program-wide level unit.
                                        x.UserUnit = this.ProgrammingData.LevelUnit;
                                        // Raised on this view model once for each alarm that
                                        // matched, not on the alarm itself.
                                        this.OnPropertyChanged("TriggerValue");
                                    }
                                }
                            }
                        }

                        break;

                    // The same pattern as LevelUnit, for the Velocity, PointVelocity and
                    // AvgVelocity channel types.
                    case "VelocityUnit":
                        if (this.EnabledChannelAlarms != null)
                        {
                            foreach (ChannelAlarm x in this.EnabledChannelAlarms)
                            {
                                if (x != null)
                                {
                                    if (x.ChannelAlarmManager.Owner.ChannelType == ChannelType.Velocity
                                       || x.ChannelAlarmManager.Owner.ChannelType == ChannelType.PointVelocity
                                       || x.ChannelAlarmManager.Owner.ChannelType == ChannelType.AvgVelocity)
                                    {
                                        x.UserUnit = this.ProgrammingData.VelocityUnit;
                                        this.OnPropertyChanged("TriggerValue");
                                    }
                                }
                            }
                        }

                        break;

                    // Only Flow channel alarms take the flow unit. The null test and the type test
                    // are combined in one condition.
                    case "FlowUnit":
                        if (this.EnabledChannelAlarms != null)
                        {
                            foreach (ChannelAlarm x in this.EnabledChannelAlarms)
                            {
                                if (x != null && x.ChannelAlarmManager.Owner.ChannelType == ChannelType.Flow)
                                {
                                    x.UserUnit = this.ProgrammingData.FlowUnit;
                                    this.OnPropertyChanged("TriggerValue");
                                }
                            }
                        }

                        break;

                    // Only Temperature channel alarms take the temperature unit.
                    case "TemperatureUnit":
                        if (this.EnabledChannelAlarms != null)
                        {
                            foreach (ChannelAlarm x in this.EnabledChannelAlarms)
                            {
                                if (x != null && x.ChannelAlarmManager.Owner.ChannelType == ChannelType.Temperature)
                                {
                                    x.UserUnit = this.ProgrammingData.TemperatureUnit;
                                    this.OnPropertyChanged("TriggerValue");
                                }
                            }
                        }

                        break;

                    // Only Rain channel alarms take the rain unit. The same Rain type enables
                    // IsRainChannelEnabled.
                    case "RainUnit":
                        if (this.EnabledChannelAlarms != null)
                        {
                            foreach (ChannelAlarm x in this.EnabledChannelAlarms)
                            {
                                if (x != null && x.ChannelAlarmManager.Owner.ChannelType == ChannelType.Rain)
                                {
                                    x.UserUnit = this.ProgrammingData.RainUnit;
                                    this.OnPropertyChanged("TriggerValue");
                                }
                            }
                        }

                        break;

                    // A null or empty property name means every property may have changed, so the
                    // channel alarm list is fully rebuilt, as it is for the sensor and channel
                    // properties and for the logged channel list (an analog input ticked or unticked).
                    case null:
                    // In a switch on a string, case null matches a null PropertyName, and case ""
                    // matches an empty one.
                    case "":
                    case "Port0Sensor":
                    case "Port1Sensor":
                    case "Port2Sensor":
                    case "Port3Sensor":
                    case "Port4Sensor":
                    case "Channels":
                    case "LoggedChannelListChanged":
                    case "ChannelAlarms":
                    case "PulseModeEnabled":
                        // The rebuild replaces every ChannelAlarm wrapper. Afterwards the first
                        // enabled alarm is selected when the view has no current item.
                        this.UpdateChannelAlarmList();
                        break;

                    default:
                        // Any other property name is ignored, but is still reported as handled.
                        break;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Updates the system alarm list.
        /// </summary>
        public void UpdateSystemAlarms()
        {
            // Copies entries by index into SystemAlarmsInfo, stopping at whichever array or list
            // is shorter. For example, with 12 list entries and an info array of length 10,
            // indices 0 to 9 are copied and the rest are skipped.
            for (int i = 0; i < this.SystemAlarmList.Count; i++)
            {
                if (i >= this.ProgrammingData.SystemAlarmSettings.SystemAlarmsInfo.Length)
                {
                    break;
                }

                // ToArray()[i] yields the same element as SystemAlarmList[i]. The info slot then
                // refers to that SystemAlarm object.
                this.ProgrammingData.SystemAlarmSettings.SystemAlarmsInfo[i] = this.SystemAlarmList.ToArray()[i];
                // Only entries with a chosen action write into SystemAlarms[i]. Entries without
                // one leave the previous action and source in that slot. SystemAlarms must have at
                // least as many elements as the highest index written.
                if (this.ProgrammingData.SystemAlarmSettings.SystemAlarmsInfo[i].SelectedAlarmActionType != null)
                {
                    // The action comes from the selected comparable wrapper, and the source from
                    // the entry's own settings record.
                    this.ProgrammingData.SystemAlarmSettings.SystemAlarms[i].AlarmAction = ProgrammingData.SystemAlarmSettings.SystemAlarmsInfo[i].SelectedAlarmActionType.AlarmActionType;
                    this.ProgrammingData.SystemAlarmSettings.SystemAlarms[i].AlarmSource = ProgrammingData.SystemAlarmSettings.SystemAlarmsInfo[i].SystemAlarmInfo.AlarmSource;
                }
            }

            // Re-runs the filter over ActiveSystemAlarms, since nothing above raises a change the
            // view would see.
            this.EnabledSystemAlarms.Refresh();
        }

        /// <summary>
        /// Method for adding an alarm to the list.
        /// </summary>
        /// <param name="type">Type of alarm.</param>
        /// <param name="name">Name of alarm.</param>
        /// <param name="actionType">Action for alarm.</param>
        /// <param name="viewModel">The view model.</param>
        public void AddAlarm(SystemAlarmSourceType type, string name, AlarmActionType actionType, ProgramAlarmsViewModel viewModel)
       {
            // Built the same way as the fixed entries in AddSystemAlarms, but with the caller's
            // source and name. The settings record's AlarmAction stays None here. The chosen
            // action is carried by SelectedAlarmActionType, which UpdateSystemAlarms later copies
            // into SystemAlarms.
            SystemAlarm alarm = new SystemAlarm(this, name);
            alarm.SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            alarm.SystemAlarmInfo.AlarmSource = type;
            alarm.SystemAlarmInfo.AlarmAction = AlarmActionType.None;
            // Appended after any existing entries, so its position in SystemAlarmList is the index
            // UpdateSystemAlarms uses when it writes SystemAlarmsInfo and SystemAlarms.
            this.SystemAlarmList.Add(alarm);
            // The entry is enabled and its action set only after it is in the list.
            alarm.IsEnabled = true;
            alarm.SelectedAlarmActionType = new Comparables.AlarmActionTypeComparable(actionType);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clears the system alarms.
        /// </summary>
        private void ClearSystemAlarms()
        {
            // Empties the active list that the system alarm view displays.
            this.ProgrammingData.ActiveSystemAlarms.Clear();
            // The count is read from the view on demand, so bindings must be told that it changed.
            this.OnPropertyChanged("EnabledSystemAlarmCount");
            // Array.Clear resets every element of SystemAlarms to its default value and keeps the
            // array's length.
            Array.Clear(this.ProgrammingData.SystemAlarms, 0, this.ProgrammingData.SystemAlarms.Length);
        }

        /// <summary>
        /// Method for loading the system alarms.
        /// </summary>
        private void LoadSystemAlarms()
        {
            // AddSystemAlarms clears the list again before filling it, so this clear is repeated
            // work.
            this.SystemAlarmList.Clear();

            this.AddSystemAlarms();

            // MoveCurrentToFirst runs only when the view shows at least one item. If it changes
            // the current item, OnSystemAlarmCurrentChanged updates CurrentSystemAlarm.
            if (this.EnabledSystemAlarms.IsEmpty == false)
            {
                this.EnabledSystemAlarms.MoveCurrentToFirst();
            }

            // The view wraps ActiveSystemAlarms rather than SystemAlarmList, so it is refreshed
            // explicitly to re-apply the filter.
            this.EnabledSystemAlarms.Refresh();
            this.OnPropertyChanged("EnabledSystemAlarmCount");
        }

        /// <summary>
        /// Method for filtering the items in the list.
        /// </summary>
        /// <param name="item">Item in the list.</param>
        /// <returns>Boolean value.</returns>
        private static bool EnabledSystemAlarm(object item)
        {
            // Items that are not ActiveSystemAlarm, and null items, are hidden by the filter.
            ActiveSystemAlarm systemAlarm = item as ActiveSystemAlarm;

            return systemAlarm != null && systemAlarm.IsEnabled;
        }

        /// <summary>
        /// Called when a system alarm has the IsEnabled value change.
        /// </summary>
        public void SystemAlarmsIsEnabledChanged()
        {
            // Must be called whenever a system alarm's IsEnabled changes. The view re-applies its
            // filter only on Refresh and does not watch item properties.
            this.EnabledSystemAlarms.Refresh();
            this.OnPropertyChanged("EnabledSystemAlarmCount");
            // CurrentSystemAlarm is raised even though its value is unchanged, so bindings re-read
            // the selected alarm.
            this.OnPropertyChanged("CurrentSystemAlarm");
            ((DelegateCommand)this.AddSystemAlarmCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)this.DeleteSystemAlarmCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Method for adding the system alarms to the view model list.
        /// </summary>
        private void AddSystemAlarms()
        {
            // Rebuilds the fixed table of twelve entries, positions 0 to 11, which
            // UpdateSystemAlarms copies into SystemAlarmsInfo by index. The hard-coded indices
            // below hold only because the list is empty after this Clear.
            this.SystemAlarmList.Clear();

            // Each entry follows three steps: add a SystemAlarm named from the resources, attach a
            // new settings record with its source, and start its action at None.
            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramAlarmsView_LowMainPower));
            this.SystemAlarmList[0].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[0].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.MainPower;
            this.SystemAlarmList[0].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            // The sensor timeout entry takes position 1.
            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramAlarmsView_SensorTimeout));
            this.SystemAlarmList[1].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[1].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.SensorTimeOut;
            this.SystemAlarmList[1].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            // Positions 2 and 3 are the two internal digital inputs.
            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsInternalView_DigitalLabel1));
            this.SystemAlarmList[2].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[2].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.InternalDigitalInput1;
            this.SystemAlarmList[2].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsInternalView_DigitalLabel2));
            this.SystemAlarmList[3].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[3].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.InternalDigitalInput2;
            this.SystemAlarmList[3].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            // Positions 4 and onward are IO9000 digital inputs, following the same three steps.
            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel1));
            this.SystemAlarmList[4].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[4].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.IO9000DigitalInput1;
            this.SystemAlarmList[4].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel2));
            this.SystemAlarmList[5].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[5].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.IO9000DigitalInput2;
            this.SystemAlarmList[5].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel3));
            this.SystemAlarmList[6].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[6].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.IO9000DigitalInput3;
            this.SystemAlarmList[6].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel4));
            this.SystemAlarmList[7].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[7].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.IO9000DigitalInput4;
            this.SystemAlarmList[7].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel3));
            this.SystemAlarmList[8].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[8].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.IO9000DigitalInput3;
            this.SystemAlarmList[8].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel4));
            this.SystemAlarmList[9].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[9].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.IO9000DigitalInput4;
            this.SystemAlarmList[9].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel3));
            this.SystemAlarmList[10].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[10].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.IO9000DigitalInput3;
            this.SystemAlarmList[10].SystemAlarmInfo.AlarmAction = AlarmActionType.None;

            this.SystemAlarmList.Add(new SystemAlarm(this, Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel4));
            this.SystemAlarmList[11].SystemAlarmInfo = new Modbus.Garlavia.FS950.ProgramSettings.SystemAlarm();
            this.SystemAlarmList[11].SystemAlarmInfo.AlarmSource = SystemAlarmSourceType.IO9000DigitalInput4;
            this.SystemAlarmList[11].SystemAlarmInfo.AlarmAction = AlarmActionType.None;
        }

        /// <summary>
        /// Updates the channel alarms list.
        /// </summary>
        public void UpdateChannelAlarmList()
        {
            // Clear raises a reset on the filtered view, and every wrapper is rebuilt. Previous
            // ChannelAlarm objects, and any selection pointing at them, are dropped.
            this.ChannelAlarmList.Clear();

            // Order is Port0 to Port4, each in channel order and then alarm order, followed by the
            // internal analog input, then IO9000 inputs A and B. SelectMany flattens the channels'
            // alarms, so two channels with 2 and 3 alarms add 5 wrappers.
            foreach (ChannelAlarmManager x in this.ProgrammingData.Port0Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
            {
                this.ChannelAlarmList.Add(new ChannelAlarm(this, x));
            }

            // Port1 uses nested loops, but the resulting order is the same as the SelectMany form
            // used for the other ports.
            foreach (SensorChannelManager x in this.ProgrammingData.Port1Sensor.Channels)
            {
                foreach (ChannelAlarmManager y in x.ChannelAlarms)
                {
                    this.ChannelAlarmList.Add(new ChannelAlarm(this, y));
                }
            }

            foreach (ChannelAlarmManager x in this.ProgrammingData.Port2Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
            {
                this.ChannelAlarmList.Add(new ChannelAlarm(this, x));
            }

            foreach (ChannelAlarmManager x in this.ProgrammingData.Port3Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
            {
                this.ChannelAlarmList.Add(new ChannelAlarm(this, x));
            }

            foreach (ChannelAlarmManager x in this.ProgrammingData.Port4Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
            {
                this.ChannelAlarmList.Add(new ChannelAlarm(this, x));
            }

            // The internal analog input contributes alarms only when its settings report IsEnabled
            // true and Type false.
            if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled &&
                !this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.Type)
            {
                foreach (ChannelAlarmManager channelAlarm in this.ProgrammingData.AnalogInputInternalChannelManager.ChannelAlarms)
                {
                    this.ChannelAlarmList.Add(new ChannelAlarm(this, channelAlarm));
                }
            }

            // Io9000AnalogInputSettings must hold at least two entries. Index 0 gates the A
            // channel manager and index 1 gates the B channel manager.
            if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled)
            {
                foreach (ChannelAlarmManager channelAlarm in this.ProgrammingData.AnalogInputAChannelManager.ChannelAlarms)
                {
                    this.ChannelAlarmList.Add(new ChannelAlarm(this, channelAlarm));
                }
            }

            if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled)
            {
                foreach (ChannelAlarmManager channelAlarm in this.ProgrammingData.AnalogInputBChannelManager.ChannelAlarms)
                {
                    this.ChannelAlarmList.Add(new ChannelAlarm(this, channelAlarm));
                }
            }

            // The rebuild changes the enabled count, which is computed on read, so the change is
            // announced here.
            this.OnPropertyChanged("EnabledChannelAlarmCount");

            // The first enabled alarm is selected only when the view has no current item. An
            // existing current position is left alone.
            if (!this.EnabledChannelAlarms.IsEmpty && this.EnabledChannelAlarms.CurrentPosition < 0)
            {
                this.EnabledChannelAlarms.MoveCurrentToFirst();
            }
        }

        /// <summary>
        /// Notifies the bindings of the channel alarm actions.
        /// </summary>
        private void ClearChannelAlarms()
        {
            // Notify any bindings that might have existed
            this.OnPropertyChanged("IsActivateInternalRelay1");
            this.OnPropertyChanged("IsActivateInternalRelay2");
            this.OnPropertyChanged("IsActivateIO9000Relay1");
            this.OnPropertyChanged("IsActivateIO9000Relay2");
            this.OnPropertyChanged("IsActivateIO9000Relay3");
            this.OnPropertyChanged("IsActivateIO9000Relay4");
            this.OnPropertyChanged("IsActivateInternalDigitalOutput1");
            this.OnPropertyChanged("IsActivateInternalDigitalOutput2");
            this.OnPropertyChanged("IsActivateIo9000DigitalOutput1");
            this.OnPropertyChanged("IsActivateIo9000DigitalOutput2");
            this.OnPropertyChanged("IsActivateIo9000DigitalOutput3");
            this.OnPropertyChanged("IsActivateIo9000DigitalOutput4");
            if (this.CurrentChannelAlarm != null)
            {
                this.CurrentChannelAlarm.UpdateAlarmActionTypeList();
            }

            foreach (ChannelAlarm cha in this.ChannelAlarmList.Where(channel => channel.ActivateInternalRelay1 || channel.ActivateInternalRelay2 || channel.ActivateIO9000Relay1 || channel.ActivateIO9000Relay2 ||
                                                              channel.ActivateIO9000Relay3 || channel.ActivateIO9000Relay4 || channel.ActivateInternalDigitalOutput1 || channel.ActivateInternalDigitalOutput2 ||
                                                              channel.ActivateIo9000DigitalOutput1 || channel.ActivateIo9000DigitalOutput2 || channel.ActivateIo9000DigitalOutput3 || channel.ActivateIo9000DigitalOutput4))
            {
            }
        }

        /// <summary>
        /// Method for filtering the items in the list.
        /// </summary>
        /// <param name="item">Item in the list.</param>
        /// <returns>Boolean value.</returns>
        private static bool EnabledChannelAlarm(object item)
        {
            // Items that are not ChannelAlarm, and null items, are hidden.
            ChannelAlarm channelAlarm = item as ChannelAlarm;

            return channelAlarm != null && channelAlarm.IsEnabled;
        }

        /// <summary>
        /// Called when a channel alarm has the IsEnabled value change.
        /// </summary>
        public void ChannelAlarmsIsEnabledChanged()
        {
            // Must be called when a channel alarm's IsEnabled changes, because the filter is
            // re-applied only on Refresh. The add and delete commands are then re-queried, since
            // the count and selection may have moved.
            this.EnabledChannelAlarms.Refresh();
            this.OnPropertyChanged("EnabledChannelAlarmCount");
            this.OnPropertyChanged("CurrentChannelAlarm");
            ((DelegateCommand)this.AddChannelAlarmCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)this.DeleteChannelAlarmCommand).RaiseCanExecuteChanged();
        }
        #endregion

        #region Add Channel Alarm Command

        /// <summary>
        /// Gets the add channel alarm command.
        /// </summary>
        public ICommand AddChannelAlarmCommand
        {
            get
            {
                // The command is created on first read and then reused. Its canExecute delegate is
                // re-evaluated only when RaiseCanExecuteChanged is called, which is why every
                // change to the count or the selection calls it.
                return this._addChannelAlarmCommand ??
                    (this._addChannelAlarmCommand =
                    new DelegateCommand(this.OnAddChannelAlarmCommand, this.AddChannelAlarmCommandEnabled));
            }
        }

        /// <summary>
        /// Method for calculating if the command is enabled.
        /// </summary>
        /// <returns>Boolean value.</returns>
        private bool AddChannelAlarmCommandEnabled()
        {
            // Caps enabled channel alarms at 32. With 31 enabled the command is available, and
            // with 32 it is not.
            return this.EnabledChannelAlarmCount < 32;
        }

        /// <summary>
        /// Method for handling the command.
        /// </summary>
        private void OnAddChannelAlarmCommand()
        {
           // At least one supported channel must be logged. Otherwise a warning box is shown and
           // no dialog opens.
           if (this.ProgrammingData.SupportedChannels.Count(x => x.IsLogged) < 1)
            {
                this._commonDialog.ShowMessageBox(
                         Application.Current.MainWindow,
                         Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Dialogs_AddChannelAlarmDialogView_Message,
                         Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_ViewModels_ProgramAlarmsViewModel_NoLogChannelsTitle,
                         MessageBoxButton.OK,
                         MessageBoxImage.Warning);
                return;
            }

            // The dialog receives the program data and this view model. The refresh and
            // notifications that follow pick up whatever alarms it enabled.
            this._fS950Dialog.ShowAddChannelAlarmDialog(Application.Current.MainWindow, this.ProgrammingData, this);
            // The filter is re-applied because the dialog may have changed IsEnabled on alarm
            // slots.
            this.EnabledChannelAlarms.Refresh();
            ((DelegateCommand)this.AddChannelAlarmCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)this.DeleteChannelAlarmCommand).RaiseCanExecuteChanged();
            // Announces the recalculated enabled count to bindings.
            this.OnPropertyChanged("EnabledChannelAlarmCount");
        }
        #endregion

        #region Delete Channel Alarm Command

        /// <summary>
        /// Gets the delete channel alarm command.
        /// </summary>
        public ICommand DeleteChannelAlarmCommand
        {
            get
            {
                return this._deleteChannelAlarmCommand ??
                    (this._deleteChannelAlarmCommand =
                    new DelegateCommand(this.OnDeleteChannelAlarmCommand, this.DeleteChannelAlarmCommandEnabled));
            }
        }

        /// <summary>
        /// Method for calculating if the command is enabled.
        /// </summary>
        /// <returns>Boolean value.</returns>
        private bool DeleteChannelAlarmCommandEnabled()
        {
            // Delete needs a selected alarm. OnDeleteChannelAlarmCommand relies on this and
            // dereferences CurrentChannelAlarm without a check.
            return this.CurrentChannelAlarm != null;
        }

        /// <summary>
        /// Method for handling the command.
        /// </summary>
        private void OnDeleteChannelAlarmCommand()
        {
            // Deleting only disables the slot. The wrapper stays in ChannelAlarmList and drops out
            // of the filtered view.
            this.CurrentChannelAlarm.IsEnabled = false;
            // Refreshing applies the filter so the disabled alarm disappears from the view.
            this.EnabledChannelAlarms.Refresh();
            ((DelegateCommand)this.AddChannelAlarmCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)this.DeleteChannelAlarmCommand).RaiseCanExecuteChanged();
            this.OnPropertyChanged("EnabledChannelAlarmCount");
            // The |= keeps any modification flags already set and adds DestructiveModified.
            this.ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
        }
        #endregion

        #region Add System Alarm Command

        /// <summary>
        /// Gets the add system alarm command.
        /// </summary>
        public ICommand AddSystemAlarmCommand
        {
            get
            {
                return this._addSystemAlarmCommand ??
                    (this._addSystemAlarmCommand =
                    new DelegateCommand(this.OnAddSystemAlarmCommand, this.AddSystemAlarmCommandEnabled));
            }
        }

        /// <summary>
        /// Method for calculating if the command is enabled.
        /// </summary>
        /// <returns>Boolean value.</returns>
        private bool AddSystemAlarmCommandEnabled()
        {
            // The same 32-entry cap as channel alarms, counted over enabled active system alarms.
            return this.EnabledSystemAlarmCount < 32;
        }

        /// <summary>
        /// Method for handling the command.
        /// </summary>
        private void OnAddSystemAlarmCommand()
        {
            // The dialog receives the program data and this view model. The refresh afterwards
            // picks up whatever it added or enabled.
            this._fS950Dialog.ShowAddSystemAlarmDialog(Application.Current.MainWindow, this.ProgrammingData, this);
            this.EnabledSystemAlarms.Refresh();
            ((DelegateCommand)this.AddSystemAlarmCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)this.DeleteSystemAlarmCommand).RaiseCanExecuteChanged();
            this.OnPropertyChanged("EnabledSystemAlarmCount");
        }
        #endregion

        #region Delete System Alarm Command

        /// <summary>
        /// Gets the delete system alarm command.
        /// </summary>
        public ICommand DeleteSystemAlarmCommand
        {
            get
            {
                return this._deleteSystemAlarmCommand ??
                    (this._deleteSystemAlarmCommand =
                    new DelegateCommand(this.OnDeleteSystemAlarmCommand, this.DeleteSystemAlarmCommandEnabled));
            }
        }

        /// <summary>
        /// Method for calculating if the command is enabled.
        /// </summary>
        /// <returns>Boolean value.</returns>
        private bool DeleteSystemAlarmCommandEnabled()
        {
            // Delete needs a selected system alarm, because OnDeleteSystemAlarmCommand uses
            // CurrentSystemAlarm without a check.
            return this.CurrentSystemAlarm != null;
        }

        /// <summary>
        /// Method for handling the command.
        /// </summary>
        private void OnDeleteSystemAlarmCommand()
        {
            // Unlike channel alarm deletion, the entry is both disabled and removed from
            // ActiveSystemAlarms.
            this.CurrentSystemAlarm.IsEnabled = false;
            this.ProgrammingData.ActiveSystemAlarms.Remove(this.CurrentSystemAlarm);
            this.EnabledSystemAlarms.Refresh();
            ((DelegateCommand)this.AddSystemAlarmCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)this.DeleteSystemAlarmCommand).RaiseCanExecuteChanged();
            this.OnPropertyChanged("EnabledSystemAlarmCount");
            // Marks the program settings as destructively modified, keeping any flags already set.
            this.ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Method for handling the channel alarm current changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnChannelAlarmCurrentChanged(object sender, EventArgs e)
        {
            // The view only ever holds ChannelAlarm items, so the cast yields either an alarm or
            // null. Null occurs when no item is current, and it turns the delete command off. The
            // setter has already raised CurrentChannelAlarm, and it is raised once more below.
            this.CurrentChannelAlarm = (ChannelAlarm)this.EnabledChannelAlarms.CurrentItem;
            ((DelegateCommand)this.AddChannelAlarmCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)this.DeleteChannelAlarmCommand).RaiseCanExecuteChanged();
            this.OnPropertyChanged("CurrentChannelAlarm");
            if (this.CurrentChannelAlarm != null)
            {
                // Refreshes the selected alarm's action choices after the commands have been
                // re-queried.
                this.CurrentChannelAlarm.UpdateAlarmActionTypeList();
            }
        }

        /// <summary>
        /// Method for handling the system alarm current changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSystemAlarmCurrentChanged(object sender, EventArgs e)
        {
            // The filter admits only ActiveSystemAlarm items, so CurrentItem is either one of them
            // or null.
            this.CurrentSystemAlarm = (ActiveSystemAlarm)this.EnabledSystemAlarms.CurrentItem;
            ((DelegateCommand)this.AddSystemAlarmCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)this.DeleteSystemAlarmCommand).RaiseCanExecuteChanged();
            if (this.CurrentSystemAlarm != null)
            {
                // Rebuilds the selected system alarm's action list before bindings are told of the
                // new selection.
                this.CurrentSystemAlarm.UpdateAlarmActionList();
            }

            // Raised after UpdateAlarmActionList, so bindings read the alarm with its refreshed
            // action list.
            this.OnPropertyChanged("CurrentSystemAlarm");
        }
        #endregion

        /// <summary>
        /// Local value of the dialog service.
        /// </summary>
        private readonly ICommonDialogService _commonDialog;

        /// <summary>
        /// Local value of the FS950 dialog service.
        /// </summary>
        private readonly Garlavia.Melmedor.FS950.Dialogs.IFS950DialogService _fS950Dialog;

        /// <summary>
        /// Gets or sets the enabled channel alarms.
        /// </summary>
        private readonly ICollectionView _enabledChannelAlarms;

        /// <summary>
        /// Local value of the current channel alarm.
        /// </summary>
        private ChannelAlarm _currentChannelAlarm;

        /// <summary>
        /// Gets or sets the enabled system alarms.
        /// </summary>
        private readonly ICollectionView _enabledSystemAlarms;

        /// <summary>
        /// Gets or sets the current system alarm.
        /// </summary>
        private ActiveSystemAlarm _currentSystemAlarm;
        #region Commands

        /// <summary>
        /// Local value of the add channel alarm.
        /// </summary>
        private ICommand _addChannelAlarmCommand;

        /// <summary>
        /// Local value of the delete channel alarm.
        /// </summary>
        private ICommand _deleteChannelAlarmCommand;

        /// <summary>
        /// Local value of the add system alarm.
        /// </summary>
        private ICommand _addSystemAlarmCommand;

        /// <summary>
        /// Local value of the delete system alarm.
        /// </summary>
        private ICommand _deleteSystemAlarmCommand;
        #endregion
    }
}
