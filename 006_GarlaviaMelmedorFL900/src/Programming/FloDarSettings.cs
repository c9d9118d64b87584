/*
 * Wraps a TFloDarSettings record so that a data-bound editor can read and change its values,
 * receive change events and show a validation message per field. Each getter reads from the
 * wrapped record. Each setter writes only when the value really differs, raises PropertyChanged
 * for itself and for any field whose rule depends on it, and ORs NonDestructiveModified into
 * ProgramSettingsModifiedFlags. The string indexer holds every range and ordering rule, and
 * Validate runs it over all public property names. ClearProgramSettingsModifiedFlags resets the
 * modified state. Two integer fields keep a cached copy so that entries which do not fit the
 * record's byte can still be shown and rejected.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Modbus.Garlavia.NBL.RPTemplate;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Programming
{
    /// <summary>
    /// Only NOL and AutoCalTriggerCount hold values of their own. Every other property reads and
    /// writes _source directly, so an edit is visible in the record as soon as the setter returns.
    /// </summary>
    public class FloDarSettings : INotifyPropertyChanged, IDataErrorInfo, Infrastructure.ValidationRules.IValidateData
    {
        /// <summary>
        /// The wrapped record. Every setter writes into it, except when NOL or AutoCalTriggerCount
        /// is given a value outside the byte range.
        /// </summary>
        private readonly TFloDarSettings _source;
        /// <summary>
        /// A bit set of what has changed since the last reset. Only the private setter of
        /// ProgramSettingsModifiedFlags writes it, and the property setters in this class only ever
        /// add NonDestructiveModified.
        /// </summary>
        private SettingsModifiedType _programSettingsModifiedFlags;

        /// <summary>
        /// A null source is refused with an ArgumentException, so every later member can use
        /// _source without a null check.
        /// </summary>
        public FloDarSettings(TFloDarSettings source)
        {
            if (source == null)
            {
                // The message names the expected type, but only null is rejected; the argument is
                // not checked in any other way.
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.RPTemplate.TFloDarSettings'");
            }
            _source = source;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify that our property has changed
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached. A null propertyName, as Clear passes,
            // follows the usual data-binding convention that every property may have changed.
            if (PropertyChanged != null)
            {
                var changedEvent = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, changedEvent);
            }
        }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Always null: this type reports no object-level error, only per-property messages through
        /// the indexer below.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        #endregion

        /// <summary>
        /// Returns the error message for the named property, or null when the value passes or the
        /// name has no rule. A binding that uses IDataErrorInfo queries a name when told that name
        /// changed, which is why setters also raise their partner fields. For paired limits the
        /// ordering test runs before the range test. For example, PMR1Minimum 120 with PMR1Maximum
        /// 50 gives the ordering message Msg2, not the range message Msg1. VelocityMultiplier, the
        /// median filter sizes, VelocityMethod, USonicSensorType and SVSReversed have no case and
        /// are never flagged.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    // Each PMR and NOS limit must lie from 0 to 99.99 and keep the minimum no
                    // greater than the maximum; equal values pass both tests.
                    case "PMR1Minimum":
                        if (PMR1Minimum > PMR1Maximum)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_PMR1Minimum_Msg2;
                        }

                        if ((PMR1Minimum < 0.0F) || (PMR1Minimum > 99.99F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_PMR1Minimum_Msg1;
                        }

                        break;

                    case "PMR1Maximum":
                        if (PMR1Maximum < PMR1Minimum)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_PMR1Maximum_Msg2;
                        }

                        if ((PMR1Maximum < 0.0F) || (PMR1Maximum > 99.99F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_PMR1Maximum_Msg1;
                        }

                        break;

                    case "NOS1Minimum":

                        // Same pattern as the PMR1 pair: first the ordering test against the
                        // partner, then the 0 to 99.99 range, each with its own message.
                        if (NOS1Minimum > NOS1Maximum)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOS1Minimum_Msg2;
                        }

                        if ((NOS1Minimum < 0.0F) || (NOS1Minimum > 99.99F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOS1Minimum_Msg1;
                        }

                        break;

                    case "NOS1Maximum":
                        if (NOS1Maximum < NOS1Minimum)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOS1Maximum_Msg2;
                        }

                        if ((NOS1Maximum < 0.0F) || (NOS1Maximum > 99.99F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOS1Maximum_Msg1;
                        }

                        break;

                    // The second PMR pair repeats the first pair's rules with its own message
                    // resources.
                    case "PMR2Minimum":
                        if (PMR2Minimum > PMR2Maximum)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_PMR2Minimum_Msg2;
                        }

                        if ((PMR2Minimum < 0.0F) || (PMR2Minimum > 99.99F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_PMR2Minimum_Msg1;
                        }

                        break;

                    case "PMR2Maximum":

                        if (PMR2Maximum < PMR2Minimum)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_PMR2Maximum_Msg2;
                        }

                        if ((PMR2Maximum < 0.0F) || (PMR2Maximum > 99.99F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_PMR2Maximum_Msg1;
                        }

                        break;

                    // The second NOS pair repeats the same ordering and range rules.
                    case "NOS2Minimum":
                        if (NOS2Minimum > NOS2Maximum)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOS2Minimum_Msg2;
                        }

                        if ((NOS2Minimum < 0.0F) || (NOS2Minimum > 99.99F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOS2Minimum_Msg1;
                        }

                        break;

                    case "NOS2Maximum":
                        if (NOS2Maximum < NOS2Minimum)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOS2Maximum_Msg2;
                        }

                        if ((NOS2Maximum < 0.0F) || (NOS2Maximum > 99.99F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOS2Maximum_Msg1;
                        }

                        break;

                    case "NOH":
                        // The upper bound is 1000, so values from 1001 upward that the setter
                        // accepted into the record are reported here.
                        if ((NOH < 0) || (NOH > 1000))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOH_Msg;
                        }

                        break;

                    case "NOL":
                        // Checks the cached value, so an entry that did not fit the source byte is
                        // still reported here when below 0 or above 99.
                        if ((NOL < 0) || (NOL > 99))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_NOL_Msg;
                        }

                        break;

                    case "MinFFTLimit":
                        // The FFT limits share a range of 0.06 to 20. An ordering fault has its
                        // own message, while a range fault uses the shared ValueInvalidMsg.
                        if (MinFFTLimit > MaxFFTLimit)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_MinFFTLimit_Msg;
                        }

                        if ((MinFFTLimit < 0.06F) || (MinFFTLimit > 20.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;

                    case "MaxFFTLimit":
                        if (MaxFFTLimit < MinFFTLimit)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_MaxFFTLimit_Msg;
                        }

                        if ((MaxFFTLimit < 0.06F) || (MaxFFTLimit > 20.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "MinVelocityCutout":
                        // The velocity cutouts follow the FFT pattern exactly, with the same 0.06
                        // to 20 range and the generic message for range faults.
                        if (MinVelocityCutout > MaxVelocityCutout)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_MinVelocityCutout_Msg;
                        }

                        if ((MinVelocityCutout < 0.06F) || (MinVelocityCutout > 20.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;

                    case "MaxVelocityCutout":
                        if (MaxVelocityCutout < MinVelocityCutout)
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_MaxVelocityCutout_Msg;
                        }

                        if ((MaxVelocityCutout < 0.06F) || (MaxVelocityCutout > 20.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "LowLevelCutout":
                        // Values with no partner get only a range check, and any failure maps to
                        // the shared ValueInvalidMsg.
                        if ((LowLevelCutout < 0.0F) || (LowLevelCutout > 999.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "SubstituteVelocity":
                        if ((SubstituteVelocity < 0.0F) || (SubstituteVelocity > 999.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "SensorHeight":
                        // SensorHeight allows 0 to 224, while Sediment below allows only 0 to 12.
                        if ((SensorHeight < 0.0F) || (SensorHeight > 224.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "Sediment":
                        if ((Sediment < 0.0F) || (Sediment > 12.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "LevelCal":
                        // LevelCal may be negative, from -24 to 24; SurchargeLevelCal allows only
                        // -12 to 12.
                        if ((LevelCal < -24.0F) || (LevelCal > 24.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "SurchargeLevelCal":
                        if ((SurchargeLevelCal < -12.0F) || (SurchargeLevelCal > 12.0F))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }

                        break;

                    case "AutoCalStabilityVariance":
                        // The auto-calibration fields are checked only while
                        // SurchargeLevelAutoCalEnabled is true, so out-of-range values are ignored
                        // when the feature is off. The enable setter raises these four names, so
                        // their messages appear or clear as it toggles.
                        if ((SurchargeLevelAutoCalEnabled) &&

                            ((AutoCalStabilityVariance < 0.0F) || (AutoCalStabilityVariance > 12.0F)))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;

                    case "AutoCalTriggerCount":
                        // This reads the cached AutoCalTriggerCount, so an entry above 255 that
                        // never reached the record is still reported as above 50.
                        if ((SurchargeLevelAutoCalEnabled) && ((AutoCalTriggerCount < 0) || (AutoCalTriggerCount > 50)))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_AutoCalTriggerCount_Msg;
                        }
                        break;

                    case "AutoCalRangeMin":
                        // Both the ordering test and the -12 to 12 range test sit inside the
                        // enable test; with the feature off, neither applies.
                        if (SurchargeLevelAutoCalEnabled)
                        {
                            if (AutoCalRangeMin > AutoCalRangeMax)
                            {
                                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_AutoCalRangeMin_Msg;
                            }
                            if ((AutoCalRangeMin < -12.0F) || (AutoCalRangeMin > 12.0F))
                            {
                                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                            }
                        }
                        break;

                    case "AutoCalRangeMax":
                        if (SurchargeLevelAutoCalEnabled)
                        {
                            if (AutoCalRangeMax < AutoCalRangeMin)
                            {
                                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_AutoCalRangeMax_Msg;
                            }
                            if ((AutoCalRangeMax < -12.0F) || (AutoCalRangeMax > 12.0F))
                            {
                                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                            }

                        }
                        break;

                    case "ConductivityTrigger":
                        // The SVS-related fields are checked only when IsSvsPortSelected is true,
                        // that is, when SVSSource is one of the four serial ports. With any other
                        // source these cases return null whatever the value.
                        if ((IsSvsPortSelected) && ((ConductivityTrigger < 0.0F) || (ConductivityTrigger > 180.0F)))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_ConductivityTrigger_Msg;
                        }
                        break;
                    case "DistanceTurnOn":
                        // DistanceTurnOn, DistanceSwitchOver and SurchargeLevelTrigger share a
                        // range of 0 to 655 and the generic message.
                        if ((IsSvsPortSelected) && ((DistanceTurnOn < 0.0F) || (DistanceTurnOn > 655.0F)))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "DistanceSwitchOver":
                        if ((IsSvsPortSelected) && ((DistanceSwitchOver < 0.0F) || (DistanceSwitchOver > 655.0F)))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SurchargeLevelTrigger":
                        if ((IsSvsPortSelected) && ((SurchargeLevelTrigger < 0.0F) || (SurchargeLevelTrigger > 655.0F)))
                        {
                            return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_ValueInvalidMsg;
                        }
                        break;
                    case "SurchargeVelocityMultiplier":
                        // This is the only SVS value allowed to be negative, from -10 to 10, and
                        // it has its own message.
                        if (IsSvsPortSelected)
                        {
                            if ((SurchargeVelocityMultiplier < -10.0F) || (SurchargeVelocityMultiplier > 10.0F))
                            {
                                return Garlavia.Melmedor.Infrastructure.Properties.Resources.FL900_Programming_FloDarSettings_SurchargeVelocityMultiplier_Msg;
                            }
                        }
                        break;
                }


                // Reached for any name without a case and for any value that passed its checks.
                return null;
            }
        }

        #region IValidateData Members

        /// <summary>
        /// Runs the indexer for every public property name found by reflection and returns true
        /// only when each gives null; All stops at the first message. Names without a rule,
        /// including the indexer's own name "Item", return null and pass. Reading NOL or
        /// AutoCalTriggerCount here fills their caches. The type is fixed to FloDarSettings, so
        /// properties added in a derived class are not checked.
        /// </summary>
        public bool Validate()
        {
            return typeof(FloDarSettings).GetProperties().All(p => (this[p.Name] == null));
        }

        #endregion

        #region Program Settings

        /// <summary>
        /// Shows whether any setting has changed. The setter is private, so outside code can only
        /// read the flags or reset them through ClearProgramSettingsModifiedFlags.
        /// </summary>
        public SettingsModifiedType ProgramSettingsModifiedFlags
        {
            get
            {
                return _programSettingsModifiedFlags;
            }
            private set
            {
                // When the flags already hold either modified bit, a reset to NothingModified is
                // always stored and announced.
                if (((_programSettingsModifiedFlags & SettingsModifiedType.NonDestructiveModified) != SettingsModifiedType.NothingModified) ||
                    ((_programSettingsModifiedFlags & SettingsModifiedType.DestructiveModified) != SettingsModifiedType.NothingModified))
                {
                    
                    if (value == SettingsModifiedType.NothingModified)
                    {
                        _programSettingsModifiedFlags = value;
                        OnPropertyChanged("ProgramSettingsModifiedFlags");
                        return;
                    }
                }

                // Otherwise a value is stored only when it has a bit the current flags lack.
                // Example: with flags at NothingModified, a setter assigns NothingModified |
                // NonDestructiveModified; the bit is missing, so it is stored and one event is
                // raised. A second edit assigns the same value, the test fails and nothing is
                // raised. A reset while nothing is marked also raises nothing.
                if ((_programSettingsModifiedFlags & value) != value)
                {
                    _programSettingsModifiedFlags = value;
                    OnPropertyChanged("ProgramSettingsModifiedFlags");
                }
            }
        }

        public float PMR1Minimum
        {
            get
            {
                return _source.PMR1Minimum;
            }
            set
            {
                // Float setters compare within ProgrammingData.FloatModifiedCheck rather than
                // exactly. An entry that differs by less than that tolerance is dropped: nothing
                // is written, no event is raised and the flags stay as they are.
                if (Math.Abs(_source.PMR1Minimum - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.PMR1Minimum = value;
                    OnPropertyChanged("PMR1Minimum");
                    OnPropertyChanged("PMR1Maximum");    // revalidate in case min/max ordering has changed
                    // The compound assignment reads the current flags and passes them back with
                    // NonDestructiveModified added, so the private setter raises its event only on
                    // the first change after a reset.
                    ProgramSettingsModifiedFlags|= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float PMR1Maximum
        {
            get
            {
                return _source.PMR1Maximum;
            }
            set
            {
                // Uses the same tolerance test as PMR1Minimum. After the write, both names are
                // raised, so the binding re-queries the indexer for this field and its partner.
                if (Math.Abs(_source.PMR1Maximum - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.PMR1Maximum = value;
                    OnPropertyChanged("PMR1Maximum");
                    OnPropertyChanged("PMR1Minimum");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Same tolerance, event and flag steps as PMR1Minimum; the NOS1 cases in the indexer check
        /// its limits.
        /// </summary>
        public float NOS1Minimum
        {
            get
            {
                return _source.NOS1Minimum;
            }
            set
            {
                if (Math.Abs(_source.NOS1Minimum - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.NOS1Minimum = value;
                    OnPropertyChanged("NOS1Minimum");
                    OnPropertyChanged("NOS1Maximum");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }

            }
        }

        public float NOS1Maximum
        {
            get
            {
                return _source.NOS1Maximum;
            }
            set
            {
                if (Math.Abs(_source.NOS1Maximum - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.NOS1Maximum = value;
                    OnPropertyChanged("NOS1Maximum");
                    OnPropertyChanged("NOS1Minimum");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// The second PMR pair; its setters behave like those of the first pair.
        /// </summary>
        public float PMR2Minimum
        {
            get
            {
                return _source.PMR2Minimum;
            }
            set
            {
                if (Math.Abs(_source.PMR2Minimum - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.PMR2Minimum = value;
                    OnPropertyChanged("PMR2Minimum");
                    OnPropertyChanged("PMR2Maximum");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float PMR2Maximum
        {
            get
            {
                return _source.PMR2Maximum;
            }
            set
            {
                if (Math.Abs(_source.PMR2Maximum - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.PMR2Maximum = value;
                    OnPropertyChanged("PMR2Maximum");
                    OnPropertyChanged("PMR2Minimum");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// The second NOS pair; its setters behave like those of the first pair.
        /// </summary>
        public float NOS2Minimum
        {
            get
            {
                return _source.NOS2Minimum;
            }
            set
            {
                if (Math.Abs(_source.NOS2Minimum - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.NOS2Minimum = value;
                    OnPropertyChanged("NOS2Minimum");
                    OnPropertyChanged("NOS2Maximum");    // revalidate in case min/max ordering has changed

                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float NOS2Maximum
        {
            get
            {
                return _source.NOS2Maximum;
            }
            set
            {
                if (Math.Abs(_source.NOS2Maximum - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.NOS2Maximum = value;
                    OnPropertyChanged("NOS2Maximum");
                    OnPropertyChanged("NOS2Minimum");    // revalidate in case min/max ordering has changed

                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// The property is an int while the setter converts to an unsigned 16-bit value before
        /// writing to the record.
        /// </summary>
        public int NOH
        {
            get
            {
                return _source.NOH;
            }
            set
            {
                // Convert.ToUInt16 throws an OverflowException for any value below 0 or above
                // 65535. Such input leaves the record, the events and the flags unchanged, and the
                // exception goes to the caller.
                ushort newValue = Convert.ToUInt16(value);
                // Compared exactly after conversion, so setting the stored value again raises
                // nothing.
                if (_source.NOH != newValue)
                {
                    _source.NOH = newValue;
                    OnPropertyChanged("NOH");                    
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }


        /// <summary>
        /// A cache for NOL: null until first read, then the last value given to the editor, which
        /// may lie outside the record's byte range.
        /// </summary>
        private int? _NOL;
        public int NOL
        {
            get
            {
                // Filled from the record on first read and again after Clear sets it back to null.
                if (_NOL == null)
                {
                    _NOL = _source.NOL;
                }
                return _NOL.Value;
            }
            set
            {
                // The cache is reloaded from the record before comparing, so the test is against
                // what is actually stored, not against a rejected earlier entry.
                _NOL = _source.NOL;
                // Setting the value the record already holds returns here with no event and no
                // flag change, and leaves the cache equal to the record.
                if (value == _NOL)
                {
                    return;
                }

                // The new value is cached even when it cannot be stored, so the getter and the
                // indexer see it. Example: 300 is cached, the byte test fails, the record keeps
                // its old value, and the NOL case reports it as above 99.
                _NOL = value;

                // Only 0 to 255 reaches the record, so Convert.ToByte cannot overflow here. Values
                // from 100 to 255 are stored even though the indexer still flags them.
                if (_NOL >= 0 && _NOL <= Byte.MaxValue)
                {
                    _source.NOL = Convert.ToByte(_NOL);
                }
                
                // Raised and flagged even when the value could not be stored, so the editor shows
                // the error and the settings count as modified.
                OnPropertyChanged("NOL");
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;   
            }
        }


        /// <summary>
        /// Byte values are compared exactly. Any value from 0 to 255 is accepted, and the indexer
        /// has no rule for either filter size.
        /// </summary>
        public byte MedianFilterVelocitySize
        {
            get
            {
                return _source.MedianFilterVelocitySize;
            }
            set
            {
                if (_source.MedianFilterVelocitySize != value)
                {
                    _source.MedianFilterVelocitySize = value;
                    OnPropertyChanged("MedianFilterVelocitySize");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public byte MedianFilterLevelSize
        {
            get
            {
                return _source.MedianFilterLevelSize;
            }
            set
            {
                if (_source.MedianFilterLevelSize != value)
                {
                    _source.MedianFilterLevelSize = value;
                    OnPropertyChanged("MedianFilterLevelSize");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Enum values are compared exactly, and there is no validation rule for the method.
        /// </summary>
        public eFloDarVelocityMethod VelocityMethod
        {
            get
            {
                return _source.VelocityMethod;
            }
            set
            {
                if (_source.VelocityMethod != value)
                {
                    _source.VelocityMethod = value;
                    OnPropertyChanged("VelocityMethod");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// There is no indexer case for VelocityMultiplier, so any float that passes the tolerance
        /// test is stored.
        /// </summary>
        public float VelocityMultiplier
        {
            get
            {
                return _source.VelocityMultiplier;
            }
            set
            {
                if (Math.Abs(_source.VelocityMultiplier - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.VelocityMultiplier = value;
                    OnPropertyChanged("VelocityMultiplier");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float MinFFTLimit
        {
            get
            {
                return _source.MinFFTLimit;
            }
            set
            {
                if (Math.Abs(_source.MinFFTLimit - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.MinFFTLimit = value;
                    OnPropertyChanged("MinFFTLimit");
                    OnPropertyChanged("MaxFFTLimit");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float MaxFFTLimit
        {
            get
            {
                return _source.MaxFFTLimit;
            }
            set
            {
                if (Math.Abs(_source.MaxFFTLimit - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.MaxFFTLimit = value;
                    OnPropertyChanged("MaxFFTLimit");
                    OnPropertyChanged("MinFFTLimit");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float MinVelocityCutout
        {
            get
            {
                return _source.MinVelocityCutout;
            }
            set
            {
                if (Math.Abs(_source.MinVelocityCutout - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.MinVelocityCutout = value;
                    OnPropertyChanged("MinVelocityCutout");
                    OnPropertyChanged("MaxVelocityCutout");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float MaxVelocityCutout
        {
            get
            {
                return _source.MaxVelocityCutout;
            }
            set
            {
                if (Math.Abs(_source.MaxVelocityCutout - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.MaxVelocityCutout = value;
                    OnPropertyChanged("MaxVelocityCutout");
                    OnPropertyChanged("MinVelocityCutout");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// LowLevelCutout and SubstituteVelocity are single values with range checks only, so their
        /// setters raise only their own names.
        /// </summary>
        public float LowLevelCutout
        {
            get
            {
                return _source.LowLevelCutout;
            }
            set
            {
                if (Math.Abs(_source.LowLevelCutout - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.LowLevelCutout = value;
                    OnPropertyChanged("LowLevelCutout");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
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
                if (Math.Abs(_source.SubstituteVelocity - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SubstituteVelocity = value;
                    OnPropertyChanged("SubstituteVelocity");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Changing the data source can switch the SVS-dependent checks on or off.
        /// </summary>
        public TNBLDataSource.eDataSourceID SVSSource
        {
            get
            {
                return _source.SVSSource;
            }
            set
            {
                if (_source.SVSSource != value)
                {
                    _source.SVSSource = value;
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                    OnPropertyChanged("SVSSource");
                    // Raising IsSvsPortSelected and the five SVS field names makes the binding
                    // re-query the indexer. Errors on those fields can appear when a serial port
                    // is chosen and clear when another source is.
                    OnPropertyChanged("IsSvsPortSelected");
                    OnPropertyChanged("ConductivityTrigger");
                    OnPropertyChanged("DistanceTurnOn");
                    OnPropertyChanged("DistanceSwitchOver");
                    OnPropertyChanged("SurchargeLevelTrigger");
                    OnPropertyChanged("SurchargeVelocityMultiplier");
                }
            }
        }

        /// <summary>
        /// Derived only from SVSSource and has no setter. It is true for eSerial1 to eSerial4 and
        /// false for any other source ID.
        /// </summary>
        public bool IsSvsPortSelected
        {
            get
            {
                return ((SVSSource == TNBLDataSource.eDataSourceID.eSerial1)
                        || (SVSSource == TNBLDataSource.eDataSourceID.eSerial2)
                        || (SVSSource == TNBLDataSource.eDataSourceID.eSerial3)
                        || (SVSSource == TNBLDataSource.eDataSourceID.eSerial4));
            }
        }
        /// <summary>
        /// Exact enum comparison with no validation rule.
        /// </summary>
        public eFloDarUSonicType USonicSensorType
        {
            get
            {
                return _source.USonicSensorType;
            }
            set
            {
                if (_source.USonicSensorType != value)
                {
                    _source.USonicSensorType = value;
                    OnPropertyChanged("USonicSensorType");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// SensorHeight and the Sediment below are range-checked only, and each raises only its own
        /// name.
        /// </summary>
        public float SensorHeight
        {
            get
            {
                return _source.SensorHeight;
            }
            set
            {
                if (Math.Abs(_source.SensorHeight - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SensorHeight = value;
                    OnPropertyChanged("SensorHeight");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float Sediment
        {
            get
            {
                return _source.Sediment;
            }
            set
            {
                if (Math.Abs(_source.Sediment - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.Sediment = value;
                    OnPropertyChanged("Sediment");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float LevelCal
        {
            get
            {
                return _source.LevelCal;
            }
            set
            {
                if (Math.Abs(_source.LevelCal - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.LevelCal = value;
                    OnPropertyChanged("LevelCal");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }          

        /// <summary>
        /// Toggling auto-calibration changes whether its four fields are validated.
        /// </summary>
        public bool SurchargeLevelAutoCalEnabled
        {
            get
            {
                return _source.SurchargeLevelAutoCalEnabled;
            }
            set
            {
                if (_source.SurchargeLevelAutoCalEnabled != value)
                {
                    _source.SurchargeLevelAutoCalEnabled = value;
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                    OnPropertyChanged("SurchargeLevelAutoCalEnabled");
                    // These four names are raised so their messages are re-queried. Turning the
                    // feature off clears them; turning it on may show them.
                    OnPropertyChanged("AutoCalStabilityVariance");
                    OnPropertyChanged("AutoCalTriggerCount");
                    OnPropertyChanged("AutoCalRangeMin");
                    OnPropertyChanged("AutoCalRangeMax");
                    
                }
            }
        }

        /// <summary>
        /// SurchargeLevelCal is checked in the indexer whether or not auto-calibration is enabled.
        /// </summary>
        public float SurchargeLevelCal
        {
            get
            {
                return _source.SurchargeLevelCal;
            }
            set
            {
                if (Math.Abs(_source.SurchargeLevelCal - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SurchargeLevelCal = value;
                    OnPropertyChanged("SurchargeLevelCal");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float AutoCalStabilityVariance
        {
            get
            {
                return _source.AutoCalStabilityVariance;
            }
            set
            {
                if (Math.Abs(_source.AutoCalStabilityVariance - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.AutoCalStabilityVariance = value;
                    OnPropertyChanged("AutoCalStabilityVariance");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Uses the same caching scheme as _NOL, for a value the record holds as a byte, so the
        /// indexer can report entries above 255.
        /// </summary>
        private int? _autoCalTriggerCount;
        public int AutoCalTriggerCount
        {
            get
            {
                if (_autoCalTriggerCount == null)
                {
                    _autoCalTriggerCount = _source.AutoCalTriggerCount;
                }
                return _autoCalTriggerCount.Value;
            }
            set
            {
                // Reloaded from the record before comparing, as in NOL, so setting the stored
                // value returns early with no event.
                _autoCalTriggerCount = _source.AutoCalTriggerCount;
                if (value == _autoCalTriggerCount)
                {
                    return;
                }

                _autoCalTriggerCount = value;

                // Byte.MinValue is 0, so this admits 0 to 255. Values from 51 to 255 are stored,
                // though the indexer flags them while auto-calibration is on.
                if (_autoCalTriggerCount >= Byte.MinValue && _autoCalTriggerCount <= Byte.MaxValue)
                {
                    _source.AutoCalTriggerCount = Convert.ToByte(_autoCalTriggerCount);
                }

                // Flagged and announced even when the value was outside the byte range and the
                // record kept its old value.
                ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;        
                OnPropertyChanged("AutoCalTriggerCount");
            }
        }

        public float AutoCalRangeMin
        {
            get
            {
                return _source.AutoCalRangeMin;
            }
            set
            {
                if (Math.Abs(_source.AutoCalRangeMin - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.AutoCalRangeMin = value;
                    OnPropertyChanged("AutoCalRangeMin");
                    OnPropertyChanged("AutoCalRangeMax");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float AutoCalRangeMax
        {
            get
            {
                return _source.AutoCalRangeMax;
            }
            set
            {
                if (Math.Abs(_source.AutoCalRangeMax - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.AutoCalRangeMax = value;
                    OnPropertyChanged("AutoCalRangeMax");
                    OnPropertyChanged("AutoCalRangeMin");    // revalidate in case min/max ordering has changed
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// A plain boolean with no indexer rule and no dependent fields.
        /// </summary>
        public bool SVSReversed
        {
            get
            {
                return _source.SVSReversed;
            }
            set
            {
                if (_source.SVSReversed != value)
                {
                    _source.SVSReversed = value;
                    OnPropertyChanged("SVSReversed");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// ConductivityTrigger and the SVS values after it can be edited whatever SVSSource is;
        /// only their validation depends on IsSvsPortSelected.
        /// </summary>
        public float ConductivityTrigger
        {
            get
            {
                return _source.ConductivityTrigger;
            }
            set
            {
                if (Math.Abs(_source.ConductivityTrigger - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.ConductivityTrigger = value;
                    OnPropertyChanged("ConductivityTrigger");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float DistanceTurnOn
        {
            get
            {
                return _source.DistanceTurnOn;
            }
            set
            {
                if (Math.Abs(_source.DistanceTurnOn - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.DistanceTurnOn = value;
                    OnPropertyChanged("DistanceTurnOn");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        public float DistanceSwitchOver
        {
            get
            {
                return _source.DistanceSwitchOver;
            }
            set
            {
                if (Math.Abs(_source.DistanceSwitchOver - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.DistanceSwitchOver = value;
                    OnPropertyChanged("DistanceSwitchOver");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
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
                if (Math.Abs(_source.SurchargeLevelTrigger - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SurchargeLevelTrigger = value;
                    OnPropertyChanged("SurchargeLevelTrigger");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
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
                // The tolerance test accepts negative values like any other. The -10 to 10 limit
                // is enforced only by the indexer, and only for a serial-port source.
                if (Math.Abs(_source.SurchargeVelocityMultiplier - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _source.SurchargeVelocityMultiplier = value;
                    OnPropertyChanged("SurchargeVelocityMultiplier");
                    ProgramSettingsModifiedFlags |= SettingsModifiedType.NonDestructiveModified;
                }
            }
        }

        /// <summary>
        /// Goes through the private setter, so an event is raised only when some flag was set. Two
        /// calls in a row raise at most one event.
        /// </summary>
        public void ClearProgramSettingsModifiedFlags()
        {
            ProgramSettingsModifiedFlags = SettingsModifiedType.NothingModified;
        }

        #endregion

        /// <summary>
        /// Drops both caches so that NOL and AutoCalTriggerCount reload from the record on their
        /// next read, then calls Clear on the wrapped record.
        /// </summary>
        public void Clear()
        {
            _NOL = null;
            _autoCalTriggerCount = null;
            _source.Clear();
            // A null name tells listeners that every property may have changed, so all values and
            // messages are re-read. ProgramSettingsModifiedFlags is not touched, so a caller that
            // wants a clean state also calls ClearProgramSettingsModifiedFlags.
            OnPropertyChanged(null);
        }
		

    }
}
