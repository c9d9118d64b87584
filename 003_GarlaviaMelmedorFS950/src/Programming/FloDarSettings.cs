/*
 * Wraps a FloDar settings object from the Modbus layer as a bindable, validating view model for
 * the programming screens. The device setting properties pass straight through to the wrapped
 * source, except NOL and AutoCalTriggerCount. Those two cache an int so that a value too large for
 * a byte can still be shown and flagged without reaching the source. Setters skip unchanged
 * values, raise PropertyChanged for the property and for any partner whose validation depends on
 * it, and OR a non-destructive bit into ProgramSettingsModifiedFlags. The IDataErrorInfo indexer
 * holds all range and cross-field rules, and both Validate overloads run it over every public
 * property name by reflection.
 */
using System;
using System.Linq;
using Modbus.Garlavia.FS950.Enumerations;
using System.Reflection;
using System.ComponentModel;
using Garlavia.Melmedor.PrimaryDevice;
using Garlavia.Melmedor.Infrastructure.ValidationRules;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Programming
{
    /// <summary>
    /// Provides change notification, per-field error lookup and two whole-object validation entry
    /// points over one wrapped source; a view binds to the properties and asks the indexer for each
    /// field's message.
    /// </summary>
    public class FloDarSettings : INotifyPropertyChanged, IDataErrorInfo, IValidateData, IValidateDataWithErrorMessages
        

    {
        /// <summary>
        /// The wrapped device settings, set once in the constructor and never null, so no property
        /// guards against it; all stored values are read from and written to this object.
        /// </summary>
        private readonly Modbus.Garlavia.FS950.ProgramSettings.IFloDarSettings _source;
        /// <summary>
        /// Bit flags recording whether the settings were edited; changed only through the private
        /// setter of ProgramSettingsModifiedFlags, which decides when a change event is raised.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        /// <summary>
        /// Flow configuration read only by the Sediment rule in the indexer. It may be left null,
        /// in which case Sediment gets the fixed 0 to 999.99 range. Assigning it raises no change
        /// event.
        /// </summary>
        public FlowSettings FloDarFlowSettings { get; set; }


        public FloDarSettings(Modbus.Garlavia.FS950.ProgramSettings.IFloDarSettings source)
        {
            // A null source is refused at once, since every property dereferences _source without
            // a check.
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.FS950.ProgramSettings.FloDarSettings'");
            }
            _source = source;
        }



        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passing null, as Clear does, tells binding listeners that every property changed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null test
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                var arg = new PropertyChangedEventArgs(propertyName);
                handler(this, arg);
            }
        }

        #endregion
        #region IDataErrorInfo Implementation

        /// <summary>
        /// The object-level error is always null; all messages come per field from the indexer, so
        /// a bound view shows errors only next to fields.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns a localized message for the named property, or null when it is valid or the name
        /// has no rule. Each paired case checks the range first and the min/max relation second;
        /// when both fail, the second assignment wins, so the ordering message is shown. Rules read
        /// current property values at call time, which is why setters of paired fields also notify
        /// the partner.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // Null is the valid result; names with no case below, such as Error,
                // VelocityMethod or the filter sizes, fall through and stay null.
                string msg = null;
                switch (columnName)
                {
                    // Example: PMR1Minimum 50 with PMR1Maximum 40 passes the 0 to 99.99 range test
                    // but fails the ordering test, giving the Msg2 text.
                    case "PMR1Minimum":
                        if (PMR1Minimum < 0.0 || PMR1Minimum > 99.99f)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_PMR1Minimum_Msg1;
                        }
                        if (PMR1Minimum > PMR1Maximum)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_PMR1Minimum_Msg2;
                        }
                        break;

                    case "PMR1Maximum":
                        if (PMR1Maximum < 0.0 || PMR1Maximum > 99.99f)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_PMR1Maximum_Msg1;
                        }
                        if (PMR1Maximum < PMR1Minimum)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_PMR1Maximum_Msg2;
                        }
                        break;

                    case "NOS1Minimum":
                        if (NOS1Minimum < 0.0 || NOS1Minimum > 99.99f)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOS1Minimum_Msg1;
                        }
                        if (NOS1Minimum > NOS1Maximum)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOS1Minimum_Msg2;
                        }
                        break;

                    case "NOS1Maximum":
                        if (NOS1Maximum < 0.0 || NOS1Maximum > 99.99f)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOS1Maximum_Msg1;
                        }
                        if (NOS1Maximum < NOS1Minimum)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOS1Maximum_Msg2;
                        }
                        break;

                    case "PMR2Minimum":
                        if (PMR2Minimum < 0.0 || PMR2Minimum > 99.99f)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_PMR2Minimum_Msg1;
                        }
                        if (PMR2Minimum > PMR2Maximum)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_PMR2Minimum_Msg2;
                        }
                        break;

                    case "PMR2Maximum":
                        if (PMR2Maximum < 0.0 || PMR2Maximum > 99.99f)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_PMR2Maximum_Msg1;
                        }
                        if (PMR2Maximum < PMR2Minimum)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_PMR2Maximum_Msg2;
                        }
                        break;

                    case "NOS2Minimum":
                        if (NOS2Minimum < 0.0 || NOS2Minimum > 99.99f)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOS2Minimum_Msg1;
                        }
                        if (NOS2Minimum > NOS2Maximum)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOS2Minimum_Msg2;
                        }
                        break;

                    case "NOS2Maximum":
                        if (NOS2Maximum < 0.0 || NOS2Maximum > 99.99f)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOS2Maximum_Msg1;
                        }
                        if (NOS2Maximum < NOS2Minimum)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOS2Maximum_Msg2;
                        }
                        break;

                    // NOH is stored as an unsigned 16-bit value, but only 0 to 1000 is accepted
                    // here.
                    case "NOH":
                        if (NOH < 0 || NOH > 1000)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOH_Msg;
                        }
                        break;

                    case "NOL":
                        // NOL is valid from 0 to 99 inclusive.
                        if (NOL < 0 || NOL > 99)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_NOL_Msg;
                        }
                        break;

                    // A symmetric range: negative multipliers down to -999.99 pass.
                    case "VelocityMultiplier":
                        if (VelocityMultiplier < -999.99 || VelocityMultiplier > 999.99f)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                    // FFT limits and velocity cutouts share the 0.06 to 20 window and the generic
                    // invalid message, plus a pair-specific message when the minimum exceeds the
                    // maximum.
                    case "MinFFTLimit":
                        if (MinFFTLimit < 0.06f || MinFFTLimit > 20f)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        if (MinFFTLimit > MaxFFTLimit)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_MinFFTLimit_Msg;
                        }
                        break;

                    case "MaxFFTLimit":
                        if (MaxFFTLimit < 0.06f || MaxFFTLimit > 20f)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        if (MaxFFTLimit < MinFFTLimit)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_MaxFFTLimit_Msg;
                        }
                        break;

                    case "MinVelocityCutout":
                        if (MinVelocityCutout < 0.06f || MinVelocityCutout > 20f)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        if (MinVelocityCutout > MaxVelocityCutout)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_MinVelocityCutout_Msg;
                        }
                        break;

                    case "MaxVelocityCutout":
                        if (MaxVelocityCutout < 0.06f || MaxVelocityCutout > 20f)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        if (MaxVelocityCutout < MinVelocityCutout)
                        {
                            msg = Resources.FS950_Programming_FloDarSettings_MaxVelocityCutout_Msg;
                        }
                        break;

                    // Low level cutout and substitute velocity have a fixed 0 to 999 range with no
                    // dependency on other fields.
                    case "LowLevelCutout":
                        if (LowLevelCutout < 0.0 || LowLevelCutout > 999.0)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }
                        break;

                    case "SubstituteVelocity":

                        if (SubstituteVelocity < 0.0 || SubstituteVelocity > 999.0)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "SensorHeight":

                        if (SensorHeight < 0.0 || SensorHeight > 224.0)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }

                        break;


                    // The Sediment ceiling depends on the primary device in FloDarFlowSettings and
                    // is three quarters of one of its dimensions. With no flow settings, or with
                    // an unlisted device, the fixed 0 to 999.99 range applies.
                    case "Sediment":
                        if (FloDarFlowSettings != null)
                        {
                            // V-notch, Parshall and class flume devices use the first device
                            // argument as the base.
                            if ((FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.V_NOTCH) || (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.INCHESPARSHALL)
                                || (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.CLASSFLUME))
                            {

                                // Example: a first device argument of 12 gives a ceiling of 0.75 ×
                                // 12 = 9, so a sediment of 9 passes and 9.5 fails.
                                if (Sediment < 0.0 || Sediment > (.75 * FloDarFlowSettings.PrimaryDeviceArgumentValue1))// FLSR1
                                {
                                    msg = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.FLOWINGCIRCULARPIPE)
                            {
                                // Circular pipe uses the MaxLevel of the flow settings instead of
                                // a device argument, again scaled by 0.75.
                                if (Sediment < 0.0 || Sediment > (.75 * FloDarFlowSettings.MaxLevel))// FLSR17
                                {
                                    msg = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }
                            else if ((FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.PALMERBOWLUS) ||
                                  (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.PALMERBOWL) ||
                                  (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.PALMERBOWLLAA) ||
                                  (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.PALMERBOWLUSLVL) ||
                                  (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.PALMERBOWLLAALVL) ||
                                  (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.PALMERBOWLLVL) ||
                                  (FloDarFlowSettings.PrimaryDeviceId == PrimaryDeviceType.MANNING))
                            {
                                // FLSR13
                                if (Sediment < 0.0 || Sediment > (.75 * FloDarFlowSettings.PrimaryDeviceArgumentValue2))
                                {
                                    // Reached for the Palmer-Bowlus types and Manning, whose
                                    // ceiling is 0.75 times the second device argument.
                                    msg = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }

                            else
                            {
                                // Any other device type falls back to the same fixed ceiling used
                                // when no flow settings are assigned.
                                if (Sediment < 0.0 || Sediment > 999.99f)
                                {
                                    msg = Resources.FS950_Programming_ValueInvalidMsg;
                                }
                            }

                        }
                        else
                        {
                            // No flow settings assigned: the same fixed ceiling as the fallback
                            // branch applies.
                            if (Sediment < 0.0 || Sediment > 999.99f)
                            {
                                msg = Resources.FS950_Programming_ValueInvalidMsg;
                            }
                        }

                        break;

                    // Level calibration accepts offsets of ±24, twice the ±12 allowed for the
                    // surcharge calibration and the auto-cal range below.
                    case "LevelCal":

                        if (LevelCal < -24.0 || LevelCal > 24.0)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "SurchargeLevelCal":

                        if (SurchargeLevelCal < -12.0 || SurchargeLevelCal > 12.0)
                        {
                            msg = Resources.FS950_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "AutoCalStabilityVariance":

                        // The four auto-cal rules apply only while SurchargeLevelAutoCalEnabled is
                        // true. When it is false, any stored value is reported as valid. The
                        // enable setter re-notifies these four names so their errors appear or
                        // clear.
                        if (SurchargeLevelAutoCalEnabled)
                        {
                            if (AutoCalStabilityVariance < 0.0 || AutoCalStabilityVariance > 12.0)
                            {
                                msg = Resources.FS950_Programming_ValueInvalidMsg;
                            }
                        }
                        break;
                    case "AutoCalTriggerCount":

                        if (SurchargeLevelAutoCalEnabled)
                        {
                            // The trigger count is valid from 0 to 50 inclusive.
                            if (AutoCalTriggerCount < 0 || AutoCalTriggerCount > 50)
                            {
                                msg = Resources.FS950_Programming_FloDarSettings_AutoCalTriggerCount_Msg;
                            }
                        }

                        break;

                    case "AutoCalRangeMin":

                        if (SurchargeLevelAutoCalEnabled)
                        {
                            if (AutoCalRangeMin < -12.0 || AutoCalRangeMin > 12.0)
                            {
                                msg = Resources.FS950_Programming_ValueInvalidMsg;
                            }

                            // The same ordering check as the other pairs, evaluated only while
                            // auto-cal is on.
                            if (AutoCalRangeMin > AutoCalRangeMax)
                            {
                                msg = Resources.FS950_Programming_FloDarSettings_AutoCalRangeMin_Msg;
                            }
                        }
                        break;

                    case "AutoCalRangeMax":

                        if (SurchargeLevelAutoCalEnabled)
                        {
                            if (AutoCalRangeMax < -12.0 || AutoCalRangeMax > 12.0)
                            {
                                msg = Resources.FS950_Programming_ValueInvalidMsg;
                            }

                            if (AutoCalRangeMax < AutoCalRangeMin)
                            {
                                msg = Resources.FS950_Programming_FloDarSettings_AutoCalRangeMax_Msg;
                            }

                        }
                        break;

                    case "ConductivityTrigger":

                        // The SVS fields are checked only when the SVS source is one of the four
                        // ports; otherwise they are reported valid whatever they hold.
                        if (IsSvsPortSelected)
                        {
                            if (ConductivityTrigger < 0.0 || ConductivityTrigger > 180.0)
                            {
                                msg = Resources.FS950_Programming_FloDarSettings_ConductivityTrigger_Msg;
                            }
                        }

                        break;

                    case "DistanceTurnOn":

                        if (IsSvsPortSelected)
                        {
                            if (DistanceTurnOn < 0.0 || DistanceTurnOn > 655.0)
                            {
                                msg = Resources.FS950_Programming_ValueInvalidMsg;

                            }
                        }

                        break;

                    case "DistanceSwitchOver":

                        if (IsSvsPortSelected)
                        {
                            if (DistanceSwitchOver < 0.0 || DistanceSwitchOver > 655.0)
                            {
                                msg = Resources.FS950_Programming_ValueInvalidMsg;

                            }
                        }


                        break;

                    case "SurchargeLevelTrigger":

                        if (IsSvsPortSelected)
                        {
                            if (SurchargeLevelTrigger < 0.0 || SurchargeLevelTrigger > 655.0)
                            {
                                msg = Resources.FS950_Programming_ValueInvalidMsg;
                            }
                        }

                        break;

                    // The surcharge velocity multiplier allows ±10 and has its own message, unlike
                    // the SVS distances, which use the generic one.
                    case "SurchargeVelocityMultiplier":

                        if (IsSvsPortSelected)
                        {
                            if (SurchargeVelocityMultiplier < -10.0 || SurchargeVelocityMultiplier > 10.0)
                            {
                                msg = Resources.FS950_Programming_FloDarSettings_SurchargeVelocityMultiplier_Msg;
                            }

                        }

                        break;

                }
                // At most one message is returned per field, even if several checks failed.
                return msg;
            }
        }
        #endregion
        public bool Validate()
        {
            // Runs the indexer over every public property of this type by reflection, including
            // those without rules, which return null; All stops at the first property with an
            // error. A new case is picked up here only if its label matches the property name
            // exactly.
            return typeof(FloDarSettings).GetProperties().All(p => this[p.Name] == null);
        }
        /// <summary>
        /// Unlike Validate(), this visits every property and builds a newline-separated list of
        /// failing property names, each followed by a fixed location suffix. The localized field
        /// messages themselves are not included. It returns true with an empty string when nothing
        /// fails.
        /// </summary>
        public bool Validate(out string errorMessage)
        {
            errorMessage = string.Empty;
            string fieldName;
            foreach (PropertyInfo p in typeof(FloDarSettings).GetProperties())
            {
                
                fieldName = p.Name;
                if (this[p.Name] != null)
                {
                    // The first name starts the list and later ones are prefixed with a newline.
                    // Two failures give "NOL in FloDar Settings under Sensor Tab", a newline, then
                    // the second entry, in the order GetProperties returns them.
                    if (errorMessage == string.Empty)
                    {
                        errorMessage = fieldName + " in FloDar Settings under Sensor Tab";
                    }
                    else
                    {
                        errorMessage += "\n" + fieldName + " in FloDar Settings under Sensor Tab";
                    }
                }

            }
            if (errorMessage == string.Empty) return true;
            return false;
        }
        /// <summary>
        /// Setters change this with |=, so the new value always contains the old bits plus the one
        /// being added.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get { return _programSettingsModifiedFlags; }
            private set
            {
                // Handles a reset to NothingModified after an edit was recorded: it assigns and
                // notifies directly, ahead of the subset test below.
                if (((_programSettingsModifiedFlags & (SettingsModifiedType.NonDestructiveModified | SettingsModifiedType.DestructiveModified)) != 0) &&
                    (value == SettingsModifiedType.NothingModified))
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                    return;
                }

                // If every requested bit is already set, no event is raised. Example: the flags
                // already hold NonDestructiveModified and a setter ORs it in again, so the value
                // equals the current flags and nothing happens; a first edit changes the flags and
                // raises the event once.
                if ((_programSettingsModifiedFlags & value) == value)
                {
                    return;
                }
                _programSettingsModifiedFlags = value;
                OnPropertyChanged("ProgramSettingsModifiedFlags");
            }
        }

        /// <summary>
        /// The paired min/max setters follow one pattern. They ignore changes smaller than
        /// ProgrammingData.FloatModifiedCheck, write through, notify both halves of the pair so the
        /// partner's ordering error is re-evaluated, then record a non-destructive edit.
        /// </summary>
        public float PMR1Minimum
        {
            get
            {
                return _source.Pmr1Minimum;
            }
            set
            {
                // A change below the tolerance is treated as no change: nothing is written, no
                // event is raised and the modified flag is not set.
                if (Math.Abs(_source.Pmr1Minimum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Pmr1Minimum = value;
                OnPropertyChanged("PMR1Minimum");
                // Notifying the maximum too lets a bound view refresh its ordering error, for
                // example clearing "max below min" once the minimum is lowered.
                OnPropertyChanged("PMR1Maximum");
                // Going through the property lets its setter decide whether the flag change raises
                // an event.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float PMR1Maximum
        {
            get
            {
                return _source.Pmr1Maximum;
            }
            set
            {
                if (Math.Abs(_source.Pmr1Maximum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Pmr1Maximum = value;
                OnPropertyChanged("PMR1Maximum");
                OnPropertyChanged("PMR1Minimum");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float NOS1Minimum
        {
            get
            {
                return _source.Nos1Minimum;
            }
            set
            {
                if (Math.Abs(_source.Nos1Minimum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Nos1Minimum = value;
                OnPropertyChanged("NOS1Minimum");
                OnPropertyChanged("NOS1Maximum");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float NOS1Maximum
        {
            get
            {
                return _source.Nos1Maximum;
            }
            set
            {
                if (Math.Abs(_source.Nos1Maximum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Nos1Maximum = value;
                OnPropertyChanged("NOS1Maximum");
                OnPropertyChanged("NOS1Minimum");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float PMR2Minimum
        {
            get
            {
                return _source.Pmr2Minimum;
            }
            set
            {
                if (Math.Abs(_source.Pmr2Minimum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Pmr2Minimum = value;
                OnPropertyChanged("PMR2Minimum");
                OnPropertyChanged("PMR2Maximum");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float PMR2Maximum
        {
            get
            {
                return _source.Pmr2Maximum;
            }
            set
            {
                if (Math.Abs(_source.Pmr2Maximum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Pmr2Maximum = value;
                OnPropertyChanged("PMR2Maximum");
                OnPropertyChanged("PMR2Minimum");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float NOS2Minimum
        {
            get
            {
                return _source.Nos2Minimum;
            }
            set
            {
                if (Math.Abs(_source.Nos2Minimum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Nos2Minimum = value;
                OnPropertyChanged("NOS2Minimum");
                OnPropertyChanged("NOS2Maximum");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float NOS2Maximum
        {
            get
            {
                return _source.Nos2Maximum;
            }
            set
            {
                if (Math.Abs(_source.Nos2Maximum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.Nos2Maximum = value;
                OnPropertyChanged("NOS2Maximum");
                OnPropertyChanged("NOS2Minimum");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// An integer view of an unsigned 16-bit source value.
        /// </summary>
        public int NOH
        {
            get
            {
                return _source.Noh;
            }
            set
            {
                // Convert.ToUInt16 throws OverflowException for negatives or values above 65535,
                // before anything is stored or flagged. In-range values above 1000 are stored and
                // then reported by the indexer.
                var writeValue = Convert.ToUInt16(value);
                if (_source.Noh == writeValue) return;
                _source.Noh = writeValue;
                OnPropertyChanged("NOH");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// A cache that lets NOL hold a value the byte-sized source cannot. Null means not loaded
        /// yet, and Clear restores that state.
        /// </summary>
        int? _NOL;
        public int NOL
        {
            get
            {
                // Loads lazily from the source on the first read or after Clear.
                if (!_NOL.HasValue)
                    _NOL = _source.Nol;
                return _NOL.Value;
            }
            set
            {
                // The cache is refreshed from the source before comparing, so an earlier
                // out-of-range entry that never reached the source does not count as the current
                // value. Example: after 300 was entered the source still holds its old byte, say
                // 5; entering 5 then matches and returns with the cache back at 5.
                _NOL = _source.Nol;
                if (value == _NOL)
                    return;
                _NOL = value;
                // Only values that fit a byte reach the source. Others stay in the cache, so the
                // getter returns them and the indexer flags them, while the source keeps its
                // previous value. A value of 150 is written yet still fails the 0 to 99 rule.
                if ((_NOL >= 0) && (_NOL <= 255))
                {
                    _source.Nol = Convert.ToByte(_NOL);
                }
                // The event and flag are raised even when the value was kept only in the cache.
                OnPropertyChanged("NOL");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Enum-valued settings such as the median filter sizes have no indexer rule; equality
        /// alone decides whether to write and flag.
        /// </summary>
        public MedianFilterSizeType MedianFilterVelocitySize
        {
            get
            {
                return _source.VelocityMedianFilter;
            }
            set
            {
                if (_source.VelocityMedianFilter == value) return;
                _source.VelocityMedianFilter = value;
                OnPropertyChanged("MedianFilterVelocitySize");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public MedianFilterSizeType MedianFilterLevelSize
        {
            get
            {
                return _source.LevelMedianFilter;
            }
            set
            {
                if (_source.LevelMedianFilter == value) return;
                _source.LevelMedianFilter = value;
                OnPropertyChanged("MedianFilterLevelSize");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public FloDarVelocityMethodType VelocityMethod
        {
            get
            {
                return _source.VelocityMethod;
            }
            set
            {
                if (_source.VelocityMethod == value) return;
                _source.VelocityMethod = value;
                OnPropertyChanged("VelocityMethod");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float VelocityMultiplier
        {
            get
            {
                return _source.SiteMultiplier;
            }
            set
            {
                if (Math.Abs(_source.SiteMultiplier - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SiteMultiplier = value;
                OnPropertyChanged("VelocityMultiplier");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float MinFFTLimit
        {
            get
            {
                return _source.MinimumFftLimit;
            }
            set
            {
                if (Math.Abs(_source.MinimumFftLimit - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.MinimumFftLimit = value;
                OnPropertyChanged("MinFFTLimit");
                OnPropertyChanged("MaxFFTLimit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float MaxFFTLimit
        {
            get
            {
                return _source.MaximumFftLimit;
            }
            set
            {
                if (Math.Abs(_source.MaximumFftLimit - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.MaximumFftLimit = value;
                OnPropertyChanged("MaxFFTLimit");
                OnPropertyChanged("MinFFTLimit");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float MinVelocityCutout
        {
            get
            {
                return _source.MinimumVelocityCutout;
            }
            set
            {
                if (Math.Abs(_source. MinimumVelocityCutout - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.MinimumVelocityCutout = value;
                OnPropertyChanged("MinVelocityCutout");
                OnPropertyChanged("MaxVelocityCutout");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float MaxVelocityCutout
        {
            get
            {
                return _source.MaximumVelocityCutout;
            }
            set
            {
                if (Math.Abs(_source. MaximumVelocityCutout - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.MaximumVelocityCutout = value;
                OnPropertyChanged("MaxVelocityCutout");
                OnPropertyChanged("MinVelocityCutout");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float LowLevelCutout
        {
            get
            {
                return _source.LowLevelCutout;
            }
            set
            {
                if (Math.Abs(_source. LowLevelCutout - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.LowLevelCutout = value;
                OnPropertyChanged("LowLevelCutout");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float SubstituteVelocity
        {
            get
            {
                return _source.SubstituteVelocity;
            }
            set
            {
                if (Math.Abs(_source. SubstituteVelocity - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SubstituteVelocity = value;
                OnPropertyChanged("SubstituteVelocity");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Changing the SVS source alters IsSvsPortSelected, which gates five indexer rules, so
        /// those names are re-notified to show or clear their errors. Here the modified flag is set
        /// before the events.
        /// </summary>
        public FloDarSvsSourceType SVSSource
        {
            get
            {
                return _source.SvsSource;
            }
            set
            {
                if (_source.SvsSource == value) return;
                _source.SvsSource = value;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("SVSSource");
                OnPropertyChanged("IsSvsPortSelected");
                OnPropertyChanged("ConductivityTrigger");
                OnPropertyChanged("DistanceTurnOn");
                OnPropertyChanged("DistanceSwitchOver");
                OnPropertyChanged("SurchargeLevelTrigger");
                OnPropertyChanged("SurchargeVelocityMultiplier");
            }
        }

        /// <summary>
        /// Computed from SVSSource on each read and never stored; its change event comes only from
        /// the SVSSource setter.
        /// </summary>
        public bool IsSvsPortSelected
        {
            get
            {
                return (SVSSource == FloDarSvsSourceType.Port1 || SVSSource == FloDarSvsSourceType.Port2 || SVSSource == FloDarSvsSourceType.Port3 || SVSSource == FloDarSvsSourceType.Port4);
            }
        }

        public FloDarUltrasonicSensorType USonicSensorType
        {
            get
            {
                return _source.UltrasonicSensor;
            }
            set
            {
                if (_source.UltrasonicSensor == value) return;
                _source.UltrasonicSensor = value;
                OnPropertyChanged("USonicSensorType");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float SensorHeight
        {
            get
            {
                return _source.SensorHeight;
            }
            set
            {
                if (Math.Abs(_source.SensorHeight - value) < ProgrammingData.FloatModifiedCheck)
                    return;
                _source.SensorHeight = value;
                OnPropertyChanged("SensorHeight");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// The setter does no range check; the limits depend on FloDarFlowSettings and are applied
        /// only by the indexer.
        /// </summary>
        public float Sediment
        {
            get
            {
                return _source.SedimentHeight;
            }
            set
            {
                if (Math.Abs(_source. SedimentHeight - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SedimentHeight = value;
                OnPropertyChanged("Sediment");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float LevelCal
        {
            get
            {
                return _source.LevelCalibration;
            }
            set
            {
                if (Math.Abs(_source. LevelCalibration - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.LevelCalibration = value;
                OnPropertyChanged("LevelCal");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// Toggling auto-cal re-notifies the four dependent names, because their rules are skipped
        /// while it is off.
        /// </summary>
        public bool SurchargeLevelAutoCalEnabled
        {
            get
            {
                return _source.IsSurchargeLevelAutoCalibrationEnabled;
            }
            set
            {
                if (_source.IsSurchargeLevelAutoCalibrationEnabled == value) return;
                _source.IsSurchargeLevelAutoCalibrationEnabled = value;
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("SurchargeLevelAutoCalEnabled");
                OnPropertyChanged("AutoCalStabilityVariance");
                OnPropertyChanged("AutoCalTriggerCount");
                OnPropertyChanged("AutoCalRangeMin");
                OnPropertyChanged("AutoCalRangeMax");
            }
        }

        public float SurchargeLevelCal
        {
            get
            {
                return _source.SurchargeLevelCalibration;
            }
            set
            {
                if (Math.Abs(_source.SurchargeLevelCalibration - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SurchargeLevelCalibration = value;
                OnPropertyChanged("SurchargeLevelCal");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float AutoCalStabilityVariance
        {
            get
            {
                return _source.SurchargeLevelStabilityVariance;
            }
            set
            {
                if (Math.Abs(_source.SurchargeLevelStabilityVariance - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SurchargeLevelStabilityVariance = value;
                OnPropertyChanged("AutoCalStabilityVariance");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// The same caching scheme as _NOL, applied to the byte-sized surcharge trigger count.
        /// </summary>
        int? _autoCalTriggerCount;
        public int AutoCalTriggerCount
        {
            get
            {
                if (!_autoCalTriggerCount.HasValue)
                    _autoCalTriggerCount = _source.SurchargeLevelTriggerCount;
                return _autoCalTriggerCount.Value;
            }
            set
            {
                // Re-reads the source before comparing, as NOL does, so a cache-only value is not
                // mistaken for the stored one.
                _autoCalTriggerCount = _source.SurchargeLevelTriggerCount;
                if (value == _autoCalTriggerCount)
                    return;
                _autoCalTriggerCount = value;
                // Values 0 to 255 are written. For example, 60 is stored but fails the 0 to 50
                // rule while auto-cal is on, and 300 stays only in the cache.
                if ((_autoCalTriggerCount >= 0) && (_autoCalTriggerCount <= 255))
                {
                    _source.SurchargeLevelTriggerCount = Convert.ToByte(_autoCalTriggerCount);
                }
                // The flag is set before the event here, the reverse of NOL, but both always
                // happen once the value differs.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                OnPropertyChanged("AutoCalTriggerCount");
            }
        }

        public float AutoCalRangeMin
        {
            get
            {
                return _source.SurchargeLevelAutoCalMinimum;
            }
            set
            {
                if (Math.Abs(_source.SurchargeLevelAutoCalMinimum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SurchargeLevelAutoCalMinimum = value;
                OnPropertyChanged("AutoCalRangeMin");
                OnPropertyChanged("AutoCalRangeMax");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float AutoCalRangeMax
        {
            get
            {
                return _source.SurchargeLevelAutoCalMaximum;
            }
            set
            {
                if (Math.Abs(_source.SurchargeLevelAutoCalMaximum - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SurchargeLevelAutoCalMaximum = value;
                OnPropertyChanged("AutoCalRangeMax");
                OnPropertyChanged("AutoCalRangeMin");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public bool SVSReversed
        {
            get
            {
                return _source.IsSvsSensorReversed;
            }
            set
            {
                if (_source.IsSvsSensorReversed == value) return;
                _source.IsSvsSensorReversed = value;
                OnPropertyChanged("SVSReversed");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        /// <summary>
        /// The SVS trigger and distance setters store any value; their 0 to 180 and 0 to 655 limits
        /// are applied by the indexer only when a port is selected.
        /// </summary>
        public float ConductivityTrigger
        {
            get
            {
                return _source.SvsConductivityTrigger;
            }
            set
            {
                if (Math.Abs(_source.SvsConductivityTrigger - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SvsConductivityTrigger = value;
                OnPropertyChanged("ConductivityTrigger");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float DistanceTurnOn
        {
            get
            {
                return _source.SvsTurnOnDistance;
            }
            set
            {
                if (Math.Abs(_source.SvsTurnOnDistance - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SvsTurnOnDistance = value;
                OnPropertyChanged("DistanceTurnOn");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float DistanceSwitchOver
        {
            get
            {
                return _source.SvsSwitchoverDistance;
            }
            set
            {
                if (Math.Abs(_source.SvsSwitchoverDistance - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SvsSwitchoverDistance = value;
                OnPropertyChanged("DistanceSwitchOver");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float SurchargeLevelTrigger
        {
            get
            {
                return _source.SurchargeLevelTrigger;
            }
            set
            {
                if (Math.Abs(_source.SurchargeLevelTrigger - value) < ProgrammingData.FloatModifiedCheck) return;
                _source.SurchargeLevelTrigger = value;
                OnPropertyChanged("SurchargeLevelTrigger");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public float SurchargeVelocityMultiplier
        {
            get
            {
                return _source.SurchargeVelocityMultiplier;
            }
            set
            {
                if (Math.Abs(_source.SurchargeVelocityMultiplier - value) < ProgrammingData.FloatModifiedCheck)
                    return;
                _source.SurchargeVelocityMultiplier = value;
                OnPropertyChanged("SurchargeVelocityMultiplier");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
            }
        }

        public void ClearProgramSettingsModifiedFlags()
        {
            // After an edit this takes the reset branch of the flags setter and raises one change
            // event.
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        /// <summary>
        /// Resets the wrapped source and drops both caches so that NOL and AutoCalTriggerCount
        /// reload from it on the next read; the modified flags are left untouched.
        /// </summary>
        public void Clear()
        {
            // This must happen before the notification below, or bound views would re-read the
            // stale cached values.
            _NOL = new int?();
            _autoCalTriggerCount = new int?();
            _source.Clear();
            // A null property name signals that all properties changed, so every bound field and
            // its error is re-read.
            OnPropertyChanged(null);
        }
    }
}
