/*
 * Presents the analog input settings of a programming model for data binding: one internal channel
 * that can run in loop or pulse mode, and two IO9000 channels, A and B, at indexes 0 and 1 of the
 * IO9000 settings. Getters read straight from the shared IProgrammingData. Setters write to it
 * only when the value really changed, and raise change notifications for the view. A weak
 * PropertyChanged listener on the same model keeps the bound values current as the model changes.
 * It reacts to unit changes, bulk reloads, clears and mode switches. IDataErrorInfo checks equal
 * low and high process values and an out-of-range pulse width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.FS950.AnalogInputs;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.ExtensionMethods;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.ViewModels
{
    /// <summary>
    /// Binds to the view and also listens to the model through the weak-event pattern, so every
    /// notification the model raises is routed to ReceiveWeakEvent until Dispose removes the
    /// listener.
    /// </summary>
    public class ProgramInputsViewModel : ViewModelBase, IDataErrorInfo
    {
        #region Fields

        /// <summary>
        /// Holds the internal channel's last-known process values. Getters refresh this from the
        /// model on each read, and setters compare incoming values against it to skip writes that
        /// change nothing.
        /// </summary>
        private float _lowProcessValue;
        private float _highProcessValue;
        /// <summary>
        /// Defaults to the 4-20 loop scale until a model reload or Clear replaces it.
        /// SelectedScaleAnalogInternal looks this value up in ScaleList.
        /// </summary>
        private LoopScaleType _selectedScaleAnalogInternal = LoopScaleType.LoopType4to20;
        /// <summary>
        /// Created lazily by AnalogInternalDigital1Control and then kept for the lifetime of this
        /// instance.
        /// </summary>
        private UserControl _analogDigital1Control;

        /// <summary>
        /// Holds channel A's values, filled the same way as the internal channel fields. They are
        /// refreshed on read and on a model reload, and reset by Clear.
        /// </summary>
        private float _lowProcessValueForInputA;
        private float _highProcessValueForAnalogInputA;
        private LoopScaleType _selectedScaleAnalogInputA = LoopScaleType.LoopType4to20;

        private float _lowProcessValueForInputB;
        private float _highProcessValueForAnalogInputB;
        private LoopScaleType _selectedScaleAnalogInputB = LoopScaleType.LoopType4to20;
        /// <summary>
        /// Created lazily by Io9000Digital1Control and reused on every later read.
        /// </summary>
        private UserControl _io9000Digital1Control;

        /// <summary>
        /// Holds the pulse-mode values of the internal channel. These are loaded from the model
        /// only when the internal channel is in pulse mode during a reload.
        /// </summary>
        private float _pulseWidth ;
        /// <summary>
        /// Only the setter of SelectedPulseVolumeUnit compares against this. The getter reads the
        /// unit from the model, not from here.
        /// </summary>
        private UnitType _selectedPulseVolumeUnit;
        private float _pulseFlowVolume;

        #endregion

        #region Ctor

        /// <summary>
        /// The model passed in is shared state. Every property below reads from and writes into it,
        /// and the constructor subscribes to all of its property changes, so Dispose must run to
        /// detach.
        /// </summary>
        public ProgramInputsViewModel(IProgrammingData programmingData)
        {
            ServiceLocator.Current.GetInstance<ILoggerFacade>();
            this.ProgrammingData = programmingData;

            // Offers exactly two loop scales, one entry per LoopScaleType value. This keeps the
            // SingleOrDefault lookups in the scale getters from finding more than one match.
            ScaleList = new List<LoopScaleTypeComparable>
            {
                new LoopScaleTypeComparable(LoopScaleType.LoopType0to20),
                new LoopScaleTypeComparable(LoopScaleType.LoopType4to20)
            };

            // Wraps each entry of FS950DataParamTypes.FlowVolumeUnitList in the same order.
            // SelectedPulseVolumeUnit later searches this list for the unit stored in the model.
            SamplerPulseVolumeUnitList = new List<MeasurementUnitComparable>();
            foreach (var unit in FS950DataParamTypes.FlowVolumeUnitList)
            {
                SamplerPulseVolumeUnitList.Add(new MeasurementUnitComparable(unit));
            }

            // An empty property name registers for changes of every property of the model, not
            // just one. ReceiveWeakEvent then sorts them by name.
            PropertyChangedEventManager.AddListener(this.ProgrammingData, this, string.Empty);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Shared by all three scale selectors, so the same two instances are returned for the
        /// internal channel, A and B.
        /// </summary>
        public List<LoopScaleTypeComparable> ScaleList { get; private set; }

        #region Analog/Digital Input Internal

        /// <summary>
        /// Reads the enabled flag of the internal channel live from the model. Views get a fresh
        /// value only when AnalogInputsAvailable or a full reload raises the change.
        /// </summary>
        public bool ChannelAvailableForAnalogInternal
        {
            get
            {
                return this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled;
            }
        }

        /// <summary>
        /// The inverse of ChannelAvailableForAnalogInternal, exposed as its own property so a view
        /// can bind to either state directly.
        /// </summary>
        public bool ChannelNotAvailableForAnalogInternal
        {
            get
            {
                return !this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled;
            }
        }
        /// <summary>
        /// Maps the cached enum value to one of the ScaleList entries so a selector can show it as
        /// its current item.
        /// </summary>
        public LoopScaleTypeComparable SelectedScaleAnalogInternal
        {
            get
            {
                // Finds the ScaleList entry whose LoopScaleType equals the cached value. If the
                // cache holds a value outside the two listed scales, nothing matches.
                var scale = ScaleList.Where(x => x.LoopScaleType == _selectedScaleAnalogInternal).SingleOrDefault();
                // With no match the selector shows no selection, and the cache keeps its value.
                if (scale == null)
                {
                    return null;
                }
                // Writes back the same value that was matched, so the cache is unchanged when an
                // entry is found.
                _selectedScaleAnalogInternal = scale.LoopScaleType;
                return scale;
            }
            // Picking the scale already cached returns early. That keeps a selector that echoes
            // its current item from writing to the model again.
            set
            {
                if (_selectedScaleAnalogInternal == value.LoopScaleType)
                {
                    return;
                }
                _selectedScaleAnalogInternal = value.LoopScaleType;
                // The model is updated before notification, so a view re-reading the scale name
                // sees the new scale.
                this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.LoopScale = value.LoopScaleType;
                // Only the text name is announced. The selector already holds the new value,
                // because it produced it.
                this.OnPropertyChanged("SelectedScaleNameAnalogInternal");
            }
        }
      
        /// <summary>
        /// Turns the cached loop scale into a display string from the resources. For example,
        /// LoopType0to20 gives the 0-20 mA text.
        /// </summary>
        public string SelectedScaleNameAnalogInternal
        {
            get
            {
                switch (_selectedScaleAnalogInternal)
                {
                    case LoopScaleType.LoopType0to20: 
                        return Resources.FS950_Views_ProgramInputsInternalView_mA0to20;
                    case LoopScaleType.LoopType4to20: 
                        return Resources.FS950_Views_ProgramInputsInternalView_mA4to20;
                    // Any scale other than the two listed yields an empty label instead of an
                    // exception.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Named after the parameter type of the internal channel settings. Channels A and B take
        /// their names from their channel managers instead.
        /// </summary>
        public string ChannelNameForAnalogInternal
        {
            get { return this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType.GetName(); }
        }

        /// <summary>
        /// Reading always returns the model's current low value and also refreshes the cache used
        /// by the setter's change check.
        /// </summary>
        public float LowProcessValueForAnalogInternal
        {
            get
            {
                // The assignment expression both updates the cache and supplies the returned
                // value.
                return 
                    _lowProcessValue = this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.LowProcessValue;
            }
            set
            {
                // Differences smaller than the FloatModifiedCheck tolerance count as no change, so
                // tiny float noise from text binding does not mark the model modified.
                if (System.Math.Abs(_lowProcessValue - value) < Programming.ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _lowProcessValue = value;
                this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.LowProcessValue = value;
                // Raising this property's own change also makes IDataErrorInfo-aware bindings
                // re-run the indexer, which compares low against high.
                this.OnPropertyChanged("LowProcessValueForAnalogInternal");
            }
        }

        public float HighProcessValueForAnalogInternal
        {
            get
            {
                return
                    _highProcessValue = this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.HighProcessValue;
            }
            set
            {
                if (System.Math.Abs(_highProcessValue - value) < Programming.ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _highProcessValue = value;
                this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.HighProcessValue = value;
                this.OnPropertyChanged("HighProcessValueForAnalogInternal");
            }
        }

        /// <summary>
        /// Gives the short unit name of the user unit, but only while the internal channel is
        /// enabled. A disabled channel shows an empty string.
        /// </summary>
        public string UnitsForAnalogInternal
        {
            get
            {
                // The user unit comes from the channel manager. ReceiveWeakEvent overwrites it
                // when the global unit matching the channel's parameter type changes.
                return this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled
                           ? MeasurementUnitConverter.GetUnitType(this.ProgrammingData.AnalogInputInternalChannelManager.UserUnit).GetShortName()
                           : string.Empty;
            }
        }

        /// <summary>
        /// Lazily built view for the internal channel's digital settings. Every read after the
        /// first returns the same control.
        /// </summary>
        public UserControl AnalogInternalDigital1Control
        {
            get 
            { 
                // The null-coalescing assignment creates the view once, on the first read, and
                // stores it in the field.
                return _analogDigital1Control ?? 
                       (_analogDigital1Control = 
                        new DigitalView(this.ProgrammingData, 0, true));
            }
        }

        /// <summary>
        /// The channel manager's base unit converted to a MeasurementUnitType, for use next to the
        /// display unit when a view scales values.
        /// </summary>
        public MeasurementUnitType BaseUnitAnalogInternal
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(this.ProgrammingData.AnalogInputInternalChannelManager.BaseUnit);
            }
        }
        
        /// <summary>
        /// The display counterpart of BaseUnitAnalogInternal, taken from the manager's user unit.
        /// </summary>
        public MeasurementUnitType DisplayUnitAnalogInternal
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(this.ProgrammingData.AnalogInputInternalChannelManager.UserUnit);
            }
        }

        #region Pulse Mode
        
        /// <summary>
        /// True when the internal channel is disabled or its Type flag is false. It is the exact
        /// negation of IsPulseModeEnabled.
        /// </summary>
        public bool IsPulseModeDisabled
        {
            get
            {
                return !this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled || 
                       !this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.Type;
            }
        }

        /// <summary>
        /// Pulse mode counts as on only when the internal channel is enabled and its Type flag is
        /// true. The PulseWidth check in the indexer uses the same condition.
        /// </summary>
        public bool IsPulseModeEnabled
        {
            get
            {
                return this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled &&
                       this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.Type;
            }
        }

        #endregion

        #endregion

        #region Analog Input A

        /// <summary>
        /// Channel A is entry 0 of the IO9000 analog input settings. Every A property below uses
        /// that index, and every B property uses index 1.
        /// </summary>
        public bool ChannelAvailableForAnalogInputA
        {
            get 
            { 
                return this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled; 
            }
        }

        public bool ChannelNotAvailableForAnalogInputA
        {
            get
            {
                return !this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled;
            }
        }
       
        /// <summary>
        /// Unlike the internal-channel getter, this returns the lookup directly and never touches
        /// the cache. The result is null when the cached scale is not in ScaleList.
        /// </summary>
        public LoopScaleTypeComparable SelectedScaleAnalogInputA
        {
            get
            {
                return ScaleList.Where(x => x.LoopScaleType == _selectedScaleAnalogInputA).SingleOrDefault();
            }
            set
            {
                // Selecting the current scale again returns without writing to the model or
                // raising a notification.
                if (_selectedScaleAnalogInputA == value.LoopScaleType)
                {
                    return;
                }
                _selectedScaleAnalogInputA = value.LoopScaleType;
                // Writes the new scale into entry 0 of the IO9000 settings, then announces only
                // the derived name property.
                this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].LoopScale = value.LoopScaleType;
                this.OnPropertyChanged("SelectedScaleNameAnalogInputA");
            }
        }
        /// <summary>
        /// Turns channel A's cached scale into a label. It reuses the same resource strings as the
        /// internal channel and falls back to an empty string.
        /// </summary>
        public string SelectedScaleNameAnalogInputA
        {
            get
            {
                switch (_selectedScaleAnalogInputA)
                {
                    case LoopScaleType.LoopType0to20:
                        return Resources.FS950_Views_ProgramInputsInternalView_mA0to20;
                    case LoopScaleType.LoopType4to20:
                        return Resources.FS950_Views_ProgramInputsInternalView_mA4to20;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Channel A's name comes from the ChannelType of AnalogInputAChannelManager, not from the
        /// settings entry.
        /// </summary>
        public string ChannelNameForAnalogInputA
        {
            get { return this.ProgrammingData.AnalogInputAChannelManager.ChannelType.GetName(); }
        }

        /// <summary>
        /// Reads entry 0's low value and refreshes the cache on each read, so the setter compares
        /// against what the view last saw.
        /// </summary>
        public float LowProcessValueForAnalogInputA
        {
            get
            {
                return 
                    _lowProcessValueForInputA = this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].LowProcessValue;
            }
            set
            {
                // For example, if the cache holds 4.0 and the view sends back 4.0, the difference
                // is below the tolerance and the model is not written.
                if (System.Math.Abs(_lowProcessValueForInputA - value) < Programming.ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _lowProcessValueForInputA = value;
                this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].LowProcessValue = value;
                this.OnPropertyChanged("LowProcessValueForAnalogInputA");
            }
        }

        /// <summary>
        /// Mirrors LowProcessValueForAnalogInputA for the high end of channel A's range.
        /// </summary>
        public float HighProcessValueForAnalogInputA
        {
            get
            {
                return
                    _highProcessValueForAnalogInputA = this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].HighProcessValue;
            }
            set
            {
                if (System.Math.Abs(_highProcessValueForAnalogInputA - value) < Programming.ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _highProcessValueForAnalogInputA = value;
                this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].HighProcessValue = value;
                this.OnPropertyChanged("HighProcessValueForAnalogInputA");
            }
        }

        /// <summary>
        /// Gives an empty string while channel A is disabled, otherwise the short name of its
        /// manager's user unit.
        /// </summary>
        public string UnitsForAnalogInputA
        {
            get
            {
                return this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled
                           ? MeasurementUnitConverter.GetUnitType(this.ProgrammingData.AnalogInputAChannelManager.UserUnit).GetShortName()
                           : string.Empty;
            }
        }

        /// <summary>
        /// Channel A's base unit from its channel manager. It is re-announced by UpdateProperties
        /// only while the channel is enabled.
        /// </summary>
        public MeasurementUnitType BaseUnitAnalogInputA
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(
                    this.ProgrammingData.AnalogInputAChannelManager.BaseUnit);
            }
        }

        /// <summary>
        /// Channel A's display unit, re-announced whenever the matching global unit changes and the
        /// user unit is copied into the manager.
        /// </summary>
        public MeasurementUnitType DisplayUnitAnalogInputA
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(
                    this.ProgrammingData.AnalogInputAChannelManager.UserUnit);
            }
        }

        #endregion

        #region Analog Input B
        
        /// <summary>
        /// Channel B is entry 1 of the IO9000 settings. Its availability is read live from that
        /// entry.
        /// </summary>
        public bool ChannelAvailableForAnalogInputB
        {
            get 
            { 
                return this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled; 
            }
        }

        public bool ChannelNotAvailableForAnalogInputB
        {
            get
            {
                return !this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled;
            }
        }

        /// <summary>
        /// Same pattern as channel A: it returns the ScaleList entry for the cached scale and
        /// writes changes into settings entry 1.
        /// </summary>
        public LoopScaleTypeComparable SelectedScaleAnalogInputB
        {
            get
            {
                return ScaleList.Where(x => x.LoopScaleType == _selectedScaleAnalogInputB).SingleOrDefault();
            }
            set
            {
                if (_selectedScaleAnalogInputB == value.LoopScaleType)
                {
                    return;
                }
                _selectedScaleAnalogInputB = value.LoopScaleType;
                this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].LoopScale = value.LoopScaleType;
                this.OnPropertyChanged("SelectedScaleNameAnalogInputB");
            }
        }

        /// <summary>
        /// Turns channel B's cached scale into a label, with an empty string for any scale outside
        /// the two resources.
        /// </summary>
        public string SelectedScaleNameAnalogInputB
        {
            get
            {
                switch (_selectedScaleAnalogInputB)
                {
                    case LoopScaleType.LoopType0to20:
                        return Resources.FS950_Views_ProgramInputsInternalView_mA0to20;
                    case LoopScaleType.LoopType4to20:
                        return Resources.FS950_Views_ProgramInputsInternalView_mA4to20;
                    default:
                        return string.Empty;
                }
            }
        }

        
        /// <summary>
        /// Taken from the ChannelType of AnalogInputBChannelManager.
        /// </summary>
        public string ChannelNameForAnalogInputB
        {
            get { return this.ProgrammingData.AnalogInputBChannelManager.ChannelType.GetName(); }
        }

        /// <summary>
        /// Reads and caches entry 1's low value. The setter applies the same tolerance check before
        /// writing back.
        /// </summary>
        public float LowProcessValueForAnalogInputB
        {
            get
            {
                return 
                    _lowProcessValueForInputB = this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].LowProcessValue;
            }
            set
            {
                if (System.Math.Abs(_lowProcessValueForInputB - value) < Programming.ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _lowProcessValueForInputB = value;
                this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].LowProcessValue = value;
                this.OnPropertyChanged("LowProcessValueForAnalogInputB");
            }
        }

        /// <summary>
        /// Reads and caches entry 1's high value. The indexer compares it with the low value while
        /// channel B is enabled.
        /// </summary>
        public float HighProcessValueForAnalogInputB
        {
            get
            {
                return
                    _highProcessValueForAnalogInputB = 
                    this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].HighProcessValue;
            }
            set
            {
                if (System.Math.Abs(_highProcessValueForAnalogInputB - value) < Programming.ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _highProcessValueForAnalogInputB = value;
                this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].HighProcessValue = value;
                this.OnPropertyChanged("HighProcessValueForAnalogInputB");
            }
        }

        /// <summary>
        /// Returns an empty string while channel B is disabled, otherwise the short name of its
        /// manager's user unit.
        /// </summary>
        public string UnitsForAnalogInputB
        {
            get
            {
                return this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled
                           ? MeasurementUnitConverter.GetUnitType(this.ProgrammingData.AnalogInputBChannelManager.UserUnit).GetShortName()
                           : string.Empty;
            }
        }

        /// <summary>
        /// Channel B's base unit from AnalogInputBChannelManager.
        /// </summary>
        public MeasurementUnitType BaseUnitAnalogInputB
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(
                    this.ProgrammingData.AnalogInputBChannelManager.BaseUnit);
            }
        }
        
        /// <summary>
        /// Channel B's display unit from AnalogInputBChannelManager.
        /// </summary>
        public MeasurementUnitType DisplayUnitAnalogInputB
        {
            get
            {
                return MeasurementUnitConverter.GetUnitType(
                    this.ProgrammingData.AnalogInputBChannelManager.UserUnit);
            }
        }

        /// <summary>
        /// Built once on first access and reused afterwards, with the same lazy pattern as
        /// AnalogInternalDigital1Control but different constructor arguments.
        /// </summary>
        public UserControl Io9000Digital1Control
        {
            get { return _io9000Digital1Control ?? (_io9000Digital1Control = new DigitalView(this.ProgrammingData, 0, false)); }
        }

        #endregion

        #region Pulse Mode

        /// <summary>
        /// The pulse width of the internal channel, read live from the model. The indexer accepts
        /// it only from 100 to 2000 while pulse mode is on.
        /// </summary>
        public float PulseWidth
        {
            get
            {
                // Refreshes the cache on each read so the setter's tolerance check compares
                // against the value last shown.
                return _pulseWidth =
                       this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.PulseWidth;
                
            }
            set
            {
                // Skips the write when the new width is within FloatModifiedCheck of the cached
                // one.
                if (System.Math.Abs(_pulseWidth - value) < Programming.ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _pulseWidth = value;
                this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.PulseWidth = value;
                this.OnPropertyChanged("PulseWidth");
            }
        }

        /// <summary>
        /// Filled once in the constructor and never changed afterwards. SelectedPulseVolumeUnit
        /// returns one of these instances.
        /// </summary>
        public List<MeasurementUnitComparable> SamplerPulseVolumeUnitList { get; private set; }

        /// <summary>
        /// Shows the pulse volume unit stored in the model as one of the SamplerPulseVolumeUnitList
        /// entries.
        /// </summary>
        public MeasurementUnitComparable SelectedPulseVolumeUnit
        {
            get
            {
                // Takes the first list entry whose unit equals the model's PulseVolumeUnit. The
                // lookup runs against the model on every read, not against the cache.
                var volumeUnit = SamplerPulseVolumeUnitList.Where(
                    x => x.MeasurementUnit == this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.PulseVolumeUnit)
                                                                      .FirstOrDefault();

                // Copies the found unit into the cache so the setter can tell a real change from
                // the selector echoing its current value.
                _selectedPulseVolumeUnit = volumeUnit.MeasurementUnit;
                return volumeUnit;
            }
            set
            {
                // Re-selecting the cached unit returns without touching the model.
                if (_selectedPulseVolumeUnit == value.MeasurementUnit)
                {
                    return;
                }
                _selectedPulseVolumeUnit = value.MeasurementUnit;
                this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.PulseVolumeUnit = value.MeasurementUnit;
                // The volume display unit depends on PulseVolumeUnit, so it is announced along
                // with PulseFlowVolume, whose shown figure is tied to that unit.
                this.OnPropertyChanged("VolumeUserUnit");
                this.OnPropertyChanged("PulseFlowVolume");
            }

        }

        /// <summary>
        /// The flow volume represented by one pulse, stored in the internal channel settings. It
        /// uses the same read-and-cache and tolerance pattern as the other floats.
        /// </summary>
        public float PulseFlowVolume
        {
            get
            {
                return _pulseFlowVolume =
                       this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.PulseFlowVolume;

            }
            set
            {
                // A change smaller than FloatModifiedCheck leaves the model untouched.
                if (System.Math.Abs(_pulseFlowVolume - value) < Programming.ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }
                _pulseFlowVolume = value;
                this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.PulseFlowVolume = value;
                this.OnPropertyChanged("PulseFlowVolume");
            }
        }

        /// <summary>
        /// A fixed base unit, whatever volume unit is selected. VolumeUserUnit provides the
        /// selected counterpart.
        /// </summary>
        public MeasurementUnitType VolumeBaseUnit
        {
            get 
            {
                return MeasurementUnitType.CubicMetersPerSecond;
            }
        }

        /// <summary>
        /// Converts the model's PulseVolumeUnit to a MeasurementUnitType. It is re-announced when
        /// that unit changes or when the internal channel's units are updated in pulse mode.
        /// </summary>
        public MeasurementUnitType VolumeUserUnit
        {
            get 
            { 
                return MeasurementUnitConverter.GetUnitType(
                    this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.PulseVolumeUnit);
            }
        }
        #endregion

        /// <summary>
        /// The shared model supplied to the constructor. Every getter and setter in this class goes
        /// through it.
        /// </summary>
        public IProgrammingData ProgrammingData { get; private set; }

        #endregion


        #region IDataErrorInfo

        /// <summary>
        /// There is no object-level validation message; only per-property messages come from the
        /// indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns a validation message for the named property, or null when it is valid or
        /// unknown. The process value rules apply only while the related channel is enabled.
        /// </summary>
        public string this[string propName]
        {
            get
            {
                string msg = null;
                switch (propName)
                {
                    case "HighProcessValueForAnalogInternal":
                    case "LowProcessValueForAnalogInternal":
                        // Low and high values within 0.0001 of each other count as equal. For
                        // example, low 5 and high 5.00005 differ by 0.00005, which is below
                        // 0.0001, so both fields show the error.
                        if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled && 
                            System.Math.Abs(this.LowProcessValueForAnalogInternal - this.HighProcessValueForAnalogInternal) < 0.0001f)
                        {
                            msg = Resources.FS950_Programming_OutPutSettings_ProcessValue_Error;
                        }
                        break;

                    case "HighProcessValueForAnalogInputA":
                    case "LowProcessValueForAnalogInputA":
                        // The same equality check for channel A. It runs whether the low or the
                        // high field is being validated, so both show the same message.
                        if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled &&
                            System.Math.Abs(this.LowProcessValueForAnalogInputA - this.HighProcessValueForAnalogInputA) < 0.0001f)
                        {
                            msg = Resources.FS950_Programming_OutPutSettings_ProcessValue_Error;
                        }
                        break;

                    case "HighProcessValueForAnalogInputB":
                    case "LowProcessValueForAnalogInputB":
                        // The same equality check for channel B, guarded by the enabled flag of
                        // settings entry 1.
                        if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled &&
                            System.Math.Abs(this.LowProcessValueForAnalogInputB - this.HighProcessValueForAnalogInputB) < 0.0001f)
                        {
                            msg = Resources.FS950_Programming_OutPutSettings_ProcessValue_Error;
                        }
                        break;

                    // The pulse width is checked only in pulse mode, that is, with the internal
                    // channel enabled and its Type flag true.
                    case "PulseWidth":
                        if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled &&
                        this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.Type)
                        {
                            // The accepted range is 100 to 2000 inclusive. For example, 50 and
                            // 2500 produce the message, while 100, 500 and 2000 do not.
                            if (this.PulseWidth > 2000 || this.PulseWidth < 100)
                            {
                                msg = Resources.FS950_Programming_AnalogInputSettings_PulseWidth_Msg;
                            }
                        }
                        break;
                }
                // Null tells the binding engine there is no error for this property.
                return msg;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Detaches the weak listener registered in the constructor, once, and only on an explicit
        /// dispose. The base class is then called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Uses the same model, listener and empty property name as the registration,
                    // so the subscription to all of the model's properties is removed.
                    PropertyChangedEventManager.RemoveListener(this.ProgrammingData, this, string.Empty);
                }
            }
            // Called even when already disposed, so the base class handles repeat calls itself.
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>
        /// Handles every PropertyChanged raised by the model. It turns model changes into unit
        /// updates, cache reloads and notifications for the bound properties.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Events that do not carry PropertyChangedEventArgs are reported as not handled.
            var eventArg = e as PropertyChangedEventArgs;
            if (eventArg == null)
            {
                return false;
            }
            // Only notifications sent by an IProgrammingData are processed. Any other sender is
            // reported as not handled.
            if (!(sender is IProgrammingData))
            {
                return false;
            }

            // These flags record which channels had their user unit replaced by a unit-change
            // case. UpdateProperties then refreshes only those channels.
            var analogInternalUpdated = false;
            var analogIo90001Updated = false;
            var analogIo90002Updated = false;

            switch (eventArg.PropertyName)
            {
                // The model's flag is forwarded under the same name so bindings to
                // IsModelTypeAdvanced re-read it.
                case "IsModelTypeAdvanced":
                    this.OnPropertyChanged(eventArg.PropertyName);
                    break;
                // Channel availability changed, so the enabled state, names, units and process
                // values of all three channels are re-announced.
                case "AnalogInputsAvailable":
                    
                    // Common Properties
                    
                    this.OnPropertyChanged("BaseUnitAnalogInternal");
                    this.OnPropertyChanged("ChannelAvailableForAnalogInternal");
                    this.OnPropertyChanged("ChannelNotAvailableForAnalogInternal");
                    this.OnPropertyChanged("UnitsForAnalogInternal");
                    this.OnPropertyChanged("ChannelNameForAnalogInternal");
                    this.OnPropertyChanged("DisplayUnitAnalogInternal");
                    this.OnPropertyChanged("UnitsForAnalogInternal");
                    this.OnPropertyChanged("LowProcessValueForAnalogInternal");
                    this.OnPropertyChanged("HighProcessValueForAnalogInternal");
                    this.OnPropertyChanged("BaseUnitAnalogInputA");
                    this.OnPropertyChanged("ChannelAvailableForAnalogInputA");
                    this.OnPropertyChanged("ChannelNotAvailableForAnalogInputA");
                    this.OnPropertyChanged("UnitsForAnalogInputA");
                    this.OnPropertyChanged("ChannelNameForAnalogInputA");
                    this.OnPropertyChanged("DisplayUnitAnalogInputA");
                    this.OnPropertyChanged("UnitsForAnalogInputA");
                    this.OnPropertyChanged("LowProcessValueForAnalogInputA");
                    this.OnPropertyChanged("HighProcessValueForAnalogInputA");
                    this.OnPropertyChanged("BaseUnitAnalogInputB");
                    this.OnPropertyChanged("ChannelAvailableForAnalogInputB");
                    this.OnPropertyChanged("ChannelNotAvailableForAnalogInputB");
                    this.OnPropertyChanged("UnitsForAnalogInputB");
                    this.OnPropertyChanged("ChannelNameForAnalogInputB");
                    this.OnPropertyChanged("DisplayUnitAnalogInputB");
                    this.OnPropertyChanged("UnitsForAnalogInputB");
                    this.OnPropertyChanged("LowProcessValueForAnalogInputB");
                    this.OnPropertyChanged("HighProcessValueForAnalogInputB");
                    this.OnPropertyChanged("IsPulseModeDisabled");

                    break;
                // A global unit changed. Each channel whose parameter type matches takes it as its
                // user unit, and the other channels keep theirs. For example, with internal and B
                // set to Level and A set to Flow, only internal and B are updated.
                case "LevelUnit":
                    // The comparison uses the internal channel's ParameterType. Channels A and B
                    // below are checked through their own settings entries.
                    if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Level)
                    {
                        this.ProgrammingData.AnalogInputInternalChannelManager.UserUnit = this.ProgrammingData.LevelUnit;
                        analogInternalUpdated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Level)
                    {
                        this.ProgrammingData.AnalogInputAChannelManager.UserUnit = this.ProgrammingData.LevelUnit;
                        analogIo90001Updated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Level)
                    {
                        this.ProgrammingData.AnalogInputBChannelManager.UserUnit = this.ProgrammingData.LevelUnit;
                        analogIo90002Updated = true;
                    }
                    // Only the channels flagged above are refreshed. If no channel uses this
                    // parameter type, nothing is announced.
                    UpdateProperties(analogInternalUpdated, analogIo90001Updated, analogIo90002Updated);
                    break;
                // Same handling as LevelUnit, for channels whose parameter type is Velocity.
                case "VelocityUnit":
                    if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity)
                    {
                        this.ProgrammingData.AnalogInputInternalChannelManager.UserUnit = this.ProgrammingData.VelocityUnit;
                        analogInternalUpdated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity)
                    {
                        this.ProgrammingData.AnalogInputAChannelManager.UserUnit = this.ProgrammingData.VelocityUnit;
                        analogIo90001Updated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity)
                    {
                        this.ProgrammingData.AnalogInputBChannelManager.UserUnit = this.ProgrammingData.VelocityUnit;
                        analogIo90002Updated = true;
                    }
                    UpdateProperties(analogInternalUpdated, analogIo90001Updated, analogIo90002Updated);
                    break;
                // Same handling for channels whose parameter type is Flow.
                case "FlowUnit":
                    if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow)
                    {
                        this.ProgrammingData.AnalogInputInternalChannelManager.UserUnit = this.ProgrammingData.FlowUnit;
                        analogInternalUpdated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow)
                    {
                        this.ProgrammingData.AnalogInputAChannelManager.UserUnit = this.ProgrammingData.FlowUnit;
                        analogIo90001Updated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Flow)
                    {
                        this.ProgrammingData.AnalogInputBChannelManager.UserUnit = this.ProgrammingData.FlowUnit;
                        analogIo90002Updated = true;
                    }
                    UpdateProperties(analogInternalUpdated, analogIo90001Updated, analogIo90002Updated);
                    break;
                // Same handling for channels whose parameter type is Temperature.
                case "TemperatureUnit":
                    if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Temperature)
                    {
                        this.ProgrammingData.AnalogInputInternalChannelManager.UserUnit = this.ProgrammingData.TemperatureUnit;
                        analogInternalUpdated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Temperature)
                    {
                        this.ProgrammingData.AnalogInputAChannelManager.UserUnit = this.ProgrammingData.TemperatureUnit;
                        analogIo90001Updated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Temperature)
                    {
                        this.ProgrammingData.AnalogInputBChannelManager.UserUnit = this.ProgrammingData.TemperatureUnit;
                        analogIo90002Updated = true;
                    }
                    UpdateProperties(analogInternalUpdated, analogIo90001Updated, analogIo90002Updated);
                    break;
                // Same handling for channels whose parameter type is Rainfall.
                case "RainUnit":
                    if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Rainfall)
                    {
                        this.ProgrammingData.AnalogInputInternalChannelManager.UserUnit = this.ProgrammingData.RainUnit;
                        analogInternalUpdated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Rainfall)
                    {
                        this.ProgrammingData.AnalogInputAChannelManager.UserUnit = this.ProgrammingData.RainUnit;
                        analogIo90001Updated = true;
                    }
                    if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Rainfall)
                    {
                        this.ProgrammingData.AnalogInputBChannelManager.UserUnit = this.ProgrammingData.RainUnit;
                        analogIo90002Updated = true;
                    }
                    UpdateProperties(analogInternalUpdated, analogIo90001Updated, analogIo90002Updated);
                    break;
                // The whole input configuration was reloaded, so every cached field is refilled
                // from the model before anything is announced. Setter checks then compare against
                // the new values.
                case "ProgramInPutSettings":
                    IAnalogInputSettings analogInputSettings = this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings;
                    // Only one group of internal-channel fields is reloaded. Loop fields are
                    // loaded when Type is false, and pulse fields when it is true.
                    if (!analogInputSettings.Type)
                    {
                        _lowProcessValue = analogInputSettings.LowProcessValue;
                        _highProcessValue = analogInputSettings.HighProcessValue;
                        _selectedScaleAnalogInternal = analogInputSettings.LoopScale;
                    }
                    else
                    {
                        _selectedPulseVolumeUnit = analogInputSettings.PulseVolumeUnit;
                        _pulseWidth = analogInputSettings.PulseWidth;
                        _pulseFlowVolume = analogInputSettings.PulseFlowVolume;
                    }

                    // Channels A and B have no pulse mode, so their loop fields are always
                    // reloaded.
                    analogInputSettings = this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0];
                    _lowProcessValueForInputA = analogInputSettings.LowProcessValue;
                    _highProcessValueForAnalogInputA = analogInputSettings.HighProcessValue;
                    _selectedScaleAnalogInputA = analogInputSettings.LoopScale;

                    analogInputSettings = this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1];
                    _lowProcessValueForInputB = analogInputSettings.LowProcessValue;
                    _highProcessValueForAnalogInputB = analogInputSettings.HighProcessValue;
                    _selectedScaleAnalogInputB = analogInputSettings.LoopScale;

                    // Refreshes the unit-related properties of all three channels before the full
                    // notification below.
                    UpdateProperties(true, true, true);
                    this.OnPropertyChanged("IsModelTypeAdvanced");
                    // A null name is the INotifyPropertyChanged convention for "all properties",
                    // so bindings re-read every getter.
                    this.OnPropertyChanged(null);
                    break;
                // Clear resets only the cache fields and leaves the model alone. The null
                // notification then makes every binding re-read from the model.
                case "AnalogsClear":
                    Clear();
                    this.OnPropertyChanged(null);
                    break;
                // Switching between loop and pulse mode flips both mode flags, so both are
                // announced.
                case "PulseModeEnabled":
                    this.OnPropertyChanged("IsPulseModeDisabled");
                    this.OnPropertyChanged("IsPulseModeEnabled");
                    break;
            }

            // Every PropertyChanged from the model counts as handled, including names that match
            // no case.
            return true;
        }

        /// <summary>
        /// Re-announces the unit and value properties of the channels whose user unit was just
        /// replaced. Display units are always refreshed, and the rest only while the channel is
        /// enabled.
        /// </summary>
        private void UpdateProperties(bool analogInternalUpdated, bool analogIo90001Updated, bool analogIo90002Updated)
        {
            if (analogInternalUpdated)
            {
                this.OnPropertyChanged("DisplayUnitAnalogInternal");
                this.OnPropertyChanged("UnitsForAnalogInternal");

                // A disabled internal channel shows no values, so only its display unit and unit
                // text are refreshed.
                if (this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled)
                {
                    // In loop mode the base unit and process range are re-read. In pulse mode the
                    // volume user unit is announced instead.
                    if (!this.ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.Type)
	                {
                        this.OnPropertyChanged("BaseUnitAnalogInternal");
                        this.OnPropertyChanged("LowProcessValueForAnalogInternal");
                        this.OnPropertyChanged("HighProcessValueForAnalogInternal");       
                    }
                    else
                    {
                        this.OnPropertyChanged("VolumeUserUnit");
                    }
                }
            }

            if (analogIo90001Updated)
            {
                this.OnPropertyChanged("DisplayUnitAnalogInputA");
                this.OnPropertyChanged("UnitsForAnalogInputA");

                // Base unit and process range for channel A are re-announced only while entry 0 is
                // enabled.
                if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled)
                {
                    this.OnPropertyChanged("BaseUnitAnalogInputA");
                    this.OnPropertyChanged("LowProcessValueForAnalogInputA");
                    this.OnPropertyChanged("HighProcessValueForAnalogInputA");                    
                }
            }

            if (analogIo90002Updated)
            {
                this.OnPropertyChanged("DisplayUnitAnalogInputB");
                this.OnPropertyChanged("UnitsForAnalogInputB");

                // The same for channel B, guarded by the enabled flag of entry 1.
                if (this.ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled)
                {
                    this.OnPropertyChanged("BaseUnitAnalogInputB");
                    this.OnPropertyChanged("LowProcessValueForAnalogInputB");
                    this.OnPropertyChanged("HighProcessValueForAnalogInputB");
                }
            }

        }
        #endregion

        #region Helpers

        /// <summary>
        /// Resets every cache field to its default: range 0 to 100 on a 4-20 loop, and pulse width
        /// 500 with flow volume 100. The model is not written and nothing is announced here.
        /// </summary>
        public void Clear()
        {
            // Because getters re-read the model, these values matter only to the setter checks.
            // For example, after Clear a first write of 500 to PulseWidth, before any read, is
            // skipped as no change.
            _lowProcessValue  = 0;
            _highProcessValue = 100;
            _selectedScaleAnalogInternal = LoopScaleType.LoopType4to20;

            // The default pulse volume unit is chosen to match the fixed VolumeBaseUnit.
            _selectedPulseVolumeUnit = UnitType.CubicMetersPerSecond;
            _pulseWidth = 500;
            _pulseFlowVolume = 100;

            _lowProcessValueForInputA = 0;
            _highProcessValueForAnalogInputA = 100;
            _selectedScaleAnalogInputA = LoopScaleType.LoopType4to20;

            _lowProcessValueForInputB = 0;
            _highProcessValueForAnalogInputB = 100;
            _selectedScaleAnalogInputB = LoopScaleType.LoopType4to20;

        }

        #endregion

        /// <summary>
        /// Passes the model's flag through. ReceiveWeakEvent re-announces it when the model reports
        /// a change or a full reload.
        /// </summary>
        public bool IsModelTypeAdvanced { get { return this.ProgrammingData.IsModelTypeAdvanced; } }

    }
}
