/*
 * Adapts one group of digital input settings in IProgrammingData for WPF binding: the internal
 * group, where indexes 0 and 1 are used, or the Io9000 group with indexes 0 to 3. The group is
 * chosen once by the isInternal constructor flag. Each enable, trigger and power-source property
 * reads ProgrammingData.DigitalInputSettings in its getter and writes back in its setter. The last
 * value read or written is kept in a backing field, and the setter compares against that field
 * before writing. The instance listens weakly to every property change of ProgrammingData, and
 * ReceiveWeakEvent re-syncs or resets the properties on ProgramInPutSettings or AnalogsClear, then
 * asks all bindings to refresh.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.AnalogInputs
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    public class DigitalViewModel : ViewModelBase, IDataErrorInfo
    {
        private int _index;
        /// <summary>
        /// Fixed at construction. Every property branches on it to pick either
        /// InternalDigitalInputSettings and InternalDigitalInputPowerSourceType or their Io9000
        /// counterparts.
        /// </summary>
        private bool _isInternal;
        //Visibility
        private bool _digitalVisible;
        //Digital Properties
        private string _voltageNote;
        private string _digitalLabel;
        private string _digitalLabel1;
        private string _digitalLabel2;
        //Digital check box property
        private bool _digital1IsEnableForAnalog;
        /// <summary>
        /// Backing fields hold the last value a getter read or a setter wrote. Setters return early
        /// when the new value equals the field, so unchanged values cause no model write and no
        /// notification.
        /// </summary>
        private bool _digital2IsEnableForAnalog;
        private bool _digital3IsEnableForAnalog;
        private bool _digital4IsEnableForAnalog;
        private bool _internalIsCheckedForAnalog;   //Bool 0 = Internal, 1 = Customer Provided
        /// <summary>
        /// Each input has a LowToHigh/HighToLow pair that maps onto one Trigger value: LowToHigh
        /// true means Trigger Low, and HighToLow true means Trigger High.
        /// </summary>
        private bool _digital1LowToHigh;
        private bool _digital1HighToLow;
        private bool _digital2LowToHigh;
        private bool _digital2HighToLow;
        private bool _digital3LowToHigh;
        private bool _digital3HighToLow;
        private bool _digital4LowToHigh;
        private bool _digital4HighToLow;

        /// <summary>
        /// isInternal selects which resource strings are loaded and whether DigitalVisible starts
        /// as false (internal) or true.
        /// </summary>
        public DigitalViewModel(IProgrammingData programmingData, int index, bool isInternal)
        {
            ProgrammingData = programmingData;
            _index = index;
            _isInternal = isInternal;


            if (_isInternal)
            {
                _digitalLabel = Properties.Resources.FS950_Views_ProgramInputsInternalView_InternalDigitalLabel;
                _voltageNote = Properties.Resources.FS950_Views_ProgramInputsInternalView_AppliesToAllInternalDigitalInputs;
                _digitalLabel1 = Properties.Resources.FS950_Views_ProgramInputsInternalView_DigitalLabel1;
                _digitalLabel2 = Properties.Resources.FS950_Views_ProgramInputsInternalView_DigitalLabel2;
                _digitalVisible = false;
            }
            else
            {
                _digitalLabel = Properties.Resources.FS950_Views_ProgramInputsInternalView_IO9000DigitalLabel;
                _voltageNote = Properties.Resources.FS950_Views_ProgramInputsInternalView_AppliesToAllIO9000DigitalInputs;
                _digitalLabel1 = Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel1;
                _digitalLabel2 = Properties.Resources.FS950_Views_ProgramInputsIO9000View_DigitalLabel2;
                _digitalVisible = true;
            }

            // A weak subscription with an empty property name delivers every PropertyChanged
            // raised by ProgrammingData to ReceiveWeakEvent. The manager holds this listener only
            // weakly, so the model does not keep the view model alive.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);
        }

        public IProgrammingData ProgrammingData { get; private set; }

        public bool DigitalVisible
        {
            get { return _digitalVisible; }
            // The assigned value is ignored. Visibility is recomputed from _isInternal (false for
            // internal, true otherwise) and a notification is raised anyway.
            set
            {
                if (_isInternal)
                {
                    _digitalVisible = false;
                }
                else
                {
                    _digitalVisible = true;
                }
                OnPropertyChanged("DigitalVisible");
            }
        }


        public string VoltageNote
        {
            get { return _voltageNote; }
            // The assigned value is ignored. The note is reloaded from the resource chosen by
            // _isInternal, and a notification is raised.
            set
            {
                if (_isInternal)
                {
                    _voltageNote = Properties.Resources.FS950_Views_ProgramInputsInternalView_AppliesToAllInternalDigitalInputs;
                }
                else
                {
                    _voltageNote = Properties.Resources.FS950_Views_ProgramInputsInternalView_AppliesToAllIO9000DigitalInputs;
                }
                OnPropertyChanged("VoltageNote");
            }
        }

        public string DigitalLabel    
        {
            get { return _digitalLabel; }
            // As with VoltageNote, the incoming value is discarded and a resource string picked by
            // _isInternal is stored.
            set
            {
                if (_isInternal)
                {
                    _digitalLabel = Properties.Resources.FS950_Views_ProgramInputsInternalView_InternalDigitalLabel;
                }
                else
                {
                    _digitalLabel = Properties.Resources.FS950_Views_ProgramInputsInternalView_IO9000DigitalLabel;
                }
                OnPropertyChanged("DigitalLabel");
            }
        }

        public string DigitalLabel1
        {
            get { return _digitalLabel1; }
            // The incoming value is discarded. A resource string picked by _isInternal is stored
            // and the change is announced.
            set
            {
                if (_isInternal)
                {
                    _digitalLabel1 = Properties.Resources.FS950_Views_ProgramInputsInternalView_InternalDigitalLabel;
                }
                else
                {
                    _digitalLabel1 = Properties.Resources.FS950_Views_ProgramInputsInternalView_IO9000DigitalLabel;
                }
                OnPropertyChanged("DigitalLabel1");
            }
        }

        public string DigitalLabel2
        {
            get { return _digitalLabel2; }
            set
            {
                if (_isInternal)
                {
                    _digitalLabel2 = Properties.Resources.FS950_Views_ProgramInputsInternalView_InternalDigitalLabel;
                }
                else
                {
                    _digitalLabel2 = Properties.Resources.FS950_Views_ProgramInputsInternalView_IO9000DigitalLabel;
                }
                OnPropertyChanged("DigitalLabel2");
            }
        }
  //Enable Digital Checkbox
        public bool Digital1IsEnableForAnalog
        {
            // Reads IsEnabled at index 0 of the list picked by _isInternal and caches it, so the
            // setter's early return compares against the model value seen at the last read.
            // Example: the model holds true and the getter caches true, so a later set to true
            // returns without writing or notifying.
            get
            {
                if (_isInternal)
                {
                    return _digital1IsEnableForAnalog = ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].IsEnabled;
                }
                return _digital1IsEnableForAnalog = ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].IsEnabled;
            }
            set
            {
                if (_digital1IsEnableForAnalog == value)
                    return;
                _digital1IsEnableForAnalog = value;
                // The write targets the same list the getter reads, so the model stays the source
                // the getter reports.
                if (_isInternal)
                {
                    ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].IsEnabled = value;
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].IsEnabled = value;
                }
                OnPropertyChanged("Digital1IsEnableForAnalog");
            }
        }

        public bool Digital2IsEnableForAnalog
        {
            get
            {
                // Same pattern as input 1, using index 1 of the chosen list.
                if (_isInternal)
                {
                    return _digital2IsEnableForAnalog = ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].IsEnabled;
                }
                return _digital2IsEnableForAnalog = ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].IsEnabled;
            }
            set
            {
                if (_digital2IsEnableForAnalog == value)
                    return;
                _digital2IsEnableForAnalog = value;
                if (_isInternal)
                {
                    ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].IsEnabled = value;
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].IsEnabled = value;
                }
                OnPropertyChanged("Digital2IsEnableForAnalog");
            }
        }

        public bool Digital3IsEnableForAnalog
        {
            get
            {
                // The internal group has no third entry handled here, so the getter reports false
                // and reads neither the model nor the cache.
                if (_isInternal)
                {
                    return false;
                }
                return _digital3IsEnableForAnalog = ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].IsEnabled;
            }
            set
            {
                if (_digital3IsEnableForAnalog == value)
                    return;
                _digital3IsEnableForAnalog = value;
                // For the internal group only the backing field and the notification change; no
                // model entry at index 2 is written.
                if (_isInternal)
                {
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].IsEnabled = value;
                }
                OnPropertyChanged("Digital3IsEnableForAnalog");
            }
        }

        public bool Digital4IsEnableForAnalog
        {
            get
            {
                // Internal group: false without reading the model, as for input 3.
                if (_isInternal)
                {
                    return false;
                }
                return _digital4IsEnableForAnalog = ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].IsEnabled;;
            }
            set
            {
                if (_digital4IsEnableForAnalog == value)
                    return;
                _digital4IsEnableForAnalog = value;
                // Internal group: only the cache changes, and the notification is still raised.
                if (_isInternal)
                {
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].IsEnabled = value;
                }
                OnPropertyChanged("Digital4IsEnableForAnalog");
            }
        }
    //Radio Button
        public bool InternalIsCheckedForAnalog
        {
            // Power-source radio button. It is true when the group's power source type equals
            // Internal, and the result is cached for the setter's comparison.
            get
            {
                if (_isInternal)
                {
                    if (ProgrammingData.DigitalInputSettings.InternalDigitalInputPowerSourceType == DigitalInputPowerSourceType.Internal)
                        return _internalIsCheckedForAnalog = true;
                    return _internalIsCheckedForAnalog = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputPowerSourceType == DigitalInputPowerSourceType.Internal)
                    return _internalIsCheckedForAnalog = true;
                return _internalIsCheckedForAnalog = false;
            }
            set
            {
                if (_internalIsCheckedForAnalog == value)
                    return;
                _internalIsCheckedForAnalog = value;
                if (_isInternal)
                {
                    // True maps to Internal and false to CustomerProvided, so unchecking this
                    // button selects CustomerProvided in the model.
                    ProgrammingData.DigitalInputSettings.InternalDigitalInputPowerSourceType = value?DigitalInputPowerSourceType.Internal:DigitalInputPowerSourceType.CustomerProvided;
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputPowerSourceType = value?DigitalInputPowerSourceType.Internal:DigitalInputPowerSourceType.CustomerProvided;
                }
                OnPropertyChanged("InternalIsCheckedForAnalog");
            }
        }
        
        /// <summary>
        /// Second view of the same enum value as InternalIsCheckedForAnalog. It keeps no cache, so
        /// its setter always writes and notifies. Example: setting it to false writes Internal, the
        /// same model state as checking InternalIsCheckedForAnalog.
        /// </summary>
        public bool CustomerProvidedIsCheckedForAnalog
        {
            get
            {
                if (_isInternal)
                {
                    if (ProgrammingData.DigitalInputSettings.InternalDigitalInputPowerSourceType == DigitalInputPowerSourceType.CustomerProvided)
                        return true;
                    return false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputPowerSourceType == DigitalInputPowerSourceType.CustomerProvided)
                    return true;
                return false;
            }
            set
            {
                if (_isInternal)
                {
                    ProgrammingData.DigitalInputSettings.InternalDigitalInputPowerSourceType = value ? DigitalInputPowerSourceType.CustomerProvided : DigitalInputPowerSourceType.Internal;
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputPowerSourceType = value ? DigitalInputPowerSourceType.CustomerProvided : DigitalInputPowerSourceType.Internal;
                }
                OnPropertyChanged("CustomerProvidedIsCheckedForAnalog");
            }
        }

        public bool Digital1LowToHigh
        {
            get
            {
                // True exactly when input 1's Trigger is Low in the chosen group; the result is
                // cached for the setter's check.
                if (_isInternal)
                {
                    if (ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].Trigger == DigitalInputTriggerType.Low)
                        return _digital1LowToHigh = true;
                    return _digital1LowToHigh = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].Trigger == DigitalInputTriggerType.Low)
                    return _digital1LowToHigh = true;
                return _digital1LowToHigh = false;
            }
            set
            {
                if (_digital1LowToHigh == value)
                    return;
                _digital1LowToHigh = value;

                if (_isInternal)
                {
                    // Example: setting true writes Low, and setting false writes High, which is
                    // the same model state as setting Digital1HighToLow to true.
                    ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].Trigger = value ? DigitalInputTriggerType.Low : DigitalInputTriggerType.High;
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].Trigger = value ? DigitalInputTriggerType.Low : DigitalInputTriggerType.High;
                }

                OnPropertyChanged("Digital1LowToHigh");
            }
        }

        public bool Digital1HighToLow
        {
            get
            {
                // Other side of the pair: true when the Trigger is High.
                if (_isInternal)
                {
                    if (ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].Trigger == DigitalInputTriggerType.High)
                        return _digital1HighToLow = true;
                    return _digital1HighToLow = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].Trigger == DigitalInputTriggerType.High)
                    return _digital1HighToLow = true;
                return _digital1HighToLow = false;
            }
            set
            {
                if (_digital1HighToLow == value)
                    return;
                _digital1HighToLow = value;
                if (_isInternal)
                {
                    // Setting true writes High; setting false writes Low.
                    ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].Trigger = value ? DigitalInputTriggerType.High : DigitalInputTriggerType.Low;
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].Trigger = value ? DigitalInputTriggerType.High : DigitalInputTriggerType.Low;
                }

                OnPropertyChanged("Digital1HighToLow");
            }
        }

        public bool Digital2LowToHigh
        {
            get
            {

                // Input 2 follows the same Low/High mapping, using index 1.
                if (_isInternal)
                {
                    if (ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].Trigger == DigitalInputTriggerType.Low)
                        return _digital2LowToHigh = true;
                    return _digital2LowToHigh = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].Trigger == DigitalInputTriggerType.Low)
                    return _digital2LowToHigh = true;
                return _digital2LowToHigh = false;
            }
            set
            {
                if (_digital2LowToHigh == value)
                    return;
                _digital2LowToHigh = value;
                if (_isInternal)
                {
                    ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].Trigger = value ? DigitalInputTriggerType.Low : DigitalInputTriggerType.High;
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].Trigger = value ? DigitalInputTriggerType.Low : DigitalInputTriggerType.High;
                }

                OnPropertyChanged("Digital2LowToHigh");
            }
        }

        public bool Digital2HighToLow
        {
            get
            {
                // True when input 2's Trigger is High.
                if (_isInternal)
                {
                    if (ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].Trigger == DigitalInputTriggerType.High)
                        return _digital2HighToLow = true;
                    return _digital2HighToLow = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].Trigger == DigitalInputTriggerType.High)
                    return _digital2HighToLow = true;
                return _digital2HighToLow = false;
            }
            set
            {
                if (_digital2HighToLow == value)
                    return;
                _digital2HighToLow = value;
                if (_isInternal)
                {
                    ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].Trigger = value ? DigitalInputTriggerType.High : DigitalInputTriggerType.Low;
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].Trigger = value ? DigitalInputTriggerType.High : DigitalInputTriggerType.Low;
                }                
                OnPropertyChanged("Digital2HighToLow");
            }
        }

        
        public bool Digital3LowToHigh
        {
            get
            {
                // Internal group: always false. The cache is also set to false, so a later set to
                // true passes the early-return check.
                if (_isInternal)
                {
                    return _digital3LowToHigh = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].Trigger == DigitalInputTriggerType.Low)
                    return _digital3LowToHigh = true;
                return _digital3LowToHigh = false;
            }
            set
            {
                if (_digital3LowToHigh == value)
                    return;
                _digital3LowToHigh = value;
                // Only the Io9000 branch writes the Trigger and raises the notification. For the
                // internal group the setter changes the backing field alone.
                if (_isInternal)
                {
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].Trigger = value ? DigitalInputTriggerType.Low : DigitalInputTriggerType.High;
                    OnPropertyChanged("Digital3LowToHigh");
                }
            }
        }

        public bool Digital3HighToLow
        {
            get
            {
                if (_isInternal)
                {
                    return _digital3HighToLow = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].Trigger == DigitalInputTriggerType.High)
                    return _digital3HighToLow = true;
                return _digital3HighToLow = false;
            }
            set
            {
                if (_digital3HighToLow == value)
                    return;
                _digital3HighToLow = value;
                // For the internal group nothing is written to the model, but the notification is
                // still raised, so bindings re-read the getter and get false.
                if (_isInternal)
                {
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].Trigger = value ? DigitalInputTriggerType.High : DigitalInputTriggerType.Low;
                }
                
                OnPropertyChanged("Digital3HighToLow");
            }
        }

        public bool Digital4LowToHigh
        {
            get
            {
                // Internal group: false and cache cleared, as for input 3.
                if (_isInternal)
                {
                    return _digital4LowToHigh = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].Trigger == DigitalInputTriggerType.Low)
                    return _digital4LowToHigh = true;
                return _digital4LowToHigh = false;
            }
            set
            {
                if (_digital4LowToHigh == value)
                    return;
                _digital4LowToHigh = value;
                // As in Digital3LowToHigh, the notification is raised only in the Io9000 branch.
                if (_isInternal)
                {
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].Trigger = value ? DigitalInputTriggerType.Low : DigitalInputTriggerType.High;
                    OnPropertyChanged("Digital4LowToHigh");
                }             
            }
        }

        public bool Digital4HighToLow
        {
            get
            {
                if (_isInternal)
                {
                    return _digital4HighToLow = false;
                }
                if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].Trigger == DigitalInputTriggerType.High)
                    return _digital4HighToLow = true;
                return _digital4HighToLow = false;
            }
            set
            {
                if (_digital4HighToLow == value)
                    return;
                _digital4HighToLow = value;
                // For the internal group no model write happens; the notification below is raised
                // in both cases.
                if (_isInternal)
                {
                }
                else
                {
                    ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].Trigger = value ? DigitalInputTriggerType.High : DigitalInputTriggerType.Low;
                }
                OnPropertyChanged("Digital4HighToLow");
            }
        }

        /// <summary>
        /// IDataErrorInfo members. Returning null for the object error and for every column tells
        /// WPF validation that no property has an error.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }

        /// <summary>
        /// Called by PropertyChangedEventManager for each model change. It returns false when the
        /// arguments are not PropertyChangedEventArgs, and true otherwise, including for property
        /// names the switch does not handle.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;
            if (args == null)
            {
                return false;
            }
            var ChangedProperty = args.PropertyName;
            switch (ChangedProperty)
            {
                // Each property is reassigned from the model. Getters refresh the caches and
                // setters skip equal values, so an assignment writes back and notifies only when
                // its cache differs from the value just read.
                case "ProgramInPutSettings":
                    if (_isInternal)
                    {
                        Digital1IsEnableForAnalog = ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].IsEnabled;
                        Digital2IsEnableForAnalog = ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].IsEnabled;
                        // Only the radio that matches the model is set to true; setting the other
                        // one to false would write the opposite enum value.
                        if (ProgrammingData.DigitalInputSettings.InternalDigitalInputPowerSourceType == DigitalInputPowerSourceType.Internal)
                            InternalIsCheckedForAnalog = true;
                        else
                            CustomerProvidedIsCheckedForAnalog = true;
                        // Same rule for triggers: the matching side is set to true, and that
                        // writes back the Trigger value that was just read.
                        if (ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[0].Trigger == DigitalInputTriggerType.Low)
                            Digital1LowToHigh= true;
                        else
                            Digital1HighToLow = true;
                        if (ProgrammingData.DigitalInputSettings.InternalDigitalInputSettings[1].Trigger == DigitalInputTriggerType.Low)
                            Digital2LowToHigh = true;
                        else
                            Digital2HighToLow = true;
                    }
                    else
                    {
                        // The Io9000 branch covers all four indexes, where the internal branch
                        // covers only 0 and 1.
                        Digital1IsEnableForAnalog = ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].IsEnabled;
                        Digital2IsEnableForAnalog = ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].IsEnabled;
                        Digital3IsEnableForAnalog = ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].IsEnabled;
                        Digital4IsEnableForAnalog = ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].IsEnabled;
                        if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputPowerSourceType == DigitalInputPowerSourceType.Internal)
                            InternalIsCheckedForAnalog = true;
                        else
                            CustomerProvidedIsCheckedForAnalog = true;
                        if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[0].Trigger == DigitalInputTriggerType.Low)
                            Digital1LowToHigh = true;
                        else
                            Digital1HighToLow = true;
                        if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[1].Trigger == DigitalInputTriggerType.Low)
                            Digital2LowToHigh = true;
                        else
                            Digital2HighToLow = true;
                        if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[2].Trigger == DigitalInputTriggerType.Low)
                            Digital3LowToHigh = true;
                        else
                            Digital3HighToLow = true;
                        if (ProgrammingData.DigitalInputSettings.Io9000DigitalInputSettings[3].Trigger == DigitalInputTriggerType.Low)
                            Digital4LowToHigh = true;
                        else
                            Digital4HighToLow = true;
                    }
                    // A null property name tells WPF bindings that every property changed, so all
                    // getters re-read the model after the reassignments.
                    OnPropertyChanged(null);
                    break;

                // Resets the cached fields directly and does not write the model, except for the
                // two power-source radios, which go through their setters.
                case "AnalogsClear":
                    _digital1IsEnableForAnalog = false;
                    _digital2IsEnableForAnalog = false;
                    _digital3IsEnableForAnalog = false;
                    _digital4IsEnableForAnalog = false;
                    // This assignment may return early if the cache is already true. The
                    // CustomerProvided setter on the next line has no early return, so setting it
                    // to false always writes Internal, and the power source ends up Internal
                    // either way.
                    InternalIsCheckedForAnalog = true;
                    CustomerProvidedIsCheckedForAnalog = false;
                    // The caches now say LowToHigh for every input. Getters read the model, so the
                    // refresh below shows model values; the caches matter only until the next
                    // getter call or setter comparison.
                    _digital1LowToHigh = true;
                    _digital2LowToHigh = true;
                    _digital3LowToHigh = true;
                    _digital4LowToHigh = true;
                    _digital1HighToLow = false;
                    _digital2HighToLow = false;
                    _digital3HighToLow = false;
                    _digital4HighToLow = false;
                    // All bindings re-read their getters after the reset.
                    OnPropertyChanged(null);
                    break;
            }
            return true;
        }
    }
}
