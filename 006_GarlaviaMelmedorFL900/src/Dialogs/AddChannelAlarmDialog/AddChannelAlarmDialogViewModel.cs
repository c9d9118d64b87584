/*
 * Lets the user pick a logged channel and an alarm trigger type, then enables the first alarm on
 * that channel whose trigger type matches. The channel list is the default collection view over
 * the programming data's supported channels, filtered down to logged channels, and moving its
 * current item sets SelectedChannel. Changing the channel or the trigger type re-evaluates OK,
 * which is allowed only when no matching alarm on the channel is already enabled.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.NBL.RPTemplate;
using DelegateCommand = Microsoft.Practices.Prism.Commands.DelegateCommand;

namespace Garlavia.Melmedor.FL900.Dialogs.AddChannelAlarmDialog
{
    /// <summary>
    /// ViewModel for the Add Channel Alarm Dialog.
    /// </summary>
    public class AddChannelAlarmDialogViewModel : ViewModelBase
    {
        /// <summary>Used to log information, warnings and error messages.</summary>
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// A fixed en-US culture keeps the debug log text the same whatever the user's locale.
        /// </summary>
        private readonly IFormatProvider _enUSCulture;

        private readonly ICollectionView _availableChannels;

        private SensorChannelManager _selectedChannel;

        private int _alarmTriggerType;

        private ICommand _okCommand;

        public AddChannelAlarmDialogViewModel(IProgrammingData programmingData)
        {
            _enUSCulture = CultureInfo.GetCultureInfo("en-US");
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            _logger.Log("Creating AddChannelAlarmDialogViewModel.", Category.Debug, Priority.None);
            this.ProgrammingData = programmingData;
            // Low (the minimum threshold) is the default trigger type, so the dialog opens with a
            // choice already made.
            this.AlarmTriggerType = (int) TChannelAlarmSettings.eTriggerType.FixedThresholdMinimum;
            // GetDefaultView returns the view WPF shares for this collection, so the filter and
            // the current-item handler set here affect every binding that uses that default view.
            this._availableChannels = CollectionViewSource.GetDefaultView(this.ProgrammingData.SupportedChannels);
            this.AvailableChannels.Filter = LoggedChannelFilter;
            this.AvailableChannels.CurrentChanged += this.OnAvailableChannelsCurrentChanged;
            this._logger.Log("AddChannelAlarmDialogViewModel created successfully.", Category.Debug, Priority.None);
        }

        private IProgrammingData ProgrammingData { get; set; }

        public ICollectionView AvailableChannels => _availableChannels;

        public SensorChannelManager SelectedChannel
        {
            get => _selectedChannel;

            set
            {
                _selectedChannel = value;
                OnPropertyChanged(nameof(SelectedChannel));
                ((DelegateCommand) OkCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Stored as an int and compared with each alarm's TriggerType cast to int, so the bound
        /// value must be an eTriggerType number.
        /// </summary>
        public int AlarmTriggerType
        {
            get => _alarmTriggerType;

            set
            {
                _alarmTriggerType = value;
                OnPropertyChanged(nameof(AlarmTriggerType));
                ((DelegateCommand) OkCommand).RaiseCanExecuteChanged();
            }
        }

        private static bool LoggedChannelFilter(object item)
        {
            SensorChannelManager scm = item as SensorChannelManager;
            // Hides items that are not SensorChannelManager instances as well as unlogged
            // channels.
            return scm != null && scm.IsLogged;
        }

        #region OkCommand

        public ICommand OkCommand =>
            _okCommand ?? (_okCommand =
                new DelegateCommand(this.OkExecute, this.OkCanExecute));

        private void OkExecute()
        {
            this._logger.Log(
                string.Format(_enUSCulture, "AddChannelAlarmDialogViewModel.OkExecute(). ChannelName: {0}, AlarmTriggerType: {1}", this.SelectedChannel.ChannelName, this.AlarmTriggerType),
                Category.Debug,
                Priority.None);
            // The break means only the first matching alarm is enabled, and any further alarms of
            // the same trigger type stay as they were. If none match, nothing changes and the
            // dialog still closes.
            foreach (var alarm in this.SelectedChannel.ChannelAlarms.Where(ch => (int) ch.TriggerType == this.AlarmTriggerType))
            {
                alarm.IsEnabled = true;
                break;
            }

            this.DoCloseWindow();
        }

        private bool OkCanExecute()
        {
            // All returns true on an empty sequence, so a channel with no alarm of the chosen type
            // still enables OK. A channel whose matching alarm is already enabled disables it.
            if (this.SelectedChannel != null)
                return this.SelectedChannel.ChannelAlarms.Where(
                    ch => (int) ch.TriggerType == this.AlarmTriggerType).All(ch => !ch.IsEnabled);

            return false;
        }

        #endregion OkCommand

        /// <summary>
        /// Called whenever the current selected item in the available channel view changes.  Updates the SelectedChannel.
        /// </summary>
        /// <param name="sender">Object that trigged the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAvailableChannelsCurrentChanged(object sender, System.EventArgs e)
        {
            // CurrentItem is null when no item is current, which clears SelectedChannel and
            // disables OK.
            this.SelectedChannel = (SensorChannelManager) this.AvailableChannels.CurrentItem;
        }
    }
}
