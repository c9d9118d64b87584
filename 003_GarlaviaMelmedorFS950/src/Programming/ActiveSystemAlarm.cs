/*
 * Holds one system alarm for editing: its source, channel name, enabled flag and the action taken
 * when it trips. The actions on offer are rebuilt from the digital output settings of the shared
 * programming data, so only enabled outputs can be chosen. The chosen action is stored as an enum
 * value rather than as a list item, so the choice survives a rebuild of the list. Each change made
 * through the selection marks the programming data as modified.
 */
namespace Garlavia.Melmedor.FS950.Programming
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using Comparables;
    using ExtensionMethods;
    using Infrastructure.ViewModels;
    using Converters;
    using Modbus.Garlavia.FS950.Enumerations;

    public class ActiveSystemAlarm : ViewModelBase
    {
        private ObservableCollection<AlarmActionTypeComparable> _alarmActionTypeList;

        public IProgrammingData ProgrammingData { get; set; }
        /// <summary>
        /// Enum value of the chosen action, looked up in the list by SelectedAlarmActionType; until
        /// an action is chosen it holds the enum's default value.
        /// </summary>
        public AlarmActionType selectedAlarmActionType;

        /// <summary>
        /// ProgrammingData must be assigned before the list is built, because UpdateAlarmActionList
        /// reads its digital output settings.
        /// </summary>
        public ActiveSystemAlarm(IProgrammingData programmingData)
        {
            ProgrammingData = programmingData;
            AlarmActionTypeList = new ObservableCollection<AlarmActionTypeComparable>();
            UpdateAlarmActionList();
        }

        /// <summary>
        /// The list always starts with the same three actions, then adds one entry for each enabled
        /// output in a fixed order. The four IO9000 relays map to two channels of two, so with
        /// relay 3 enabled CH2ACRELAY1 is added, and digital output 4 adds CH2DIGITALOUTPUT2. Each
        /// action is added at most once.
        /// </summary>
        public void UpdateAlarmActionList()
        {
            AlarmActionTypeList.Clear();
            AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.DONOTHING));
            AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.DISABLE));
            AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.INITIATEHOLDCYCLE));
            
            if (ProgrammingData.DigitalOutputSettings.IsInternalAcRelay1Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.ACRELAY1));
            }
            if (ProgrammingData.DigitalOutputSettings.IsInternalAcRelay2Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.ACRELAY2));
            }
            if (ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput1Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.DIGITALOUTPUT1));
            }
            if (ProgrammingData.DigitalOutputSettings.IsInternalDigitalOutput2Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.DIGITALOUTPUT2));
            }
            if (ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay1Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.CH1ACRELAY1));
            }
            if (ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay2Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.CH1ACRELAY2));
            }
            if (ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay3Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.CH2ACRELAY1));
            }
            if (ProgrammingData.DigitalOutputSettings.IsIo9000AcRelay4Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.CH2ACRELAY2));
            }
            if (ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput1Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.CH1DIGITALOUTPUT1));
            }
            if (ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput2Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.CH1DIGITALOUTPUT2));
            }
            if (ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput3Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.CH2DIGITALOUTPUT1));
            }
            if (ProgrammingData.DigitalOutputSettings.IsIo9000DigitalOutput4Enabled)
            {
                AlarmActionTypeList.Add(new AlarmActionTypeComparable(AlarmActionType.CH2DIGITALOUTPUT2));
            }

            // Raising SelectedAlarmActionType makes bound views read the getter again, which finds
            // the stored enum value in the new list; if that output has just been disabled, the
            // getter now returns null.
            OnPropertyChanged("AlarmActionTypeList");
            OnPropertyChanged("SelectedAlarmActionType");
        }

        public bool IsEnabled { get; set; }
        /// <summary>
        /// Callers can set this directly, and the SelectedAlarmActionType setter also writes it;
        /// setting it directly neither changes the selection nor raises notifications.
        /// </summary>
        public AlarmActionType AlarmAction { get; set; }

        public string AlarmActionTypeText
        {
            get
            {
                return AlarmActionTypeConverters.GetAlarmActionType(AlarmAction);
            }
        }

        public SystemAlarmSourceType AlarmSource { get; set; }

        public string ChannelShortName { get; set; }

        public ObservableCollection<AlarmActionTypeComparable> AlarmActionTypeList
        {
            get
            {
                return _alarmActionTypeList;
            }
            set
            {
                _alarmActionTypeList = value;
                OnPropertyChanged("AlarmActionTypeList");
            }
        }

        public AlarmActionTypeComparable SelectedAlarmActionType
        {
            get
            {
                // The match is by enum value, not by object, because every rebuild fills the list
                // with new objects. Each value appears at most once, so SingleOrDefault finds
                // either one item or none.
                AlarmActionTypeComparable retValue = AlarmActionTypeList.Where(x => x.AlarmActionType == selectedAlarmActionType).SingleOrDefault();
                if(retValue == null)
                {
                    return null;
                }
                selectedAlarmActionType = retValue.AlarmActionType;
                return retValue;
            }
            set
            {
                // Choosing the action that is already stored returns early, so a view that sets
                // the same value again does not mark the data modified.
                if(value != null && selectedAlarmActionType == value.AlarmActionType)
                {
                    return;
                }
                // A null value keeps the stored action, but the notifications are still raised and
                // the data is still marked modified.
                if(value != null)
                {
                    selectedAlarmActionType = value.AlarmActionType;
                    AlarmAction = value.AlarmActionType;
                }
                OnPropertyChanged("SelectedAlarmActionType");
                OnPropertyChanged("AlarmActionTypeText");
                // OR-ing in the flag keeps any modified bits that are already set.
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }
    }
}
