/*
 * Presents one analog output slot for editing, taken by index from either the internal or the
 * IO9000 array of the shared programming data's analog output settings. Most getters read straight
 * from that settings entry and cache the result in a backing field. Setters compare against that
 * cache, write the new value into the same entry and raise PropertyChanged, so the settings entry
 * holds the real state. The constructor registers a weak PropertyChanged listener on the
 * programming data and Dispose removes it. ReceiveWeakEvent reloads the fields when output
 * settings change, clears them on AnalogsClear, pushes unit changes onto the selected input
 * source, and finds the selection again when the logged channel list changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Modbus.Garlavia.FS950.Enumerations;
using ChannelType = Modbus.Garlavia.FS950.Enumerations.ChannelType;

// ReSharper disable once CheckNamespace
namespace Garlavia.Melmedor.FS950.AnalogInputs
{
    /// <summary>
    /// Bindable wrapper for one analog output; every read and write picks the internal or the
    /// IO9000 settings array by _isInternal and the slot by _index.
    /// </summary>
    public class OutputViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Slot in the chosen settings array; used unchecked as the indexer argument on every
        /// access.
        /// </summary>
        private readonly int _index;
        private readonly bool _isInternal;

        /// <summary>
        /// Cached copies refreshed each time the matching getter runs; setters compare the new
        /// value against them, so a setter's change test is measured from the last value read.
        /// </summary>
        private bool _enableIsCheckedForAnalog;
        private float _lowProcessValue;
        private float _highProcessValue;

        /// <summary>
        /// Starting scale and transfer value; Clear restores these same two defaults.
        /// </summary>
        private LoopScaleType _selectedScale = LoopScaleType.LoopScaleT4To20;
        private float _transferValue = 23f;

        /// <summary>
        /// _selectedInputSource is what the view shows, while _savedSelection is the last selection
        /// confirmed to be an element of InputSourceList, used to find it again by reference after
        /// the list changes and as the target of unit updates.
        /// </summary>
        private SensorChannelManager _savedSelection;
        private SensorChannelManager _selectedInputSource;

        /// <summary>
        /// Radio-style pair for loop power; the DigitalOutputSettings reload always sets them
        /// opposite each other, and the defaults start with internal (parent) power.
        /// </summary>
        private bool _powerModeIsEnabledForInternal = true;
        private bool _powerModeIsEnabledForCustomerProvided;

        public OutputViewModel(IProgrammingData programmingData, int index, bool isInternal)
        {
            ProgrammingData = programmingData;
            _index = index;
            _isInternal = isInternal;

            _transferValue = 23f;

            // Only these two scales are offered; SelectedScale looks up the stored scale here, so
            // any other stored scale gives a null selection.
            ScaleList = new List<LoopScaleTypeComparable>
            {
                new LoopScaleTypeComparable(LoopScaleType.LoopScaleT0To20),
                new LoopScaleTypeComparable(LoopScaleType.LoopScaleT4To20)
            };

            // An empty property name subscribes to every property change of the programming data,
            // and the events are delivered to ReceiveWeakEvent until Dispose removes the listener.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);

            // The stored LogChannelSource, cast to int, is the position of the source in
            // InputSourceList; for example a source of 2 picks the third entry, while with only
            // two entries the selection stays null.
            var curSelectedInputSource = _isInternal ? ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index] : ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index];
            if (ProgrammingData.InputSourceList.Count > (int)curSelectedInputSource.LogChannelSource)
            {
                var curSelection = ProgrammingData.InputSourceList[(int)curSelectedInputSource.LogChannelSource];
                _selectedInputSource = curSelection;
                _savedSelection = curSelection;
            }
        }

        /// <summary>
        /// Gets the programming data.
        /// </summary>
        /// <value>The programming data.</value>
        public IProgrammingData ProgrammingData { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [io9000 available].
        /// </summary>
        /// <value><c>true</c> if [io9000 available]; otherwise, <c>false</c>.</value>
        public bool Io9000Available
        {
            get
            {
                // The internal tab should always be enabled because 
                // internal outputs will always have been set in the connect or 
                // set by the user.
                if (_isInternal)
                {
                    return true;
                }

                // IO9000 outputs follow the programming data flag; ReceiveWeakEvent raises this
                // property on every incoming event so the binding re-reads it.
                return ProgrammingData.IsIo9000Enabled;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [checkbox is checked].
        /// </summary>
        /// <value><c>true</c> if [checkbox is checked]; otherwise, <c>false</c>.</value>
        public bool EnableIsCheckedForAnalog
        {
            get
            {
                if (_isInternal)
                {
                    // The getter always returns the stored IsEnabled and refreshes the cache that
                    // the setter compares against.
                    return _enableIsCheckedForAnalog = ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].IsEnabled;
                }
                return _enableIsCheckedForAnalog = ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].IsEnabled;
            }

            set
            {
                if (_enableIsCheckedForAnalog != value)
                {
                    _enableIsCheckedForAnalog = value;

                    // This unchecks the Power did not send Enable back here. One is
                    // turns it off and one turns it on so the check box is not apart
                    // of the circle.  Thats why the else comes later.
                    if (!value)
                    {
                        if (_isInternal)
                        {
                            ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].IsEnabled = false;
                        }
                        else
                        {
                            ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].IsEnabled = false;
                        }
                    }
                    else
                    {
                        if (_isInternal)
                        {
                            // Enabling also forces LoopPower to the parent value, and does so
                            // every time the box goes from unchecked to checked.
                            ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].IsEnabled = value;
                            // have to set a loop because there is not a -1 for loop type setting.
                            // So when it isnt enabled it just defaults to the first power.
                            ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].LoopPower = LoopPowerType.LoopPowerParent;
                        }
                        else
                        {
                            ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].IsEnabled = value;
                            // have to set a loop because there is not a -1 for loop type setting.
                            // So when it isnt enabled it just defaults to the first power.
                            ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].LoopPower = LoopPowerType.LoopPowerParent;
                        }
                    }

                    // Raised only on an actual change; writes to the settings entry happen only
                    // inside this branch as well.
                    OnPropertyChanged("EnableIsCheckedForAnalog");
                }
            }
        }

        /// <summary>
        /// Gets the input list.
        /// </summary>
        /// <value>The input list.</value>
        public ObservableCollection<SensorChannelManager> InputSourceList
        {
            get { return ProgrammingData.InputSourceList; }
        }

        /// <summary>
        /// Gets or sets the selected input.
        /// </summary>
        /// <value>The selected input.</value>
        public SensorChannelManager SelectedInputSource
        {
            get
            {
                // Returns the cached selection without consulting the settings; it is refreshed by
                // the constructor, the setter and the DigitalOutputSettings reload.
                return _selectedInputSource;
            }

            set
            {
                // With no list, nothing is stored but the notifications below are still raised.
                if (ProgrammingData.InputSourceList != null)
                {
                    // Assigning the reference already shown returns at once, with no write to the
                    // settings and no notifications.
                    if (ReferenceEquals(_selectedInputSource, value))
                    {
                        return;
                    }
                    
                    _selectedInputSource = value;

                    // Confirms by reference that the value really is an element of the list;
                    // SingleOrDefault throws if the same reference appears twice.
                    var selectedInputSource = InputSourceList.Where(x => ReferenceEquals(x, _selectedInputSource)).SingleOrDefault();

                    if (selectedInputSource == null)
                    {
                        // A null or foreign value falls back to the first entry, or to null on an
                        // empty list, without writing LogChannelSource and without changing
                        // _savedSelection.
                        _selectedInputSource = InputSourceList.FirstOrDefault();
                    }
                    else
                    {
                        // The position found here is never negative, because the entry was just
                        // located in the list; for example the third entry writes LogChannelSource
                        // 2.
                        var index = ProgrammingData.InputSourceList.IndexOf(_selectedInputSource);
                        SetLoggedChannelIndex(index);
                        _savedSelection = selectedInputSource;

                        // Update the sensor Channel units with the current units setting
                        UpdateUserDisplayUnits();
                    }
                }

                // These dependents are derived from the selection, so they are raised even when
                // the fallback branch was taken.
                OnPropertyChanged("SelectedInputSource");
                OnPropertyChanged("UnitsForAnalog");
                OnPropertyChanged("BaseUnitAnalogInternal");
                OnPropertyChanged("DisplayUnitAnalogInternal");
                OnPropertyChanged("LowProcessValue");
                OnPropertyChanged("HighProcessValue");
            }
        }

        /// <summary>
        /// Sets the saved source's UserUnit to the programming data unit matching its channel group
        /// (distance to level, velocity, flow, temperature, rain); other channel types keep their
        /// unit. Called only right after _savedSelection was set to a found entry, so it is not
        /// null here.
        /// </summary>
        private void UpdateUserDisplayUnits()
        {
            var channel = _savedSelection.ChannelType;

            if (ChannelType.ChannelTypeT982DistanceSingle == channel ||
                ChannelType.ChannelTypeT982DistanceDual == channel ||
                ChannelType.ChannelTypeT982MinDistanceDual == channel ||
                ChannelType.ChannelTypeT982DistanceFilter == channel)
            {
                _savedSelection.UserUnit = ProgrammingData.LevelUnit;
            }
            else if (ChannelType.ChannelTypeT982Velocity == channel ||
                     ChannelType.ChannelTypeT982MinVelocity == channel ||
                     ChannelType.ChannelTypeT982AvgVelocity == channel)
            {
                _savedSelection.UserUnit = ProgrammingData.VelocityUnit;
            }
            else if (ChannelType.ChannelTypeT982Flow == channel)
            {
                _savedSelection.UserUnit = ProgrammingData.FlowUnit;
            }
            else if (ChannelType.ChannelTypeT982Temperature == channel)
            {
                _savedSelection.UserUnit = ProgrammingData.TemperatureUnit;
            }
            else if (ChannelType.ChannelTypeT982Rain == channel)
            {
                _savedSelection.UserUnit = ProgrammingData.RainUnit;
            }
        }

        private void SetLoggedChannelIndex(int index)
        {
            // A negative index stores Disabled; otherwise the index is narrowed to a byte before
            // the enum cast, so in an unchecked context 300 would be stored as 44.
            if (_isInternal)
            {
                if (index < 0)
                {
                    ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].LogChannelSource = LogChannelSourceType.Disabled;
                }
                else
                {
                    ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].LogChannelSource = (LogChannelSourceType)(byte)index;
                }
            }
            else
            {
                if (index < 0)
                {
                    ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].LogChannelSource = LogChannelSourceType.Disabled;
                }
                else
                {
                    ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].LogChannelSource = (LogChannelSourceType)(byte)index;
                }
            }
        }

        /// <summary>
        /// Gets the base unit for
        /// </summary>
        /// <value>The base unit AnalogTab.</value>
        public MeasurementUnitType BaseUnitAnalogInternal
        {
            // UnknownUnit when nothing is selected; otherwise the source's stored BaseUnit is
            // converted to a unit type.
            get { return SelectedInputSource != null ? MeasurementUnitConverter.GetUnitType(SelectedInputSource.BaseUnit) : MeasurementUnitTypeExtensions.UnknownUnit; }
        }

        /// <summary>
        /// Gets the display unit for
        /// </summary>
        /// <value>The display unit AnalogTab.</value>
        public MeasurementUnitType DisplayUnitAnalogInternal
        {
            // Same as the base unit, but from the user-facing unit that UpdateUserDisplayUnits and
            // the unit events keep in step with the programming data.
            get { return SelectedInputSource != null ? MeasurementUnitConverter.GetUnitType(SelectedInputSource.UserUnit) : MeasurementUnitTypeExtensions.UnknownUnit; }
        }

        /// <summary>
        /// Gets the scale list.
        /// </summary>
        /// <value>The scale list.</value>
        public List<LoopScaleTypeComparable> ScaleList { get; private set; }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>The scale.</value>
        public LoopScaleTypeComparable SelectedScale
        {
            get
            {
                // Matches on the enum value rather than the reference, so a new comparable with
                // the same scale still selects the list entry.
                return ScaleList.Where(x => x.LoopScaleType == _selectedScale).SingleOrDefault();
            }

            set
            {
                // The value must not be null, since its LoopScaleType is read before any check.
                if (_selectedScale != value.LoopScaleType)
                {
                    _selectedScale = value.LoopScaleType;
                    if (_isInternal)
                    {
                        ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].LoopScale = value.LoopScaleType;
                    }
                    else
                    {
                        ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].LoopScale = value.LoopScaleType;
                    }

                    OnPropertyChanged("SelectedScale");
                    // SelectedScaleName is derived from _selectedScale, so it is raised together
                    // with the selection.
                    OnPropertyChanged("SelectedScaleName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the low value for
        /// </summary>
        /// <value>The low value AnalogTab.</value>
        public float LowProcessValue
        {
            get
            {
                if (_isInternal)
                {
                    // Reads the stored value and refreshes the cache the setter compares against.
                    return _lowProcessValue = ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].LowProcessValue;
                }
                return _lowProcessValue = ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].LowProcessValue;
            }

            set
            {
                // The namespace-qualified name reaches the class's constant, because the bare name
                // means this view model's property; a change smaller than FloatModifiedCheck
                // counts as no change, so neither the settings nor the notification are touched.
                if (Math.Abs(_lowProcessValue - value) >= Programming.ProgrammingData.FloatModifiedCheck)
                {
                    _lowProcessValue = value;
                    if (_isInternal)
                    {
                        ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].LowProcessValue = value;
                    }
                    else
                    {
                        ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].LowProcessValue = value;
                    }

                    OnPropertyChanged("LowProcessValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the high value for
        /// </summary>
        /// <value>The high value AnalogTab.</value>
        public float HighProcessValue
        {
            get
            {
                if (_isInternal)
                {
                    // Same read-and-cache pattern as LowProcessValue.
                    return _highProcessValue = ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].HighProcessValue;
                }
                return _highProcessValue = ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].HighProcessValue;
            }

            set
            {
                // Same tolerance test as LowProcessValue; the indexer separately flags a high
                // value equal to the low value.
                if (Math.Abs(_highProcessValue - value) >= Programming.ProgrammingData.FloatModifiedCheck)
                {
                    _highProcessValue = value;
                    if (_isInternal)
                    {
                        ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].HighProcessValue = value;
                    }
                    else
                    {
                        ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].HighProcessValue = value;
                    }

                    OnPropertyChanged("HighProcessValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets the transfer value
        /// </summary>
        /// <value>The transfer value AnalogTab.</value>
        public float TransferValue
        {
            get
            {
                if (_isInternal)
                {
                    // The transfer value is stored as the entry's ErrorLoopValue; the indexer
                    // accepts 3 to 25 inclusive.
                    return _transferValue = ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].ErrorLoopValue;
                }
                return _transferValue = ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].ErrorLoopValue;
            }

            set
            {
                // Tolerance test as for the process values; the write-back goes to ErrorLoopValue.
                if (Math.Abs(_transferValue - value) >= Programming.ProgrammingData.FloatModifiedCheck)
                {
                    _transferValue = value;
                    if (_isInternal)
                    {
                        ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].ErrorLoopValue = value;
                    }
                    else
                    {
                        ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].ErrorLoopValue = value;
                    }

                    OnPropertyChanged("TransferValue");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [power mode is enabled].
        /// </summary>
        /// <value><c>true</c> if [power mode is enabled for internal]; otherwise, <c>false</c>.</value>
        public bool PowerModeIsEnabledForInternal
        {
            get
            {
                // Returns the cached flag, not the stored LoopPower, so it changes only through
                // its setter, Clear or the DigitalOutputSettings reload.
                return _powerModeIsEnabledForInternal;
            }

            set
            {
                if (_powerModeIsEnabledForInternal != value)
                {
                    _powerModeIsEnabledForInternal = value;
                    if (_isInternal)
                    {
                        // True selects parent loop power and false selects child; the
                        // customer-provided flag is left as it is.
                        ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].LoopPower = value ? LoopPowerType.LoopPowerParent : LoopPowerType.LoopPowerChild;
                    }
                    else
                    {
                        ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].LoopPower = value ? LoopPowerType.LoopPowerParent : LoopPowerType.LoopPowerChild;
                    }

                    OnPropertyChanged("PowerModeIsEnabledForInternal");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [power mode is enabled for customer provided].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [power mode is enabled for customer provided]; otherwise, <c>false</c>.
        /// </value>
        public bool PowerModeIsEnabledForCustomerProvided
        {
            get
            {
                // Cached flag, refreshed the same way as PowerModeIsEnabledForInternal.
                return _powerModeIsEnabledForCustomerProvided;
            }

            set
            {
                if (_powerModeIsEnabledForCustomerProvided != value)
                {
                    _powerModeIsEnabledForCustomerProvided = value;
                    if (_isInternal)
                    {
                        // Inverse mapping of the internal flag: true selects child loop power and
                        // false selects parent.
                        ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index].LoopPower = value ? LoopPowerType.LoopPowerChild : LoopPowerType.LoopPowerParent;
                    }
                    else
                    {
                        ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index].LoopPower = value ? LoopPowerType.LoopPowerChild : LoopPowerType.LoopPowerParent;
                    }

                    OnPropertyChanged("PowerModeIsEnabledForCustomerProvided");
                }
            }
        }

        /// <summary>
        /// Gets the units for
        /// </summary>
        /// <value>The units AnalogTab.</value>
        public string UnitsForAnalog
        {
            // Empty when nothing is selected; otherwise the short name of the selected source's
            // user unit.
            get { return _selectedInputSource != null ? MeasurementUnitConverter.GetUnitType(SelectedInputSource.UserUnit).GetShortName() : string.Empty; }
        }

        /// <summary>
        /// Gets the name of the selected scale.
        /// </summary>
        /// <value>The name of the selected scale.</value>
        public string SelectedScaleName
        {
            get
            {
                // Localized label for the two offered scales; any other stored scale gives an
                // empty name.
                switch (_selectedScale)
                {
                    case LoopScaleType.LoopScaleT0To20:
                        return Resources.FS950_Views_ProgramInputsInternalView_mA0to20;
                    case LoopScaleType.LoopScaleT4To20:
                        return Resources.FS950_Views_ProgramInputsInternalView_mA4to20;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        /// <returns>An error message indicating what is wrong with this object. The default is an empty string ("").</returns>
        public string Error
        {
            // No object-level error is reported; validation happens only per property through the
            // indexer.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // Null means valid, and any property name not listed below is always valid.
                string message = null;

                switch (columnName)
                {
                    case "TransferValue":
                        // Range is 3 to 25 inclusive, so 2.9 and 25.1 fail while 3 and 25 pass;
                        // reading TransferValue also refreshes its cache.
                        if (TransferValue < 3f || TransferValue > 25f)
                        {
                            message = Resources.FS950_Programming_OutPutSettings_TransferValue_Error;
                        }

                        break;

                    case "HighProcessValue":
                    case "LowProcessValue":
                        // if the enable box is checked and the high value and low value are equal
                        // then show the error message and turn the background of the text box red 
                        // to show neither value has been touched since initial programming, after that this 
                        // message should NEVER display
                        if (EnableIsCheckedForAnalog && Math.Abs(LowProcessValue - HighProcessValue) < 0.0001f)
                        {
                            message = Resources.FS950_Programming_OutPutSettings_ProcessValue_Error;
                        }

                        break;
                }

                return message;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;
        /// <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Removes the listener only once and only on an explicit dispose; the base class is
            // disposed in every case.
            if (!Disposed)
            {
                if (disposing)
                {
                    // Remove event listeners
                    PropertyChangedEventManager.RemoveListener(ProgrammingData, this, string.Empty);
                }
            }

            // Dispose of base class members
            base.Dispose(disposing);
        }

        /// <summary>
        /// Receives the weak event.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        public override bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            // Raised before the argument checks, so IO9000 availability is re-read for every
            // event, even ones that return false.
            OnPropertyChanged("Io9000Available");

            // Returns false only for arguments that are not PropertyChangedEventArgs or a sender
            // that is not IProgrammingData; the cases below then read this view model's
            // ProgrammingData, not the sender.
            var pcea = e as PropertyChangedEventArgs;
            if (pcea == null)
            {
                return false;
            }

            var programmingData = sender as IProgrammingData;
            if (programmingData == null)
            {
                return false;
            }

            switch (pcea.PropertyName)
            {
                // Just changed set the InputSelected.SelectedUnit to the new level unit type
                case "LevelUnit":
                    // Same distance grouping as UpdateUserDisplayUnits; the new level unit is
                    // pushed onto the shown source and the unit and process value bindings are
                    // refreshed.
                    if (SelectedInputSource != null && (ChannelType.ChannelTypeT982DistanceSingle == SelectedInputSource.ChannelType ||
                                                        ChannelType.ChannelTypeT982DistanceDual == SelectedInputSource.ChannelType ||
                                                        ChannelType.ChannelTypeT982MinDistanceDual == SelectedInputSource.ChannelType ||
                                                        ChannelType.ChannelTypeT982DistanceFilter == SelectedInputSource.ChannelType))
                    {
                        SelectedInputSource.UserUnit = ProgrammingData.LevelUnit;
                        OnPropertyChanged("DisplayUnitAnalogInternal");
                        OnPropertyChanged("UnitsForAnalog");
                        OnPropertyChanged("LowProcessValue");
                        OnPropertyChanged("HighProcessValue");
                    }
                    break;

                // Just changed set the InputSelected.SelectedUnit to the new velocity unit type
                case "VelocityUnit":
                    // Velocity group, as in UpdateUserDisplayUnits.
                    if (SelectedInputSource != null && (ChannelType.ChannelTypeT982Velocity == SelectedInputSource.ChannelType ||
                                                        ChannelType.ChannelTypeT982MinVelocity == SelectedInputSource.ChannelType ||
                                                        ChannelType.ChannelTypeT982AvgVelocity == SelectedInputSource.ChannelType))
                    {
                        SelectedInputSource.UserUnit = ProgrammingData.VelocityUnit;
                        OnPropertyChanged("DisplayUnitAnalogInternal");
                        OnPropertyChanged("UnitsForAnalog");
                        OnPropertyChanged("LowProcessValue");
                        OnPropertyChanged("HighProcessValue");
                    }
                    break;

                // Just changed set the InputSelected.SelectedUnit to the new flow unit type
                case "FlowUnit":
                    // Flow has a single channel type.
                    if (SelectedInputSource != null && ChannelType.ChannelTypeT982Flow == SelectedInputSource.ChannelType)
                    {
                        SelectedInputSource.UserUnit = ProgrammingData.FlowUnit;
                        OnPropertyChanged("DisplayUnitAnalogInternal");
                        OnPropertyChanged("UnitsForAnalog");
                        OnPropertyChanged("LowProcessValue");
                        OnPropertyChanged("HighProcessValue");
                    }
                    break;

                // Just changed set the InputSelected.SelectedUnit to the new temperature unit type
                case "TemperatureUnit":
                    // Temperature has a single channel type.
                    if (SelectedInputSource != null && ChannelType.ChannelTypeT982Temperature == SelectedInputSource.ChannelType)
                    {
                        SelectedInputSource.UserUnit = ProgrammingData.TemperatureUnit;
                        OnPropertyChanged("DisplayUnitAnalogInternal");
                        OnPropertyChanged("UnitsForAnalog");
                        OnPropertyChanged("LowProcessValue");
                        OnPropertyChanged("HighProcessValue");
                    }
                    break;

                // Just changed set the InputSelected.SelectedUnit to the new rain unit type
                case "RainUnit":
                    // Rain has a single channel type.
                    if (SelectedInputSource != null && ChannelType.ChannelTypeT982Rain == SelectedInputSource.ChannelType)
                    {
                        SelectedInputSource.UserUnit = ProgrammingData.RainUnit;
                        OnPropertyChanged("DisplayUnitAnalogInternal");
                        OnPropertyChanged("UnitsForAnalog");
                        OnPropertyChanged("LowProcessValue");
                        OnPropertyChanged("HighProcessValue");
                    }
                    break;

                case "DigitalOutputSettings":
                    {
                        // On this notification the analog settings entry for this slot is reloaded
                        // into the fields.
                        var curSelectedOutput = _isInternal ?
                                        ProgrammingData.AnalogOutputSettings.InternalAnalogOutputSettings[_index] :
                                        ProgrammingData.AnalogOutputSettings.Io9000AnalogOutputSettings[_index];
                        if (curSelectedOutput.LogChannelSource == LogChannelSourceType.Disabled)
                        {
                            // A disabled source resets all fields; the null property name then
                            // tells bindings that every property changed.
                            Clear();
                            OnPropertyChanged(null);
                        }
                        else
                        {
                            // Fields are assigned directly, with no per-property notification; the
                            // null notification at the end refreshes all bindings.
                            _selectedScale = curSelectedOutput.LoopScale;
                            _lowProcessValue = curSelectedOutput.LowProcessValue;
                            _highProcessValue = curSelectedOutput.HighProcessValue;

                            // Parent loop power turns on the internal flag; any other value is
                            // treated as customer provided.
                            if (curSelectedOutput.LoopPower == LoopPowerType.LoopPowerParent)
                            {
                                _powerModeIsEnabledForInternal = true;
                                _powerModeIsEnabledForCustomerProvided = false;
                            }
                            else
                            {
                                _powerModeIsEnabledForCustomerProvided = true;
                                _powerModeIsEnabledForInternal = false;
                            }

                            // A source index past the list's end keeps the previous selection and
                            // returns early; for example a source of 3 with three entries stops
                            // here.
                            if (InputSourceList.Count <= (int)curSelectedOutput.LogChannelSource)
                            {
                                OnPropertyChanged("BaseUnitAnalogInternal");
                                OnPropertyChanged("DisplayUnitAnalogInternal");
                                OnPropertyChanged(null);
                                return true;
                            }

                            if (InputSourceList.Count != 0)
                            {
                                // Assigned to the fields directly rather than through the setter,
                                // so LogChannelSource is not written back and
                                // UpdateUserDisplayUnits is not run.
                                var curSelection = ProgrammingData.InputSourceList[(int)curSelectedOutput.LogChannelSource];
                                _selectedInputSource = curSelection;
                                _savedSelection = curSelection;
                            }

                            OnPropertyChanged("BaseUnitAnalogInternal");
                            OnPropertyChanged("DisplayUnitAnalogInternal");
                            OnPropertyChanged(null);
                        }
                    }
                    break;

                case "AnalogsClear":
                    // Same reset as a disabled source, followed by a refresh of every binding.
                    Clear();
                    OnPropertyChanged(null);
                    break;

                case "LoggedChannelListChanged":
                    // Without a saved selection there is nothing to find again.
                    if (_savedSelection == null)
                    {
                        return true;
                    }

                    // Ignored while the programming data reports data coming from a connect or
                    // logger read.
                    if (ProgrammingData.IsFromConnectOrReadFromLogger)
                    {
                        return true;
                    }

                    // Finds the saved entry again by reference in the changed list.
                    var selectedInputSource = InputSourceList.Where(x => ReferenceEquals(x, _savedSelection)).SingleOrDefault();
                    
                    if (selectedInputSource == null)
                    {
                        // Assigning null goes through the setter's fallback, so the first
                        // remaining entry (if any) is shown without writing LogChannelSource, and
                        // the saved selection is then dropped.
                        SelectedInputSource = null;
                        _savedSelection = null;
                    }
                    else
                    {
                        // Goes through the setter, which writes the entry's current position and
                        // updates its unit, unless it is already the shown reference, in which
                        // case the setter returns early.
                        SelectedInputSource = selectedInputSource;
                    }

                    break;
            }

            return true;
        }

        private string GetUnitNameBasedOnChannel(ChannelType channelType)
        {
            // Returns an empty string for channel types outside every group.
            var unit = string.Empty;

            if (ChannelType.ChannelTypeT982DistanceSingle == channelType ||
                ChannelType.ChannelTypeT982DistanceDual == channelType ||
                ChannelType.ChannelTypeT982MinDistanceDual == channelType ||
                ChannelType.ChannelTypeT982DistanceFilter == channelType)
            {
                // Each group is looked up by its first channel type as the key; when the key is
                // missing, unit holds whatever TryGetValue leaves in the out argument.
                ProgrammingData.SelectedUnits.TryGetValue(ChannelType.ChannelTypeT982DistanceSingle, out unit);
            }

            if (ChannelType.ChannelTypeT982Velocity == channelType ||
                ChannelType.ChannelTypeT982MinVelocity == channelType ||
                ChannelType.ChannelTypeT982AvgVelocity == channelType)
            {
                ProgrammingData.SelectedUnits.TryGetValue(ChannelType.ChannelTypeT982Velocity, out unit);
            }

            if (ChannelType.ChannelTypeT982Flow == channelType)
            {
                ProgrammingData.SelectedUnits.TryGetValue(ChannelType.ChannelTypeT982Flow, out unit);
            }

            if (ChannelType.ChannelTypeT982Temperature == channelType)
            {
                ProgrammingData.SelectedUnits.TryGetValue(ChannelType.ChannelTypeT982Temperature, out unit);
            }

            if (ChannelType.ChannelTypeT982Rain == channelType)
            {
                ProgrammingData.SelectedUnits.TryGetValue(ChannelType.ChannelTypeT982Rain, out unit);
            }

            return unit;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        private void Clear()
        {
            // Resets the fields to the constructor defaults without touching the settings or
            // raising notifications, so both callers follow with OnPropertyChanged(null). The
            // getters that re-read the settings make the cleared process, transfer and enable
            // fields matter only as setter baselines until next read.
            _enableIsCheckedForAnalog = false;
            _lowProcessValue = 0.0f;
            _highProcessValue = 0.0f;
            _transferValue = 23f;

            _selectedScale = LoopScaleType.LoopScaleT4To20;

            _powerModeIsEnabledForInternal = true;
            _selectedInputSource = null;
            _savedSelection = null;
        }
    }
}
