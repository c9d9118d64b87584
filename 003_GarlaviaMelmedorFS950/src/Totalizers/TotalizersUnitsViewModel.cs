/*
 * Edits the display unit and scaling factor of one totalizer inside shared programming data,
 * chosen by an index from 1 to 7. Indexes 1 to 4 select Port1 to Port4, 5 selects the internal AI,
 * and 6 and 7 select the two IO9000 AI entries. The unit, factor and digits-enabled getters read
 * straight from ProgrammingData.TotalizerSettings.TotalizerSettingsInfo and match the stored value
 * to an entry of the option lists built in the constructor. The setters write back, notify
 * bindings and mark the settings as destructively modified. A weak PropertyChanged subscription
 * re-raises the dependent properties whenever TotalizerSettings is reported as changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.FS950;

namespace Garlavia.Melmedor.FS950.Totalizers
{
    public class TotalizersUnitsViewModel : ViewModelBase
    {
        /// <summary>
        /// Which totalizer this instance edits; every branch below tests it for 1 through 7, and
        /// any other value matches none of them.
        /// </summary>
        private int _index;

        /// <summary>
        /// The index is taken as given, with no range check; with an out-of-range index the getters
        /// start from InvalidUnit, ScalingFactorNone and false.
        /// </summary>
        public TotalizersUnitsViewModel(IProgrammingData programmingData, int index)
        {
            ProgrammingData = programmingData;
            _index = index;

            // One comparable wrapper per unit in FS950DataParamTypes.FlowVolumeUnitList, in that
            // list's order; SelectedDisplayUnit returns entries from this list.
            DisplayUnitList = new List<MeasurementUnitComparable>();
            foreach (Modbus.Garlavia.FS950.Enumerations.UnitType unit  in Modbus.Garlavia.FS950.FS950DataParamTypes.FlowVolumeUnitList)
            {
                DisplayUnitList.Add(new MeasurementUnitComparable(unit));
            }

            // Eight scaling choices, ScalingFactorNone first, then Hundreds down to
            // TenThousandths; a bound list shows them in this order.
            TotalizerScalingFactorTypeList = new List<TotalizerScalingFactorTypeComparable>();
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorHundreds));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorTens));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorOnes));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorTenths));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorHundreths));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorThousandths));
            TotalizerScalingFactorTypeList.Add(new TotalizerScalingFactorTypeComparable(Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorTenThousandths));

            // Holds 0 to 4: the loop runs while i < 5, which gives five entries.
            DigitsList = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                DigitsList.Add(i);
            }

            // An empty property name subscribes to every PropertyChanged event of ProgrammingData.
            // The weak event manager keeps ProgrammingData from holding this view model alive, and
            // changes arrive in ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);
        }

        public List<MeasurementUnitComparable> DisplayUnitList { get; private set; }

        public List<TotalizerScalingFactorTypeComparable> TotalizerScalingFactorTypeList { get; private set; }

        /// <summary>
        /// Shared settings object; the unit and factor setters write their changes here rather than
        /// keeping them locally.
        /// </summary>
        private IProgrammingData ProgrammingData {get; set;}

        /// <summary>
        /// Last unit read or written; the setter uses it to skip assigning a unit that is already
        /// selected.
        /// </summary>
        private Modbus.Garlavia.FS950.Enumerations.UnitType _selectedDisplayUnit;
        public MeasurementUnitComparable SelectedDisplayUnit
        {
            // Re-read from ProgrammingData on each access, so a change made elsewhere in the
            // settings shows up after the next PropertyChanged.
            get
            {
                Modbus.Garlavia.FS950.Enumerations.UnitType displayUnit = Modbus.Garlavia.FS950.Enumerations.UnitType.InvalidUnit;
                if (_index == 1)
                {
                    displayUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port1DisplayUnit;
                }
                if (_index == 2)
                {
                    displayUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port2DisplayUnit;
                }
                if (_index == 3)
                {
                    displayUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port3DisplayUnit;
                }
                if (_index == 4)
                {
                    displayUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port4DisplayUnit;
                }
                if (_index == 5)
                {
                    displayUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.InternalAIDisplayUnit;
                }
                if (_index == 6)
                {
                    displayUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI1DisplayUnit;
                }
                if (_index == 7)
                {
                    displayUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI2DisplayUnit;
                }

                // Matching by MeasurementUnit returns the list's own wrapper instance, so a bound
                // selector can find it among its items. The stored unit must be in DisplayUnitList
                // for this to yield an entry.
                MeasurementUnitComparable defaultDisplayUnit = DisplayUnitList.Where(x => x.MeasurementUnit == displayUnit).FirstOrDefault();
                // Refreshing the cache on read keeps the setter's no-change check in line with
                // what ProgrammingData currently holds.
                _selectedDisplayUnit = defaultDisplayUnit.MeasurementUnit;

                return defaultDisplayUnit;
            }

            set
            {
                // Comparing with the value last read stops a rebinding from re-marking unchanged
                // settings as modified.
                if (_selectedDisplayUnit == value.MeasurementUnit)
                {
                    return;
                }

                // Here the cache is updated before the write, whereas the scaling-factor setter
                // updates it after; the end state is the same.
                _selectedDisplayUnit = value.MeasurementUnit;

                if (_index == 1)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port1DisplayUnit = value.MeasurementUnit;
                }
                if (_index == 2)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port2DisplayUnit = value.MeasurementUnit;
                }
                if (_index == 3)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port3DisplayUnit = value.MeasurementUnit;
                }
                if (_index == 4)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port4DisplayUnit = value.MeasurementUnit;
                }
                if (_index == 5)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.InternalAIDisplayUnit = value.MeasurementUnit;
                }
                if (_index == 6)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI1DisplayUnit = value.MeasurementUnit;
                }
                if (_index == 7)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI2DisplayUnit = value.MeasurementUnit;
                }

                // Notifies first, then flags the change; the |= keeps any modified flags already
                // set and adds DestructiveModified.
                OnPropertyChanged("SelectedDisplayUnit");
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }
        /// <summary>
        /// Starts at ScalingFactorNone and is refreshed by each read of SelectedScalingFactor.
        /// </summary>
        private Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType _selectedScalingFactor = Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
        public TotalizerScalingFactorTypeComparable SelectedScalingFactor
        {
            // Uses the same index mapping as the display unit getter, but reads the matching
            // ScalingFactor field instead.
            get
            {
                Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType factorUnit = Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
                if (_index == 1)
                {
                    factorUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port1ScalingFactor;
                }
                if (_index == 2)
                {
                    factorUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port2ScalingFactor;
                }
                if (_index == 3)
                {
                    factorUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port3ScalingFactor;
                }
                if (_index == 4)
                {
                    factorUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port4ScalingFactor;
                }
                if (_index == 5)
                {
                    factorUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.InternalAIScalingFactor;
                }
                if (_index == 6)
                {
                    factorUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI1ScalingFactor;
                }
                if (_index == 7)
                {
                    factorUnit = ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI2ScalingFactor;
                }
                // The stored factor must be one of the eight entries added in the constructor for
                // a match to be found.
                TotalizerScalingFactorTypeComparable defaultScaling = TotalizerScalingFactorTypeList.Where(x => x.TotalizerScalingFactorTypeUnit == factorUnit).FirstOrDefault();
                _selectedScalingFactor = defaultScaling.TotalizerScalingFactorTypeUnit;

                return defaultScaling;
            }

            set
            {
                // Selecting the factor already in effect returns early, leaving notifications and
                // modified flags untouched.
                if (_selectedScalingFactor == value.TotalizerScalingFactorTypeUnit)
                {
                    return;
                }

                if (_index == 1)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port1ScalingFactor = value.TotalizerScalingFactorTypeUnit;
                }
                if (_index == 2)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port2ScalingFactor = value.TotalizerScalingFactorTypeUnit;
                }
                if (_index == 3)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port3ScalingFactor = value.TotalizerScalingFactorTypeUnit;
                }
                if (_index == 4)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port4ScalingFactor = value.TotalizerScalingFactorTypeUnit;
                }
                if (_index == 5)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.InternalAIScalingFactor = value.TotalizerScalingFactorTypeUnit;
                }
                if (_index == 6)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI1ScalingFactor = value.TotalizerScalingFactorTypeUnit;
                }
                if (_index == 7)
                {
                    ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI2ScalingFactor = value.TotalizerScalingFactorTypeUnit;
                }

                // Updated only after the matching field is written, so the next equality check
                // compares against the new factor.
                _selectedScalingFactor = value.TotalizerScalingFactorTypeUnit;

                OnPropertyChanged("SelectedScalingFactor");
                // IsDigitsEnabled depends on the factor; for example, switching from
                // ScalingFactorNone to ScalingFactorTens turns it from false to true.
                OnPropertyChanged("IsDigitsEnabled");

                // Scaling changes are flagged the same way as unit changes.
                ProgrammingData.ProgramSettingsModifiedFlags |= SettingsModifiedType.DestructiveModified;
            }
        }


        /// <summary>
        /// Digit choices for a bound selector, filled once with 0 to 4 in the constructor.
        /// </summary>
        public List<int> DigitsList { get; set; }
     
        /// <summary>
        /// The default of 2 lies within DigitsList; the value lives only in this view model, and
        /// its setter raises no notification.
        /// </summary>
        private int _selectedDigit = 2;
        public int SelectedDigit
        {
            get
            {
                return _selectedDigit;
            }
            set
            {
                _selectedDigit = value;
            }
        }

        /// <summary>
        /// True when this totalizer's scaling factor is anything other than ScalingFactorNone; it
        /// reads directly from ProgrammingData, not from the cached _selectedScalingFactor.
        /// </summary>
        public bool IsDigitsEnabled
        {
            get
            {
                if (_index == 1)
                {
                    return ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port1ScalingFactor != Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
                }
                if (_index == 2)
                {
                    return ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port2ScalingFactor != Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
                }
                if (_index == 3)
                {
                    return ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port3ScalingFactor != Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
                }
                if (_index == 4)
                {
                    return ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.Port4ScalingFactor != Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
                }
                if (_index == 5)
                {
                    return ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.InternalAIScalingFactor != Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
                }
                if (_index == 6)
                {
                    return ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI1ScalingFactor != Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
                }
                if (_index == 7)
                {
                    return ProgrammingData.TotalizerSettings.TotalizerSettingsInfo.IO9000AI2ScalingFactor != Modbus.Garlavia.FS950.Enumerations.TotalizerScalingFactorType.ScalingFactorNone;
                }
                // Reached only when _index is outside 1 to 7, so digits stay disabled for an
                // unmapped index.
                return false;
            }
        }

        /// <summary>
        /// Handles events delivered by the weak event manager for the ProgrammingData subscription
        /// made in the constructor.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            PropertyChangedEventArgs pcArgs = e as PropertyChangedEventArgs;
            if (pcArgs == null)
            {
                // Returning false tells the manager that this listener did not handle an event of
                // another kind.
                return false;
            }

            if (!(sender is IProgrammingData))
            {
                return false;
            }

            // Only a change notification for TotalizerSettings triggers the refresh; notifications
            // for other properties are accepted but ignored.
            if (pcArgs.PropertyName == "TotalizerSettings")
            {
                // Raising these makes bindings re-run the getters, which re-read the new settings
                // and refresh both caches.
                OnPropertyChanged("SelectedDisplayUnit");
                OnPropertyChanged("SelectedScalingFactor");
                OnPropertyChanged("IsDigitsEnabled");
            }

            // Any PropertyChanged from an IProgrammingData counts as handled, whatever the
            // property name.
            return true;
        }
    }
}
