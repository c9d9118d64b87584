namespace Garlavia.Melmedor.FS950.Dialogs.AddChannelAlarmDialog
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Input;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.FS950.ViewModels;
    using Garlavia.Melmedor.Infrastructure.ViewModels;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// ViewModel of AddChannelAlarmDialog.
    /// </summary>
    public class AddChannelAlarmDialogViewModel : ViewModelBase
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
        /// Available channels list (backing store for AvailableChannels).
        /// </summary>
        private readonly ICollectionView _availableChannels;

        /// <summary>
        /// Selected channel (backing store for the SelectedChannel).
        /// </summary>
        private SensorChannelManager _selectedChannel;

        /// <summary>
        /// Backing store for AlarmTriggerType property.
        /// </summary>
        private int _alarmTriggerType;

        /// <summary>
        /// Ok Command (backing store for OkCommand).
        /// </summary>
        private DelegateCommand _okCommand;

        /// <summary>
        /// Gets or sets program alarms view model.
        /// </summary>
        private ProgramAlarmsViewModel ProgramAlarmsViewModel { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddChannelAlarmDialogViewModel"/> class.
        /// </summary>
        /// <param name="programmingData">Reference to programming data.</param>
        /// <param name="programAlarmsViewModel">Reference to program alarms  view model.</param>
        public AddChannelAlarmDialogViewModel(IProgrammingData programmingData, ProgramAlarmsViewModel programAlarmsViewModel)
        {
            _enUSCulture = CultureInfo.GetCultureInfo("en-US");

            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _logger.Log("Creating AddChannelAlarmDialogViewModel.", Category.Debug, Priority.None);

            ProgrammingData = programmingData;

            ProgramAlarmsViewModel = programAlarmsViewModel;

            // Trigger Hi is the default. Selecting a rain channel switches it to Rain1, and
            // selecting another channel after a rain channel switches it back to Hi.
            AlarmTriggerType = (int)ChannelAlarmTriggerType.Hi;

            // Get the ICollectionView for sensor channels collection.
            _availableChannels = CollectionViewSource.GetDefaultView(this.ProgrammingData.SupportedChannels);

            // Filter the channels collection so that only logged channels are shown.
            AvailableChannels.Filter = LoggedChannelFilter;

            // Hook the AvailableChannels currently selected item CurrentChanged event.
            AvailableChannels.CurrentChanged += this.OnAvailableChannelsCurrentChanged;
            _logger.Log("AddChannelAlarmDialogViewModel created successfully.", Category.Debug, Priority.None);

            // The first logged channel is picked so the Ok command is enabled at once. If no
            // channel is logged, FirstOrDefault returns null and Ok stays disabled.
            if (ProgrammingData.SupportedChannels.Count > 0)
            {
                var selected = ProgrammingData.SupportedChannels.FirstOrDefault(ch => ch.IsLogged);
                SelectedChannel = selected;
            }
        }

        /// <summary>
        /// Gets or sets programming data.
        /// </summary>
        private IProgrammingData ProgrammingData { get; set; }

        #region Bindable Properties

        /// <summary>
        /// Gets available channels list.
        /// </summary>
        public ICollectionView AvailableChannels
        {
            get { return _availableChannels; }
        }

        /// <summary>
        /// Gets or sets currently selected channel.
        /// </summary>
        public SensorChannelManager SelectedChannel
        {
            get
            {
                return _selectedChannel;
            }

            set
            {
                var wasRainChannel = this.IsRainChannelEnabled;
                _selectedChannel = value;
                this.OnPropertyChanged("SelectedChannel");

                // This runs on every selection, so choosing a rain channel overwrites any trigger
                // type the user picked earlier.
                if (this.SelectedChannel != null && this.SelectedChannel.ChannelType == ChannelType.Rain)
                {
                    AlarmTriggerType = (int)ChannelAlarmTriggerType.Rain1;
                }
                else if (this.SelectedChannel != null && wasRainChannel)
                {
                    AlarmTriggerType = (int)ChannelAlarmTriggerType.Hi;
                }

                // Both flags derive from SelectedChannel, so they have to be re-raised on every
                // selection change.
                this.OnPropertyChanged("IsRainChannelEnabled");
                this.OnPropertyChanged("IsAlarmsEnabled");
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets or sets alarm trigger type.
        /// </summary>
        public int AlarmTriggerType
        {
            get
            {
                return _alarmTriggerType;
            }

            set
            {
                _alarmTriggerType = value;
                this.OnPropertyChanged("AlarmTriggerType");
                ((DelegateCommand)OkCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether rain channel is enabled.
        /// </summary>
        public bool IsRainChannelEnabled
        {
            get
            {
                return this.SelectedChannel != null && this.SelectedChannel.ChannelType == ChannelType.Rain;
            }
        }

        /// <summary>
        /// Gets a value indicating wheter alarms are enabled.
        /// </summary>
        public bool IsAlarmsEnabled
        {
            get
            {
                return this.SelectedChannel != null && this.SelectedChannel.ChannelType != ChannelType.Rain;
            }
        }
        #endregion

        /// <summary>
        /// Used to filter the "logged" channels.
        /// </summary>
        /// <param name="item">Collection item.</param>
        /// <returns>True if channel is logged, false otherwise.</returns>
        private static bool LoggedChannelFilter(object item)
        {
            var channelManager = item as SensorChannelManager;
            return channelManager != null && channelManager.IsLogged;
        }

        /// <summary>
        /// Gets Ok command.
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand = new DelegateCommand(this.OkExecute, this.OkCanExecute));
            }
        }

        /// <summary>
        /// Executed when the Ok button is pressed/invoked.
        /// </summary>
        private void OkExecute()
        {
            _logger.Log(string.Format(_enUSCulture, "AddChannelAlarmDialogViewModel.OkExecute(). ChannelName: {0}, AlarmTriggerType: {1}", SelectedChannel.ChannelName, AlarmTriggerType), Category.Debug, Priority.None);
            // This is deferred LINQ over ChannelAlarms. Adding to that collection inside the loop
            // is allowed only because the loop breaks right after the first item.
            var alarms = this.SelectedChannel.ChannelAlarms.Where(ch => (int)ch.TriggerType == this.AlarmTriggerType);
            foreach (var alarm in alarms)
            {
                // The channel type chooses which ProgrammingData unit is stored on the alarm.
                // Types not listed here fall through to the last branch, which sets no unit.
                if (alarm.Owner.ChannelType == ChannelType.Level || alarm.Owner.ChannelType == ChannelType.LevelAV || alarm.Owner.ChannelType == ChannelType.Tank || alarm.Owner.ChannelType == ChannelType.Distance)
                {
                    if (alarm.IsEnabled)
                    {
                        // If the matching alarm is already enabled, a second alarm with the same
                        // trigger is added instead of changing the existing one.
                        var _newChAlarm = new ChannelAlarmManager(this.SelectedChannel, (ChannelAlarmTriggerType)this.AlarmTriggerType);
                        _newChAlarm.UserUnit = ProgrammingData.LevelUnit;
                        _newChAlarm.IsEnabled = true;
                        SelectedChannel.ChannelAlarms.Add(_newChAlarm);
                        ProgramAlarmsViewModel.UpdateChannelAlarmList();
                    }
                    else
                    {
                        // If the matching alarm is not enabled, it is reused. It receives the
                        // current unit here and is enabled after the branches.
                        alarm.UserUnit = ProgrammingData.LevelUnit;
                    }
                }
                else if (alarm.Owner.ChannelType == ChannelType.Velocity || alarm.Owner.ChannelType == ChannelType.VelocityAV || alarm.Owner.ChannelType == ChannelType.WaterVelocity)
                {
                    if (alarm.IsEnabled)
                    {
                        var _newChAlarm = new ChannelAlarmManager(this.SelectedChannel, (ChannelAlarmTriggerType)this.AlarmTriggerType);
                        _newChAlarm.UserUnit = ProgrammingData.VelocityUnit;
                        _newChAlarm.IsEnabled = true;
                        SelectedChannel.ChannelAlarms.Add(_newChAlarm);
                        ProgramAlarmsViewModel.UpdateChannelAlarmList();
                    }
                    else
                    {
                        alarm.UserUnit = ProgrammingData.VelocityUnit;
                    }
                }
                else if (alarm.Owner.ChannelType == ChannelType.Flow)
                {
                    if (alarm.IsEnabled)
                    {
                        var _newChAlarm = new ChannelAlarmManager(this.SelectedChannel, (ChannelAlarmTriggerType)this.AlarmTriggerType);
                        _newChAlarm.UserUnit = ProgrammingData.FlowUnit;
                        _newChAlarm.IsEnabled = true;
                        SelectedChannel.ChannelAlarms.Add(_newChAlarm);
                        ProgramAlarmsViewModel.UpdateChannelAlarmList();
                    }
                    else
                    {
                        alarm.UserUnit = ProgrammingData.FlowUnit;
                    }
                }
                else if (alarm.Owner.ChannelType == ChannelType.Temperature)
                {
                    if (alarm.IsEnabled)
                    {
                        var _newChAlarm = new ChannelAlarmManager(this.SelectedChannel, (ChannelAlarmTriggerType)this.AlarmTriggerType);
                        _newChAlarm.UserUnit = ProgrammingData.TemperatureUnit;
                        _newChAlarm.IsEnabled = true;
                        SelectedChannel.ChannelAlarms.Add(_newChAlarm);
                        ProgramAlarmsViewModel.UpdateChannelAlarmList();
                    }
                    else
                    {
                        alarm.UserUnit = ProgrammingData.TemperatureUnit;
                    }
                }
                else if (alarm.Owner.ChannelType == ChannelType.Rain)
                {
                    if (alarm.IsEnabled)
                    {
                        var _newChAlarm = new ChannelAlarmManager(this.SelectedChannel, (ChannelAlarmTriggerType)this.AlarmTriggerType);
                        _newChAlarm.UserUnit = ProgrammingData.RainUnit;
                        _newChAlarm.IsEnabled = true;
                        SelectedChannel.ChannelAlarms.Add(_newChAlarm);
                        ProgramAlarmsViewModel.UpdateChannelAlarmList();
                    }
                    else
                    {
                        alarm.UserUnit = ProgrammingData.RainUnit;
                    }
                }
                else
                {
                    if (alarm.IsEnabled)
                    {
                        var _newChAlarm = new ChannelAlarmManager(this.SelectedChannel, (ChannelAlarmTriggerType)this.AlarmTriggerType);
                        _newChAlarm.IsEnabled = true;
                        SelectedChannel.ChannelAlarms.Add(_newChAlarm);
                        ProgramAlarmsViewModel.UpdateChannelAlarmList();
                    }
                }

                // This runs in every branch, so the first matching alarm always ends up enabled.
                // If no alarm matches the trigger, nothing is added or enabled.
                alarm.IsEnabled = true;
                break;
            }

            // This is marked destructive, unlike the system alarm dialog, which sets
            // NonDestructiveModified.
            ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            this.DoCloseWindow();
        }

        /// <summary>
        /// Determines whether Ok command can be executed or not.
        /// </summary>
        /// <returns>True if command can be executed, false otherwise.</returns>
        private bool OkCanExecute()
        {
            return this.SelectedChannel != null;
        }

        /// <summary>
        /// Executed when currently selected channel for logging changes.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAvailableChannelsCurrentChanged(object sender, EventArgs e)
        {
            SelectedChannel = (SensorChannelManager)AvailableChannels.CurrentItem;
        }
    }
}
