using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.FL900.Programming;

using Garlavia.Melmedor.FL900.Dialogs;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.FL900.ViewModels
{
	/// <summary>
	/// Lists the enabled channel alarms of all five sensor ports and adds or disables them, keeping
	/// the add and delete commands in step with the enabled count and selection.
	/// </summary>
	public class ProgramAlarmsViewModel : ViewModelBase
	{
		private readonly ICommonDialogService _commonDialog;
		private readonly IFL900DialogService _fl900Dialog;
		private readonly ICollectionView _enabledChannelAlarms;
    private ChannelAlarm _currentChannelAlarm;
		private ICommand _addChannelAlarmCommand;
		private ICommand _deleteChannelAlarmCommand;
    //
    // Constructor
    //
    public ProgramAlarmsViewModel (IProgrammingData programmingData)
    {
      // Get service locator references
      _commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
      _fl900Dialog = ServiceLocator.Current.GetInstance<IFL900DialogService>();

      // Save properties
      ProgrammingData = programmingData;

      // Create the channel alarm list and filtered collection
      ChannelAlarmList = new ObservableCollection<ChannelAlarm>();
      // The default view is shared by every binding to ChannelAlarmList, so the filter and
      // currency set here apply wherever this list is bound without its own view.
      _enabledChannelAlarms = CollectionViewSource.GetDefaultView(ChannelAlarmList);
      // Alarms stay in the list while disabled; deleting only clears IsEnabled, so the filter is
      // what hides them and what EnabledChannelAlarmCount counts.
      EnabledChannelAlarms.Filter = EnabledChannelAlarm;
      EnabledChannelAlarms.CurrentChanged += OnChannelAlarmCurrentChanged;

      // Update the channel alarm list
      UpdateChannelAlarmList();

      // Register for property changed notification
      PropertyChangedEventManager.AddListener(ProgrammingData, this, String.Empty);
		}

    //
    // Overrides
    //
    protected override void Dispose(bool disposing)
    {
      // Only unhook the weak listener once, and only on an explicit dispose rather than from a
      // finalizer.
      if (!Disposed && disposing)
      {
        // Unregister for property changed notification
        PropertyChangedEventManager.RemoveListener(ProgrammingData, this, String.Empty);
      }

      // Perform any shared dispose
      base.Dispose(disposing);
    }

    /// <summary>
    /// Returns true for any property change event, whether or not the sender or property name leads
    /// to a rebuild.
    /// </summary>
    public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
    {
      // Dispatch the event
      PropertyChangedEventArgs propertyEventArgs = e as PropertyChangedEventArgs;
      if (propertyEventArgs != null)
      {
        // Check for the programming data sender
        if (sender is IProgrammingData)
        {
          // Check for channel list update
          switch (propertyEventArgs.PropertyName)
          {
            // This program event occurs when a category is added or removed.
            case null:
            case "":
              // A null or empty property name means the whole object may have changed, so the list
              // is rebuilt from scratch rather than patched.
              UpdateChannelAlarmList();
              break;
            // This program event occurs when a sensor with channels is added or removed.
            case "Channels":
              UpdateChannelAlarmList();
              break;
            // This program event occurs when a sensor with channels is removed.
            case "Port0Sensor":
              UpdateChannelAlarmList();
              break;
            // This program event occurs when a sensor with channels is removed.
            case "Port1Sensor":
              UpdateChannelAlarmList();
              break;
            // This program event occurs when a sensor with channels is removed.
            case "Port2Sensor":
              UpdateChannelAlarmList();
              break;
            // This program event occurs when a sensor with channels is removed.
            case "Port3Sensor":
              UpdateChannelAlarmList();
              break;
            // This program event occurs when a sensor with channels is removed.
            case "Port4Sensor":
              UpdateChannelAlarmList();
              break;
            default:
              break;
          }
				}

        // Event was handled
        return true;
      }

      // Event was not handled
      return false;
    }

    //
    // Internal properties
    //
    public IProgrammingData ProgrammingData { get; private set; }

    //
    // Bindable properties
    //
    private ObservableCollection<ChannelAlarm> ChannelAlarmList { get; set; }
    public ICollectionView EnabledChannelAlarms
    {
      get { return _enabledChannelAlarms; }
    }
    //
    public ChannelAlarm CurrentChannelAlarm
    {
      get { return _currentChannelAlarm; }
      set
      {
				// No equality check, so every set raises both notifications even when the value is
				// unchanged.
				_currentChannelAlarm = value;
				OnPropertyChanged("CurrentChannelAlarm");
				OnPropertyChanged("IsCurrentChannelAlarmSelected");
			}
		}
    public Boolean IsCurrentChannelAlarmSelected
    {
      get { return CurrentChannelAlarm != null; }
    }
    //
    public Int32 EnabledChannelAlarmCount
    {
      // Counts only items passing the filter, e.g. twenty alarms with sixteen enabled gives 16,
      // which is what the add limit tests.
      get { return EnabledChannelAlarms.Cast<Object>().Count(); }
    }

    //
    // Local methods
    //
    private void UpdateChannelAlarmList ()
    {
      // Clear the channel alarm list
      ChannelAlarmList.Clear();

      // Rebuild the channel collection
      foreach (ChannelAlarmManager channelAlarm in ProgrammingData.Port0Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
      {
        // Each rebuild wraps the managers in new ChannelAlarm objects, so references held from
        // before a rebuild no longer belong to the list.
        ChannelAlarmList.Add(new ChannelAlarm(this, channelAlarm));
      }
      foreach (ChannelAlarmManager channelAlarm in ProgrammingData.Port1Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
      {
        ChannelAlarmList.Add(new ChannelAlarm(this, channelAlarm));
      }
      foreach (ChannelAlarmManager channelAlarm in ProgrammingData.Port2Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
      {
        ChannelAlarmList.Add(new ChannelAlarm(this, channelAlarm));
      }
      foreach (ChannelAlarmManager channelAlarm in ProgrammingData.Port3Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
      {
        ChannelAlarmList.Add(new ChannelAlarm(this, channelAlarm));
      }
      foreach (ChannelAlarmManager channelAlarm in ProgrammingData.Port4Sensor.Channels.SelectMany(channel => channel.ChannelAlarms))
      {
        ChannelAlarmList.Add(new ChannelAlarm(this, channelAlarm));
      }

      // Send notification that the number of alarms could have changed
      OnPropertyChanged("EnabledChannelAlarmCount");

      // Set the current alarm if needed
      if (!EnabledChannelAlarms.IsEmpty && EnabledChannelAlarms.CurrentPosition < 0)
      {
        EnabledChannelAlarms.MoveCurrentToFirst();
      }
    }
    //
    private static Boolean EnabledChannelAlarm (Object item)
    {
      ChannelAlarm channelAlarm = item as ChannelAlarm;

      // Non-ChannelAlarm items are excluded rather than throwing.
      return channelAlarm != null && channelAlarm.IsEnabled;
    }

		//
		// Public methods

		public void ChannelAlarmsIsEnabledChanged ()
		{
			// Refresh the collection
			EnabledChannelAlarms.Refresh();

			// Send notification that the number of alarms could have changed
			OnPropertyChanged("EnabledChannelAlarmCount");

			// Send notification that the current alarm could have changed
			OnPropertyChanged("CurrentChannelAlarm");

			// Check commands states
			((DelegateCommand)AddChannelAlarmCommand).RaiseCanExecuteChanged();
			((DelegateCommand)DeleteChannelAlarmCommand).RaiseCanExecuteChanged();
		}

    //
    // Add Channel Alarm Command
    //
    public ICommand AddChannelAlarmCommand
    {
      get
      {
        if (_addChannelAlarmCommand == null)
        {
          // Created lazily so the methods it wraps are bound once and RaiseCanExecuteChanged
          // always reaches the same instance.
          _addChannelAlarmCommand = new DelegateCommand(OnAddChannelAlarmCommand, AddChannelAlarmCommandEnabled);
				}

        return _addChannelAlarmCommand;
			}
		}
    //
    private Boolean AddChannelAlarmCommandEnabled ()
    {
      // Sixteen enabled alarms is the ceiling; disabled alarms do not count toward it.
      return EnabledChannelAlarmCount < 16;
    }
    //
    private void OnAddChannelAlarmCommand ()
    {
      // Check that there is at least one log channel
      if (ProgrammingData.SupportedChannels.Count(x => x.IsLogged) < 1)
      {
        // Show warning dialog
        _commonDialog.ShowMessageBox(
          Application.Current.MainWindow,
          Resources.FL900_Dialogs_AddChannelAlarmDialogView_Message,
          Resources.FL900_ViewModels_ProgramAlarmsViewModel_NoLogChannelsTitle,
          MessageBoxButton.OK,
          MessageBoxImage.Warning );

        // Don't continue with alarm added
        return;
      }

      // Show the add alarm dialog
      _fl900Dialog.ShowAddChannelAlarmDialog(Application.Current.MainWindow, ProgrammingData);

      // Refresh the collection
      EnabledChannelAlarms.Refresh();

      // Check the commands
      ((DelegateCommand)AddChannelAlarmCommand).RaiseCanExecuteChanged();
      ((DelegateCommand)DeleteChannelAlarmCommand).RaiseCanExecuteChanged();

      // Send notification that the number of alarms could have changed
      OnPropertyChanged("EnabledChannelAlarmCount");
    }

    //
    // Delete Channel Alarm Command
    //
    public ICommand DeleteChannelAlarmCommand
    {
      get
      {
        if (_deleteChannelAlarmCommand == null)
        {
          _deleteChannelAlarmCommand = new DelegateCommand(OnDeleteChannelAlarmCommand, DeleteChannelAlarmCommandEnabled);
        }

        return _deleteChannelAlarmCommand;
      }
    }
    //
    private Boolean DeleteChannelAlarmCommandEnabled()
    {
      // Delete dereferences CurrentChannelAlarm, so it must only run while an alarm is current.
      return CurrentChannelAlarm != null;
    }
    //
    private void OnDeleteChannelAlarmCommand()
    {
      // Set the current channel alarm as disabled
      CurrentChannelAlarm.IsEnabled = false;

      // Refresh the collection
      EnabledChannelAlarms.Refresh();

      // Check the commands
      ((DelegateCommand)AddChannelAlarmCommand).RaiseCanExecuteChanged();
      ((DelegateCommand)DeleteChannelAlarmCommand).RaiseCanExecuteChanged();
      
      // Send notification that the number of alarms could have changed
      OnPropertyChanged("EnabledChannelAlarmCount");
    }

    //
    // View event handlers
    //
    private void OnChannelAlarmCurrentChanged(Object sender, EventArgs e)
    {
      // Set the current channel alarm
      CurrentChannelAlarm = (ChannelAlarm) EnabledChannelAlarms.CurrentItem;

      // Check the commands
      ((DelegateCommand)AddChannelAlarmCommand).RaiseCanExecuteChanged();
      ((DelegateCommand)DeleteChannelAlarmCommand).RaiseCanExecuteChanged();

      // Send notification that the current channel alarm has changed
      OnPropertyChanged("CurrentChannelAlarm");
    }
  }
}
