/*
 * Edits the totalizer section of a device programming model through a WPF view model: per-input
 * enable switches and their unit sub-controls, plus a mechanical totalizer (unit, volume per
 * pulse, pulse width, delay between pulses, flow source). Getters read through to
 * ProgrammingData.TotalizerSettings.TotalizerSettingsInfo and cache into backing fields. Setters
 * write the value back, raise a change notification and OR DestructiveModified into
 * ProgramSettingsModifiedFlags. A weak PropertyChanged listener on the model drives
 * ReceiveWeakEvent, which refreshes bindings and calls GetFlowSource to rebuild the list of flow
 * sources that are currently usable. IDataErrorInfo reports range errors for the mechanical
 * totalizer fields, but only while that totalizer is selected.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.ViewModels
{
    /// <summary>
    /// Instances must be disposed so the weak listener registered in the constructor is removed.
    /// </summary>
    public class ProgramTotalizerViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// The bool and value fields below are caches, not the source of truth. Every getter
        /// overwrites them with the model value it returns, and some setters compare the incoming
        /// value against them to skip unchanged assignments. The ReceiveWeakEvent handler for
        /// "TotalizerSettings" reloads them all at once.
        /// </summary>
        private bool _isPort1Enable;
        /// <summary>
        /// Each UserControl field stays null until its property is first read, and is then reused
        /// for the life of this view model.
        /// </summary>
        private UserControl _port1TotalizerControl;
        private bool _isPort2Enable;
        private UserControl _port2TotalizerControl;
        private bool _isPort3Enable;
        private UserControl _port3TotalizerControl;
        private bool _isPort4Enable;
        private UserControl _port4TotalizerControl;
        private bool _isInternalAIEnable;
        private UserControl _analogInternalTotalizerControl;
        private bool _isIo9000Ai1Enable;
        private UserControl _iO90001TotalizerControl;
        private bool _isIo9000Ai2Enable;
        private UserControl _iO90002TotalizerControl;
        private bool _isMechanicalTotalizerSelected;
        private UnitType _selectedMechanicalTotalizerUnit;
        private float _mechanicalTotalizerVolumePerPulse;
        private int _mechanicalTotalizerPulseWidth;
        private int _mechanicalTotalizerDelayBetweenPulses;
        private MechanicalTotalizerFlowSourceType _selectedMechanicalTotalizerFlowSource;
        /// <summary>
        /// This is the only flag here with no counterpart in the model. GetFlowSource derives it
        /// from the current sensor and analog input setup, and the "TotalizerSettings" handler and
        /// Clear may also overwrite it.
        /// </summary>
        private bool _isMechanicalTotalizerEnabled;
        /// <summary>
        /// The order of steps matters. The lists are built before the listener is attached, because
        /// a model change can call GetFlowSource, which reads and edits
        /// MechanicalTotalizerFlowSourceTypeList. GetFlowSource is not run here, so the flow source
        /// list holds only NoSource until the first relevant model notification arrives.
        /// </summary>
        public ProgramTotalizerViewModel(IProgrammingData programmingData)
        {
            ProgrammingData = programmingData;

            // One comparable is created per entry of FS950DataParamTypes.FlowVolumeUnitList.
            // SelectedMechanicalTotalizerUnit looks up its value in this list, so a stored unit
            // must be one of these entries to be found.
            DisplayUnitList = new List<MeasurementUnitComparable>();
            foreach (UnitType type in FS950DataParamTypes.FlowVolumeUnitList)
            {
                DisplayUnitList.Add(new MeasurementUnitComparable(type));
            }

            // The eight scaling factors are added in ascending order, from X10_10 to
            // X100000000_10, and a bound selector shows them in that order.
            TotalizerScalingFactorTypeList = new List<TotalizerScalingFactorTypeComparable>();
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType.X10_10));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType.X100_10));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType.X1000_10));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType.X10000_10));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType.X100000_10));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType.X1000000_10));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType.X10000000_10));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(TotalizerScalingFactorType.X100000000_10));

            // Seeds the flow source list with its single permanent NoSource entry. GetFlowSource
            // only adds and removes the overrange entries, so a Count of 1 elsewhere means
            // "NoSource only".
            MechanicalTotalizerFlowSourceList();

            // An empty property name subscribes to every PropertyChanged raised by
            // ProgrammingData. Because the manager is weak, the model does not keep this view
            // model alive. Dispose undoes this registration.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);
        }
        public List<MeasurementUnitComparable> DisplayUnitList { get; private set; }

        /// <summary>
        /// The list is an ObservableCollection because GetFlowSource adds and removes entries at
        /// run time, and a bound selector must see those changes without the property itself being
        /// reassigned.
        /// </summary>
        public ObservableCollection<MechanicalTotalizerFlowSourceTypeComparable> MechanicalTotalizerFlowSourceTypeList { get; private set; }

        public List<TotalizerScalingFactorTypeComparable> TotalizerScalingFactorTypeList { get; private set; }

        /// <summary>
        /// Derived from the model's overall VolumeUnit, independent of the unit chosen for the
        /// mechanical totalizer.
        /// </summary>
        public MeasurementUnitType VolumeBaseUnit
        {
            get { return ProgrammingData.VolumeUnit.GetUnitType(); }
        }

        /// <summary>
        /// Derived from the mechanical totalizer unit, so the SelectedMechanicalTotalizerUnit
        /// setter raises a change for this property too.
        /// </summary>
        public MeasurementUnitType VolumeUserUnit
        {
            get { return SelectedMechanicalTotalizerUnit.MeasurementUnit.GetUnitType(); }
        }

        /// <summary>
        /// Inside this class the name ProgrammingData resolves to this property. Code that needs
        /// the type with the same name must qualify it, as the float check in
        /// MechanicalTotalizerVolumePerPulse does with Programming.ProgrammingData.
        /// </summary>
        private IProgrammingData ProgrammingData { get; set; }

        /// <summary>
        /// "Available" reports whether the model enables port 1 for totalizing at all. "Enable"
        /// (below) is the user's switch, and it only matters when this is true.
        /// </summary>
        public bool IsPort1Available
        {
            get { return ProgrammingData.TotalizerSettings.IsPort1Enabled; }
        }

        public bool IsPort1Enable
        {
            get
            {
                // When the port is unavailable the getter reports false without reading the stored
                // switch or touching the cache. The user's stored choice survives and reappears
                // once the port becomes available again.
                if (ProgrammingData.TotalizerSettings.IsPort1Enabled == false)
                    return false;
                return _isPort1Enable = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort1Enable;
            }
            set
            {
                // There is no equality or availability check here. Every assignment writes the
                // model, notifies and marks the settings as destructively modified, even if the
                // value is unchanged.
                _isPort1Enable = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort1Enable = value;
                OnPropertyChanged("IsPort1Enable");
                // The flag is ORed in, never assigned, so flags set earlier by other editors are
                // kept.
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public UserControl Port1TotalizerControl
        {
            get
            {
                // Index 1 selects port 1. The same pattern maps ports 2 to 4 to indexes 2 to 4,
                // the internal analog input to 5, and the two IO9000 analog inputs to 6 and 7.
                return _port1TotalizerControl ?? (_port1TotalizerControl = new TotalizerUnits(ProgrammingData, 1));
            }
        }

        public bool IsPort2Available
        {
            get { return ProgrammingData.TotalizerSettings.IsPort2Enabled; }
        }

        public bool IsPort2Enable
        {
            get
            {
                // Same gating as port 1: the switch reads false while port 2 is unavailable.
                if (ProgrammingData.TotalizerSettings.IsPort2Enabled == false)
                    return false;
                return _isPort2Enable = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort2Enable;
            }
            set
            {
                _isPort2Enable = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort2Enable = value;
                OnPropertyChanged("IsPort2Enable");
                // As with port 1, every write marks the settings destructively modified.
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public UserControl Port2TotalizerControl
        {
            get
            {
                return _port2TotalizerControl ?? (_port2TotalizerControl = new TotalizerUnits(ProgrammingData, 2));
            }
        }

        public bool IsPort3Available
        {
            get { return ProgrammingData.TotalizerSettings.IsPort3Enabled; }
        }

        public bool IsPort3Enable
        {
            get
            {
                // Port 3 follows the same gating as port 1.
                if (ProgrammingData.TotalizerSettings.IsPort3Enabled == false)
                    return false;
                return _isPort3Enable = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort3Enable;
            }
            set
            {
                _isPort3Enable = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort3Enable = value;
                OnPropertyChanged("IsPort3Enable");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public UserControl Port3TotalizerControl
        {
            get
            {
                return _port3TotalizerControl ?? (_port3TotalizerControl = new TotalizerUnits(ProgrammingData, 3));
            }
        }

        public bool IsPort4Available
        {
            get { return ProgrammingData.TotalizerSettings.IsPort4Enabled; }
        }

        public bool IsPort4Enable
        {
            get
            {
                // Port 4 follows the same gating as port 1.
                if (ProgrammingData.TotalizerSettings.IsPort4Enabled == false)
                    return false;
                return _isPort4Enable = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort4Enable;
            }
            set
            {
                _isPort4Enable = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsPort4Enable = value;
                OnPropertyChanged("IsPort4Enable");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;

            }
        }

        public UserControl Port4TotalizerControl
        {
            get
            {
                return _port4TotalizerControl ?? (_port4TotalizerControl = new TotalizerUnits(ProgrammingData, 4));
            }
        }

        public bool IsInternalAIAvailable
        {
            get { return ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled; }
        }

        public bool IsInternalAIEnable
        {
            get
            {
                // The internal analog input is gated by IsAnalogInternalEnabled in the same way
                // the ports are gated.
                if (ProgrammingData.TotalizerSettings.IsAnalogInternalEnabled == false)
                    return false;
                return _isInternalAIEnable = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsInternalAIEnable;
            }
            set
            {
                _isInternalAIEnable = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsInternalAIEnable = value;
                OnPropertyChanged("IsInternalAIEnable");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;

            }
        }

        public UserControl AnalogInternalTotalizerControl
        {
            get
            {
                // Index 5 is the internal analog input entry in the index mapping described at
                // Port1TotalizerControl.
                return _analogInternalTotalizerControl ??
                       (_analogInternalTotalizerControl = new TotalizerUnits(ProgrammingData, 5));
            }
        }

        public bool IsIO9000AI1Available
        {
            get { return ProgrammingData.TotalizerSettings.IsIO90001Enabled; }
        }

        public bool IsIO9000AI1Enable
        {
            get
            {
                // The first IO9000 analog input is gated by IsIO90001Enabled.
                if (ProgrammingData.TotalizerSettings.IsIO90001Enabled == false)
                    return false;
                return _isIo9000Ai1Enable = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI1Enable;
            }
            set
            {
                _isIo9000Ai1Enable = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI1Enable = value;
                OnPropertyChanged("IsIO9000AI1Enable");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public UserControl IO90001TotalizerControl
        {
            get
            {
                return _iO90001TotalizerControl ?? (_iO90001TotalizerControl = new TotalizerUnits(ProgrammingData, 6));
            }
        }

        public bool IsIO9000AI2Available
        {
            get { return ProgrammingData.TotalizerSettings.IsIO90002Enabled; }
        }

        public bool IsIO9000AI2Enable
        {
            get
            {
                // The second IO9000 analog input is gated by IsIO90002Enabled.
                if (ProgrammingData.TotalizerSettings.IsIO90002Enabled == false)
                    return false;
                return _isIo9000Ai2Enable = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI2Enable;
            }
            set
            {
                _isIo9000Ai2Enable = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsIO9000AI2Enable = value;
                OnPropertyChanged("IsIO9000AI2Enable");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;

            }
        }

        public UserControl IO90002TotalizerControl
        {
            get
            {
                return _iO90002TotalizerControl ?? (_iO90002TotalizerControl = new TotalizerUnits(ProgrammingData, 7));
            }
        }

        /// <summary>
        /// Unlike the port switches, this one is not gated by any availability check. The getter
        /// always returns the stored model value.
        /// </summary>
        public bool IsMechanicalTotalizerSelected
        {
            get { return _isMechanicalTotalizerSelected = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsMechanicalTotalizerEnable; }
            set
            {
                _isMechanicalTotalizerSelected = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IsMechanicalTotalizerEnable = value;
                // Deselecting forces the flow source to NoSource through its own setter. That
                // setter writes the model only when the cached source differs, so an
                // already-NoSource source is left alone.
                if (value == false)
                    SelectedMechanicalTotalizerFlowSource =
                        new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.NoSource);
                OnPropertyChanged("IsMechanicalTotalizerSelected");
                // The flow source change is raised even when selecting. Its validation result in
                // the indexer depends on IsMechanicalTotalizerSelected, so WPF has to re-query it
                // either way.
                OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;

            }
        }

        public MeasurementUnitComparable SelectedMechanicalTotalizerUnit
        {
            get
            {
                // Matches the stored UnitType against DisplayUnitList and returns the list's own
                // instance, so a bound selector receives an item that is actually in its source
                // list.
                MeasurementUnitComparable measurementUnitComparable = DisplayUnitList.Where(x => x.MeasurementUnit == ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerUnit).FirstOrDefault();

                _selectedMechanicalTotalizerUnit = measurementUnitComparable.MeasurementUnit;
                return measurementUnitComparable;
            }
            set
            {
                // Compares against the cached unit, which the getter refreshed on the last read.
                // Re-selecting the current unit therefore does not mark the settings modified.
                if (_selectedMechanicalTotalizerUnit == value.MeasurementUnit)
                    return;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerUnit = value.MeasurementUnit;
                _selectedMechanicalTotalizerUnit = value.MeasurementUnit;
                OnPropertyChanged("SelectedMechanicalTotalizerUnit");
                // VolumeUserUnit is computed from this unit, and MechanicalTotalizerVolumePerPulse
                // is re-raised so that any binding showing it with the unit re-reads it.
                OnPropertyChanged("VolumeUserUnit");
                OnPropertyChanged("MechanicalTotalizerVolumePerPulse");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public float MechanicalTotalizerVolumePerPulse
        {
            get
            {
                return _mechanicalTotalizerVolumePerPulse = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerVolumePerPulse;
            }
            set
            {
                // Floats are compared with a tolerance instead of exact equality. A difference
                // smaller than FloatModifiedCheck counts as no change, so there is no write and no
                // modified flag.
                if (Math.Abs(_mechanicalTotalizerVolumePerPulse - value) < Programming.ProgrammingData.FloatModifiedCheck)
                    return;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerVolumePerPulse = value;
                _mechanicalTotalizerVolumePerPulse = value;
                OnPropertyChanged("MechanicalTotalizerVolumePerPulse");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public int MechanicalTotalizerPulseWidth
        {
            get { return _mechanicalTotalizerPulseWidth = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerPulseWidth; }
            set
            {
                // Integer equality against the cached width skips unchanged assignments.
                if (_mechanicalTotalizerPulseWidth == value)
                    return;
                _mechanicalTotalizerPulseWidth = value;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerPulseWidth = value;
                OnPropertyChanged("MechanicalTotalizerPulseWidth");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public int MechanicalTotalizerDelayBetweenPulses
        {
            get { return _mechanicalTotalizerDelayBetweenPulses = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerDelayBetweenPulses; }
            set
            {
                // This setter has no equality check, unlike the pulse width setter. Every
                // assignment, including the same value, writes the model and sets
                // DestructiveModified.
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerDelayBetweenPulses = value;
                _mechanicalTotalizerDelayBetweenPulses = value;
                OnPropertyChanged("MechanicalTotalizerDelayBetweenPulses");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        public MechanicalTotalizerFlowSourceTypeComparable SelectedMechanicalTotalizerFlowSource
        {
            get
            {
                // Looks the stored source up in the current list, which GetFlowSource keeps
                // limited to inputs that are usable right now.
                MechanicalTotalizerFlowSourceTypeComparable mechanicalTotalizerFlowSourceTypeComparable =
                    MechanicalTotalizerFlowSourceTypeList.Where(
                        x =>
                        x.MechanicalTotalizerFlowSourceType ==
                        ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerFlowSource).FirstOrDefault();

                if (mechanicalTotalizerFlowSourceTypeComparable != null)
                {
                    _selectedMechanicalTotalizerFlowSource = mechanicalTotalizerFlowSourceTypeComparable.MechanicalTotalizerFlowSourceType;
                }
                else
                {
                    // The stored source is not in the list, for example Port2Overrange after port
                    // 2 stopped logging a flow channel. The getter then shows NoSource and caches
                    // it, but does not write NoSource back to the model. The returned object is a
                    // new instance, not the list's own NoSource entry.
                    _selectedMechanicalTotalizerFlowSource = MechanicalTotalizerFlowSourceType.NoSource;
                    mechanicalTotalizerFlowSourceTypeComparable = new MechanicalTotalizerFlowSourceTypeComparable(_selectedMechanicalTotalizerFlowSource);
                }
                return mechanicalTotalizerFlowSourceTypeComparable;
            }
            set
            {
                // Null assignments are ignored, so the stored source stays as it was.
                if (value == null)
                    return;
                // Compares against the cached source. The fallback in the getter caches NoSource,
                // so picking NoSource right after that fallback returns here without writing the
                // model.
                if (_selectedMechanicalTotalizerFlowSource == value.MechanicalTotalizerFlowSourceType)
                    return;
                ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.MechanicalTotalizerFlowSource =
                    value.MechanicalTotalizerFlowSourceType;
                _selectedMechanicalTotalizerFlowSource = value.MechanicalTotalizerFlowSourceType;
                OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }

        /// <summary>
        /// The setter is a plain assignment with no notification. GetFlowSource raises the change
        /// for this property after recomputing it.
        /// </summary>
        public bool IsMechanicalTotalizerEnabled
        {
            get { return _isMechanicalTotalizerEnabled; }
            set { _isMechanicalTotalizerEnabled = value; }
        }

        /// <summary>
        /// Gets whether to display IO9000 panel.
        /// </summary>
        public bool Io9000Available
        {
            get { return ProgrammingData.IsIo9000Enabled; }
        }

        /// <summary>
        /// Read straight from the model; no handler in ReceiveWeakEvent re-raises it.
        /// </summary>
        public bool IsModelTypeAdvanced
        {
            get { return ProgrammingData.IsModelTypeAdvanced; }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposed guards against removing the listener twice, and disposing limits removal to
            // explicit Dispose calls. base.Dispose runs in every case.
            if (Disposed == false)
            {
                if (disposing)
                {
                    PropertyChangedEventManager.RemoveListener(ProgrammingData, this, string.Empty);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns false only when the event args are not PropertyChangedEventArgs or the sender is
        /// not an IProgrammingData. Every other event, including property names with no case below,
        /// returns true.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;

            if (args == null)
                return false;

            if ((sender is IProgrammingData) == false)
                return false;

            string propertyName = args.PropertyName;

            // Each case refreshes the bindings that depend on the model property named in the
            // event. Most cases also re-run GetFlowSource, because a change to an input can add or
            // remove a mechanical totalizer flow source.
            switch (propertyName)
            {
                case "AnalogsClear":

                    // Clear resets only the cached fields, not the model. Because the getters read
                    // through to the model, the refresh raised below still shows the model's
                    // values. The one exception is IsMechanicalTotalizerEnabled, which
                    // GetFlowSource recomputes next.
                    Clear();
                    // is IsMechanicalTotalizerEnabled changed?
                    GetFlowSource();
                    // A null property name, under INotifyPropertyChanged, signals that every
                    // property may have changed, so all bindings re-read.
                    OnPropertyChanged(null);
                    break;
                case "Flow1":
                    // Port 1's availability and switch both read the model's port 1 state, so both
                    // are re-raised. The flow source is re-raised afterwards, because
                    // GetFlowSource may have removed the entry it was showing.
                    OnPropertyChanged("IsPort1Enable");
                    OnPropertyChanged("IsPort1Available");
                    // is IsMechanicalTotalizerEnabled changed?
                    GetFlowSource();
                    OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                    break;

                case "Flow2":
                    OnPropertyChanged("IsPort2Enable");
                    OnPropertyChanged("IsPort2Available");
                    // is IsMechanicalTotalizerEnabled changed?
                    GetFlowSource();
                    OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                    break;

                case "Flow3":
                    OnPropertyChanged("IsPort3Enable");
                    OnPropertyChanged("IsPort3Available");
                    // is IsMechanicalTotalizerEnabled changed?
                    GetFlowSource();
                    OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                    break;

                case "Flow4":
                    OnPropertyChanged("IsPort4Enable");
                    OnPropertyChanged("IsPort4Available");
                    // is IsMechanicalTotalizerEnabled changed?
                    GetFlowSource();
                    OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                    break;

                case "AnalogAI":
                    // The internal analog input case mirrors the port cases for its switch,
                    // availability and flow source.
                    OnPropertyChanged("IsInternalAIEnable");
                    OnPropertyChanged("IsInternalAIAvailable");
                    // is IsMechanicalTotalizerEnabled changed?
                    GetFlowSource();
                    OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                    break;
                case "IO90001":
                    // Same handling for the first IO9000 analog input.
                    OnPropertyChanged("IsIO9000AI1Enable");
                    OnPropertyChanged("IsIO9000AI1Available");
                    // is IsMechanicalTotalizerEnabled changed?
                    GetFlowSource();
                    OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                    break;
                case "IO90002":
                    // Same handling for the second IO9000 analog input.
                    OnPropertyChanged("IsIO9000AI2Enable");
                    OnPropertyChanged("IsIO9000AI2Available");
                    // is IsMechanicalTotalizerEnabled changed?
                    GetFlowSource();
                    OnPropertyChanged("SelectedMechanicalTotalizerFlowSource");
                    break;
                case "IsIo9000Enabled":
                    // Only the panel visibility depends on this change; no flow source
                    // recalculation is needed.
                    OnPropertyChanged("Io9000Available");
                    break;
                case "TotalizerSettings":
                    // A whole new settings object was loaded. All caches are reloaded from it
                    // before GetFlowSource runs, so the membership checks below compare against
                    // the newly loaded flow source.
                    var totlizerSettings = ProgrammingData.TotalizerSettings;
                    _isMechanicalTotalizerSelected = totlizerSettings.TotalizerSettingsInfo.IsMechanicalTotalizerEnable;
                    _isPort1Enable = totlizerSettings.TotalizerSettingsInfo.IsPort1Enable;
                    _isPort2Enable = totlizerSettings.TotalizerSettingsInfo.IsPort2Enable;
                    _isPort3Enable = totlizerSettings.TotalizerSettingsInfo.IsPort3Enable;
                    _isPort4Enable = totlizerSettings.TotalizerSettingsInfo.IsPort4Enable;
                    _isInternalAIEnable = totlizerSettings.TotalizerSettingsInfo.IsInternalAIEnable;
                    _isIo9000Ai1Enable = totlizerSettings.TotalizerSettingsInfo.IsIO9000AI1Enable;
                    _isIo9000Ai2Enable = totlizerSettings.TotalizerSettingsInfo.IsIO9000AI2Enable;
                    _selectedMechanicalTotalizerUnit = totlizerSettings.TotalizerSettingsInfo.MechanicalTotalizerUnit;
                    _mechanicalTotalizerVolumePerPulse = totlizerSettings.TotalizerSettingsInfo.MechanicalTotalizerVolumePerPulse;
                    _mechanicalTotalizerPulseWidth = totlizerSettings.TotalizerSettingsInfo.MechanicalTotalizerPulseWidth;
                    _mechanicalTotalizerDelayBetweenPulses = totlizerSettings.TotalizerSettingsInfo.MechanicalTotalizerDelayBetweenPulses;
                    _selectedMechanicalTotalizerFlowSource = totlizerSettings.TotalizerSettingsInfo.MechanicalTotalizerFlowSource;
                    // GetFlowSource has to run before the checks below, because they test the list
                    // it rebuilds.
                    GetFlowSource();
                    if (totlizerSettings.TotalizerSettingsInfo.IsMechanicalTotalizerEnable)
                    {
                        _isMechanicalTotalizerEnabled = true;
                        _isMechanicalTotalizerSelected = true;
                        // A count of 1 means only NoSource is left, so there is no input to drive
                        // a mechanical totalizer. It is deselected through the property setter,
                        // which writes false and NoSource to the model and marks the settings
                        // destructively modified.
                        if (MechanicalTotalizerFlowSourceTypeList.Count == 1) // No Source Only?
                        {
                            _isMechanicalTotalizerEnabled = false;
                            IsMechanicalTotalizerSelected = false;
                        }
                        else
                        {
                            // Relies on the comparable type's equality to match a fresh instance
                            // by its source type. If the loaded source, say Port3Overrange, is no
                            // longer offered, the totalizer is deselected in the same way.
                            if (MechanicalTotalizerFlowSourceTypeList.Contains(new MechanicalTotalizerFlowSourceTypeComparable(_selectedMechanicalTotalizerFlowSource)) == false)
                                IsMechanicalTotalizerSelected = false;
                        }
                    }
                    OnPropertyChanged("VolumeUserUnit");
                    // VolumeUserUnit is raised explicitly, and then a null name refreshes every
                    // other binding against the newly loaded settings.
                    OnPropertyChanged(null);
                    break;
                default:
                    break;
            }

            // Returning true tells the weak event manager the event was handled. That is the
            // result for every PropertyChangedEventArgs from an IProgrammingData, including names
            // not listed above.
            return true;
        }

        /// <summary>
        /// Resets only the cached values. The model is untouched and the flow source list is not
        /// rebuilt; the "AnalogsClear" handler calls GetFlowSource right after this.
        /// </summary>
        public void Clear()
        {
            _isMechanicalTotalizerEnabled = false;
            _isMechanicalTotalizerSelected = false;
            _selectedMechanicalTotalizerUnit = UnitType.TON;
            _mechanicalTotalizerVolumePerPulse = 0f;
            _mechanicalTotalizerPulseWidth = 0;
            _mechanicalTotalizerDelayBetweenPulses = 0;
        }

        /// <summary>
        /// Creates a new collection, replacing any earlier one, with NoSource as its first and
        /// permanent entry.
        /// </summary>
        private void MechanicalTotalizerFlowSourceList()
        {
            MechanicalTotalizerFlowSourceTypeList = new ObservableCollection<MechanicalTotalizerFlowSourceTypeComparable>();
            MechanicalTotalizerFlowSourceTypeList.Add(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.NoSource));
        }

        /// <summary>
        /// Adds or removes one overrange flow source for each of seven inputs: ports 1 to 4, the
        /// internal analog input and two IO9000 analog inputs. An entry is kept only while its
        /// input can supply logged flow. New entries are appended, so list order follows the order
        /// in which inputs became usable, not a fixed order. Example: with only port 2 qualifying,
        /// the list becomes NoSource, Port2Overrange, and the enabled flag ends true.
        /// </summary>
        private void GetFlowSource()
        {
            // Make pessimistic assumption.
            _isMechanicalTotalizerEnabled = false;

            // A port qualifies when its sensor is not Ultrasonic and at least one of its channels
            // is both logged and of type Flow. Both the Ultrasonic branch and the non-qualifying
            // branch remove any existing Port1Overrange entry.
            if (ProgrammingData.Port1Sensor.SensorType != Modbus.Garlavia.FS950.Enumerations.SensorType.Ultrasonic)
            {
                if (ProgrammingData.Port1Sensor.Channels.Any(c => c.IsLogged && c.ChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow))
                {
                    _isMechanicalTotalizerEnabled = true;
                    // The Any check keeps the list free of duplicates when this method runs
                    // repeatedly.
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port1Overrange) == false)
                        MechanicalTotalizerFlowSourceTypeList.Add(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port1Overrange));
                }
                else
                {
                    // Remove is passed a new instance, so it depends on the comparable type's
                    // equality matching entries by source type.
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port1Overrange))
                        MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port1Overrange));
                }
            }
            else if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port1Overrange))
                MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port1Overrange));

            // Port 2 uses the same rule as port 1.
            if (ProgrammingData.Port2Sensor.SensorType != Modbus.Garlavia.FS950.Enumerations.SensorType.Ultrasonic)
            {
                if (ProgrammingData.Port2Sensor.Channels.Any(c => c.IsLogged && c.ChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow))
                {
                    _isMechanicalTotalizerEnabled = true;
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port2Overrange) == false)
                        MechanicalTotalizerFlowSourceTypeList.Add(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port2Overrange));
                }
                else
                {
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port2Overrange))
                        MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port2Overrange));
                }

            }
            else if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port2Overrange))
                MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port2Overrange));

            // Port 3 uses the same rule as port 1.
            if (ProgrammingData.Port3Sensor.SensorType != Modbus.Garlavia.FS950.Enumerations.SensorType.Ultrasonic)
            {
                if (ProgrammingData.Port3Sensor.Channels.Any(c => c.IsLogged && c.ChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow))
                {
                    _isMechanicalTotalizerEnabled = true;
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port3Overrange) == false)
                        MechanicalTotalizerFlowSourceTypeList.Add(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port3Overrange));
                }
                else
                {
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port3Overrange))
                        MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port3Overrange));
                }
            }
            else if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port3Overrange))
                MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port3Overrange));

            // Port 4 uses the same rule as port 1.
            if (ProgrammingData.Port4Sensor.SensorType != Modbus.Garlavia.FS950.Enumerations.SensorType.Ultrasonic)
            {
                if (ProgrammingData.Port4Sensor.Channels.Any(c => c.IsLogged && c.ChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow))
                {
                    _isMechanicalTotalizerEnabled = true;
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port4Overrange) == false)
                        MechanicalTotalizerFlowSourceTypeList.Add(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port4Overrange));
                }
                else
                {
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port4Overrange))
                        MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port4Overrange));
                }

            }
            else if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.Port4Overrange))
                MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.Port4Overrange));

            // An analog input qualifies when it is enabled, its ParameterType is Flow, and its
            // channel manager reports IsLogged. A disabled input drops its entry.
            if (ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled)
            {
                if (ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow && ProgrammingData.AnalogInputInternalChannelManager.IsLogged)
                {
                    _isMechanicalTotalizerEnabled = true;
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.InternalAnalogInputOverrange) == false)
                        MechanicalTotalizerFlowSourceTypeList.Add(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.InternalAnalogInputOverrange));
                }
                else
                {
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.InternalAnalogInputOverrange))
                        MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.InternalAnalogInputOverrange));
                }

            }
            else if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.InternalAnalogInputOverrange))
                MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.InternalAnalogInputOverrange));

            // Index 0 of Io9000AnalogInputSettings is paired with AnalogInputAChannelManager, and
            // index 1 (below) with AnalogInputBChannelManager. The settings collection must
            // therefore hold at least two entries.
            if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled)
            {
                if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow && ProgrammingData.AnalogInputAChannelManager.IsLogged)
                {
                    _isMechanicalTotalizerEnabled = true;
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.IO9000AIP1Overrange) == false)
                        MechanicalTotalizerFlowSourceTypeList.Add(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.IO9000AIP1Overrange));
                }
                else
                {
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.IO9000AIP1Overrange))
                        MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.IO9000AIP1Overrange));
                }

            }
            else if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.IO9000AIP1Overrange))
                MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.IO9000AIP1Overrange));

            if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled)
            {
                if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow && ProgrammingData.AnalogInputBChannelManager.IsLogged)
                {
                    _isMechanicalTotalizerEnabled = true;
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.IO9000AIP2Overrange) == false)
                        MechanicalTotalizerFlowSourceTypeList.Add(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.IO9000AIP2Overrange));
                }
                else
                {
                    if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.IO9000AIP2Overrange))
                        MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.IO9000AIP2Overrange));
                }
            }
            else if (MechanicalTotalizerFlowSourceTypeList.Any(x => x.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.IO9000AIP2Overrange))
                MechanicalTotalizerFlowSourceTypeList.Remove(new MechanicalTotalizerFlowSourceTypeComparable(MechanicalTotalizerFlowSourceType.IO9000AIP2Overrange));

            // Any entry beyond NoSource also forces the flag true, so it agrees with the list
            // contents.
            if (MechanicalTotalizerFlowSourceTypeList.Count > 1) // other than No Source?
                _isMechanicalTotalizerEnabled = true;

            // The property setter does not notify, so the change is raised here once, after all
            // seven inputs are evaluated.
            OnPropertyChanged("IsMechanicalTotalizerEnabled");
        }

        #region Implementation of IDataErrorInfo

        /// <summary>
        /// Object-level validation is never reported. All errors come from the per-property indexer
        /// below.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns an error text for a property name, or null when the value is valid or the name
        /// is not listed. Every rule applies only while IsMechanicalTotalizerSelected is true, so
        /// values left invalid while the totalizer is deselected produce no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;

                switch (columnName)
                {
                    case "SelectedMechanicalTotalizerFlowSource":
                        // A selected mechanical totalizer must have a real source. NoSource,
                        // including the getter's fallback when the stored source is no longer
                        // offered, produces the selection message.
                        if (IsMechanicalTotalizerSelected && SelectedMechanicalTotalizerFlowSource.MechanicalTotalizerFlowSourceType == MechanicalTotalizerFlowSourceType.NoSource)
                        {
                            result = Resources.ViewModels_ProgramTotalizerViewModel_SelectMechanicalTotalizerFlowSourceType;
                        }
                        break;
                    case "MechanicalTotalizerVolumePerPulse":
                        // The valid range is 1 to 99999 inclusive. For example, 0.5 or 100000 is
                        // an error, while 1 and 99999 pass.
                        if ((IsMechanicalTotalizerSelected && (MechanicalTotalizerVolumePerPulse < 1 || MechanicalTotalizerVolumePerPulse > 99999)))
                        {
                            result = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "MechanicalTotalizerPulseWidth":
                        // The valid range is 100 to 1000 inclusive. For example, 99 is an error
                        // and 100 passes.
                        if (IsMechanicalTotalizerSelected && (MechanicalTotalizerPulseWidth < 100 || MechanicalTotalizerPulseWidth > 1000))
                        {
                            result = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "MechanicalTotalizerDelayBetweenPulses":
                        if (IsMechanicalTotalizerSelected)
                        {
                            // The valid range is 100 to 500 inclusive. For example, 501 is an
                            // error and 500 passes.
                            if (MechanicalTotalizerDelayBetweenPulses < 100 || MechanicalTotalizerDelayBetweenPulses > 500)
                                result = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;
                }

                return result;

            }
        }

        #endregion
    }
}
