using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Linq;

using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Services;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels
{
    /// <summary>
    /// Lets the user pick the flow source, volume unit and interval that pace an attached sampler.
    /// Every value is read from and written to ProgrammingData, so the view model holds no copy of
    /// its own apart from a cached unit.
    /// </summary>
    public class ProgramSamplerViewModel : ViewModelBase
    {
        #region Member Variables

        private readonly ILoggerFacade _logger;

        private readonly ICommonDialogService _commonDialog;

        /// <summary>
        /// Holds the unit last returned by the SelectedSamplerPacingFlowUnit getter, so the setter
        /// can skip a value the view already shows.
        /// </summary>
        private UnitType _selectedSamplerPacingFlowUnit;

        #endregion Member Variables

        public ProgramSamplerViewModel(IProgrammingData programmingData)
        {
            this._commonDialog = ServiceLocator.Current.GetInstance<ICommonDialogService>();
            this._logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            this.ProgrammingData = programmingData;

            // The source list has to exist before the listener is attached, because a flow-related
            // change event rebuilds this list in place. The constructor seeds entry 0 and adds
            // each source that logs velocity now; a program read or load (a change of every
            // property) and a sensor, totalizer or analog change event bring the list up to date.
            this.LoadSamplerPacingFlowSourceList();

            // Fill the flow unit list
            this.SamplerPacingFlowUnitList = new List<MeasurementUnitComparable>();
            foreach (UnitType unit in FS950DataParamTypes.FlowVolumeUnitList)
            {
                SamplerPacingFlowUnitList.Add(new MeasurementUnitComparable(unit));
            }

            // A weak listener lets ProgrammingData outlive this view model without keeping it
            // alive. The empty property name subscribes to every property, and ReceiveWeakEvent
            // does the filtering.
            PropertyChangedEventManager.AddListener(this.ProgrammingData, this, string.Empty);
        }

        #region Properties

        public IProgrammingData ProgrammingData { get; private set; }

        public MeasurementUnitType VolumeBaseUnit
        {
            get
            {
                // The base volume unit is fixed at gallons, whatever the user picks.
                return MeasurementUnitType.Gallons;
            }
        }

        public MeasurementUnitType VolumeUserUnit
        {
            get
            {
                // Derived from the stored pacing unit on every read, so it has to be re-raised
                // whenever SamplerPacingUnit changes.
                return MeasurementUnitConverter.GetUnitType(this.ProgrammingData.SamplerPacingUnit);
            }
        }

        public float SamplerPacingInterval
        {
            get
            {
                return this.ProgrammingData.SamplerPacingInterval;
            }

            set
            {
                // This writes straight through. ReceiveWeakEvent raises SamplerPacingInterval
                // again if ProgrammingData echoes the change.
                this.ProgrammingData.SamplerPacingInterval = value;
                this.OnPropertyChanged("SamplerPacingInterval");
            }
        }

        public ObservableCollection<SamplerPacingFlowSourceComparable> SamplerPacingFlowSourceList { get; private set; }

        public SamplerPacingFlowSourceComparable SelectedSamplerPacingFlowSource
        {
            get
            {
                // The stored enum is compared to the entry's int code. When the stored source is
                // not in the list, for example after its sensor stopped logging velocity, this
                // returns null and the selector shows no selection.
                return SamplerPacingFlowSourceList.Where(x => x.FlowSource == (int)this.ProgrammingData.SamplerPacingFlowSource).FirstOrDefault();
            }
            set
            {
                // A null selection from the view is stored as FlowSourceType.None rather than
                // being ignored.
                if (value != null)
                {
                    this.ProgrammingData.SamplerPacingFlowSource = (FlowSourceType)value.FlowSource;
                }
                else
                {
                    this.ProgrammingData.SamplerPacingFlowSource = FlowSourceType.None;
                }
            }
        }

        public List<MeasurementUnitComparable> SamplerPacingFlowUnitList { get; private set; }

        public MeasurementUnitComparable SelectedSamplerPacingFlowUnit
        {
            get
            {
                // SingleOrDefault throws if the same unit appears twice in the list, so
                // FS950DataParamTypes.FlowVolumeUnitList must not hold duplicates.
                var selectedUnit = (from j in this.SamplerPacingFlowUnitList
                                    where j.MeasurementUnit == this.ProgrammingData.SamplerPacingUnit
                                    select j).SingleOrDefault();

                // A stored unit that is not in the list falls back to the first entry. The stored
                // value itself is left unchanged.
                if (selectedUnit == null)
                {
                    selectedUnit = this.SamplerPacingFlowUnitList.FirstOrDefault();
                }

                // Caching what the view was shown lets the setter's equality check ignore the
                // value the binding writes back. This step needs a non-empty unit list.
                this._selectedSamplerPacingFlowUnit = selectedUnit.MeasurementUnit;

                return selectedUnit;
            }

            set
            {
                // The value must not be null. When the value equals the cached unit, nothing is
                // written and no events are raised.
                if (this._selectedSamplerPacingFlowUnit == value.MeasurementUnit)
                {
                    return;
                }

                this._selectedSamplerPacingFlowUnit = value.MeasurementUnit;
                this.ProgrammingData.SamplerPacingUnit = value.MeasurementUnit;
                // The interval is shown in the user unit, so both the unit and the interval
                // bindings have to refresh.
                this.OnPropertyChanged("VolumeUserUnit");
                this.OnPropertyChanged("SamplerPacingInterval");
            }
        }

        #endregion Properties

        #region ViewModelBase Implementation

        protected override void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    // Detaches the listener that the constructor attached. The detach happens only
                    // on an explicit dispose and only once.
                    PropertyChangedEventManager.RemoveListener(this.ProgrammingData, this, string.Empty);
                }
            }

            base.Dispose(disposing);
        }

        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;
            if (args == null)
            {
                return false;
            }

            if (!(sender is IProgrammingData))
            {
                return false;
            }

            switch (args.PropertyName)
            {
                // A null or empty name means every property changed, as after a program read, so
                // the source list is brought up to date, then the event is forwarded as is and all
                // bindings refresh.
                case null:
                case "":
                    this.UpdateSamplerPacingFlowSourceList();
                    this.OnPropertyChanged(args.PropertyName);
                    break;
                case "SamplerPacingFlowSource":
                    this.OnPropertyChanged("SelectedSamplerPacingFlowSource");
                    break;
                case "SamplerPacingUnit":
                    this.OnPropertyChanged("SelectedSamplerPacingFlowUnit");
                    this.OnPropertyChanged("VolumeUserUnit");
                    break;
                case "SamplerPacingInterval":
                    this.OnPropertyChanged("SamplerPacingInterval");
                    break;
                case "VolumeUnit":
                    // Goes through the setter, so a change in the logger's volume unit also
                    // becomes the new SamplerPacingUnit, unless that unit is already the cached
                    // one.
                    this.SelectedSamplerPacingFlowUnit = new MeasurementUnitComparable(this.ProgrammingData.VolumeUnit);
                    break;
                case "Flow1":
                case "Flow2":
                case "Flow3":
                case "Flow4":
                case "AnalogAI":
                case "IO90001":
                case "IO90002":
                case "Port1Sensor":
                case "Port2Sensor":
                case "Port3Sensor":
                case "Port4Sensor":
                case "AnalogInputsAvailable":
                case "AnalogsClear":
                    // Any change to a port sensor or to an analog input can change which sources
                    // log velocity. A read from the logger reloads the ports a channel at a time,
                    // which would drop the stored source from the list (and the selector would store
                    // None); its change of every property brings the list up to date instead.
                    if (!this.ProgrammingData.IsFromConnectOrReadFromLogger)
                    {
                        this.UpdateSamplerPacingFlowSourceList();
                    }
                    break;
            }

            // Every PropertyChanged event from IProgrammingData counts as handled, including
            // property names that are not listed above.
            return true;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Brings the source list in line with the current hardware setup, changing it in place so
        /// that the bound selector keeps its collection. Codes 1 to 4 are ports 1 to 4, 5 is the
        /// internal analog input, and 6 and 7 are analog inputs A and B. Entry 0 is never touched
        /// here.
        /// </summary>
        private void UpdateSamplerPacingFlowSourceList()
        {
            // Update Flow 1
            if (ProgrammingData.Port1Sensor.SensorType != Modbus.Garlavia.FS950.Enumerations.SensorType.None)
            {
                // A port qualifies only when it has a sensor and at least one logged velocity
                // channel.
                if (ProgrammingData.Port1Sensor.Channels.Any(c => c.IsLogged && c.ChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity))
                {
                    // If the source doesn't already exist, add it to the list
                    if (SamplerPacingFlowSourceList.All(x => x.FlowSource != 1))
                    {
                        // The existence check keeps each code unique. New codes are appended at
                        // the end, so the list order follows the order in which sources became
                        // available.
                        SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(1));
                    }
                }
                else
                {
                    // If the source exists in the list, remove it
                    if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 1))
                    {
                        SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(1));
                    }
                }
            }
            else
            {
                // If the source exists in the list, remove it
                if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 1))
                {
                    SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(1));
                }
            }

            // Update Flow 2
            if (ProgrammingData.Port2Sensor.SensorType != Modbus.Garlavia.FS950.Enumerations.SensorType.None)
            {
                if (ProgrammingData.Port2Sensor.Channels.Any(c => c.IsLogged && c.ChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity))
                {
                    // If the source doesn't already exist, add it to the list
                    if (SamplerPacingFlowSourceList.All(x => x.FlowSource != 2))
                    {
                        SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(2));
                    }
                }
                else
                {
                    // If the source exists in the list, remove it
                    if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 2))
                    {
                        SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(2));
                    }
                }
            }
            else
            {
                // If the source exists in the list, remove it
                if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 2))
                {
                    SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(2));
                }
            }

            // Update Flow 3
            if (ProgrammingData.Port3Sensor.SensorType != Modbus.Garlavia.FS950.Enumerations.SensorType.None)
            {
                if (ProgrammingData.Port3Sensor.Channels.Any(c => c.IsLogged && c.ChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity))
                {
                    // If the source doesn't already exist, add it to the list
                    if (SamplerPacingFlowSourceList.All(x => x.FlowSource != 3))
                    {
                        SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(3));
                    }
                }
                else
                {
                    // If the source exists in the list, remove it
                    if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 3))
                    {
                        SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(3));
                    }
                }
            }
            else
            {
                // If the source exists in the list, remove it
                if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 3))
                {
                    SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(3));
                }
            }

            // Update Flow 4
            if (ProgrammingData.Port4Sensor.SensorType != Modbus.Garlavia.FS950.Enumerations.SensorType.None)
            {
                if (ProgrammingData.Port4Sensor.Channels.Any(c => c.IsLogged && c.ChannelType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity))
                {
                    // If the source doesn't already exist, add it to the list
                    if (SamplerPacingFlowSourceList.All(x => x.FlowSource != 4))
                    {
                        SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(4));
                    }
                }
                else
                {
                    // If the source exists in the list, remove it
                    if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 4))
                    {
                        SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(4));
                    }
                }
            }
            else
            {
                // If the source exists in the list, remove it
                if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 4))
                {
                    SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(4));
                }
            }

            // Update Analog
            if (ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.IsEnabled)
            {
                // An analog input qualifies only when it is enabled, configured as velocity, and
                // its channel manager logs it.
                if (ProgrammingData.AnalogInputSettings.InternalAnalogInputSettings.ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity
                    && ProgrammingData.AnalogInputInternalChannelManager.IsLogged)
                {
                    // If the source doesn't already exist, add it to the list
                    if (SamplerPacingFlowSourceList.All(x => x.FlowSource != 5))
                    {
                        SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(5));
                    }
                }
                else
                {
                    // If the source exists in the list, remove it
                    if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 5))
                    {
                        SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(5));
                    }
                }
            }
            else
            {
                // If the source exists in the list, remove it
                if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 5))
                {
                    SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(5));
                }
            }
            
            // Update Analog A
            if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].IsEnabled)
            {
                // Index 0 of Io9000AnalogInputSettings is paired with AnalogInputAChannelManager,
                // and index 1 with AnalogInputBChannelManager.
                if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[0].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity
                    && ProgrammingData.AnalogInputAChannelManager.IsLogged)
                {
                    // If the source doesn't already exist, add it to the list
                    if (SamplerPacingFlowSourceList.All(x => x.FlowSource != 6))
                    {
                        SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(6));
                    }
                }
                else
                {
                    // If the source exists in the list, remove it
                    if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 6))
                    {
                        SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(6));
                    }
                }
            }
            else
            {
                // If the source exists in the list, remove it
                if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 6))
                {
                    SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(6));
                }
            }
            
            // Update Analog B
            if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].IsEnabled)
            {
                if (ProgrammingData.AnalogInputSettings.Io9000AnalogInputSettings[1].ParameterType == Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity
                    && ProgrammingData.AnalogInputBChannelManager.IsLogged)
                {
                    // If the source doesn't already exist, add it to the list
                    if (SamplerPacingFlowSourceList.All(x => x.FlowSource != 7))
                    {
                        SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(7));
                    }
                }
                else
                {
                    // If the source exists in the list, remove it
                    if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 7))
                    {
                        SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(7));
                    }
                }
            }
            else
            {
                // If the source exists in the list, remove it
                if (SamplerPacingFlowSourceList.Any(x => x.FlowSource == 7))
                {
                    SamplerPacingFlowSourceList.Remove(new SamplerPacingFlowSourceComparable(7));
                }
            }

            SamplerPacingFlowSourceList.OrderByDescending(i => i.DisplayName).ToList();
        }

        private void LoadSamplerPacingFlowSourceList()
        {
            // Fill the Flow list
            this.SamplerPacingFlowSourceList = new ObservableCollection<SamplerPacingFlowSourceComparable>();
            // Code 0 is always the first entry and is never removed, so the list is never empty.
            this.SamplerPacingFlowSourceList.Add(new SamplerPacingFlowSourceComparable(0));
            this.UpdateSamplerPacingFlowSourceList();
        }
        #endregion Methods
    }
}
