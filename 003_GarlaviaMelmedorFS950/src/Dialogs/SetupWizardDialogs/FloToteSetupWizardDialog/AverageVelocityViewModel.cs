/*
 * Backs a wizard page that works out a sensor port's average velocity from profiled readings, or
 * keeps the value already set when no profile method is chosen. Level and velocity unit choices
 * are written straight onto the port's SensorPortManager. The chosen profile method decides which
 * inputs apply and what their labels read. Every input setter calls CalculateAverageVelocity,
 * which writes AverageVelocity into the wizard data; that setter then clears ErrorMessage. IsValid
 * rejects an average below 0.01. The profile method and the readings stay in private fields, so
 * only the average and the units are kept outside this page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class AverageVelocityViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// These fields are private to the page and are never written to the port or the wizard
        /// data; only their derived average is.
        /// </summary>
        private ProfileMethodType _selectedProfileMethod;
        private float _profiledLevel;
        private float _profiledVelocity1Value;
        private float _profiledVelocity2Value;
        private float _profiledVelocity3Value;
        private string _errorMessage;
        
        public AverageVelocityViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;

            // Ports 1 to 4 map to their sensor. Any other number throws InvalidDataException
            // before any of the lists is built.
            switch (SetupWizardData.PortNumber)
            {
                case 1:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port1Sensor;
                    break;
                case 2:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port2Sensor;
                    break;
                case 3:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port3Sensor;
                    break;
                case 4:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port4Sensor;
                    break;
                default:
                    throw new InvalidDataException("Invalid Port Number");
            }

            // Level Units
            LevelUnitList = new List<MeasurementUnitComparable>();
            // Unit lists come from FS950DataParamTypes for the main level channel and the velocity
            // channel. The selected entries are then matched against the port's stored units.
            foreach (UnitType id in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.LevelMain))
            {
                LevelUnitList.Add(new MeasurementUnitComparable(id));
            }            
            // Velocity Units
            VelocityUnitList = new List<MeasurementUnitComparable>();
            foreach (UnitType id in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity))
            {
                VelocityUnitList.Add(new MeasurementUnitComparable(id));
            }
            // Profile Method
            ProfileMethodList = new List<ProfileMethodComparable>();
            // Every value of ProfileMethodType is offered, including None.
            foreach (object otype in System.Enum.GetValues(typeof(ProfileMethodType)))
            {
                ProfileMethodList.Add(new ProfileMethodComparable((ProfileMethodType) otype));
            }
        }
        
        private IWizardData SetupWizardData { get; set; }
        
        public SensorPortManager PortInfo { get; set; }
        
        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }
        
        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                // Yields null when the port's level unit is not in the list.
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }
            // Needs a non-null value. The velocity labels are re-announced because they print
            // depths converted into the level user unit.
            set
            {
                PortInfo.LevelUnit = value.MeasurementUnit;

                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                OnPropertyChanged("ProfiledLevel");
                OnPropertyChanged("ProfiledVelocity1Label");
                OnPropertyChanged("ProfiledVelocity2Label");        
                OnPropertyChanged("ProfiledVelocity3Label");    
            }
        }
        
        /// <summary>
        /// Level values on this page, such as _profiledLevel, are treated as being in this unit:
        /// the labels convert from it to the user's chosen unit.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.length_feet; } }

        public MeasurementUnitType LevelUserUnit { get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); } }
        
        public string LevelUserUnitText { get { return LevelUserUnit.GetShortName(); } }

        public List<MeasurementUnitComparable> VelocityUnitList { get; private set; }
        
        public MeasurementUnitComparable SelectedVelocityUnit
        {
            get
            {
                // Yields null when the port's velocity unit is not in the list.
                return VelocityUnitList.Where(x => x.MeasurementUnit == PortInfo.VelocityUnit).FirstOrDefault();
            }
            // Needs a non-null value. The readings and the average are not converted on a unit
            // change; they are only re-announced so bindings re-read them.
            set
            {
                PortInfo.VelocityUnit = value.MeasurementUnit;

                OnPropertyChanged("VelocityUserUnit");
                OnPropertyChanged("VelocityUserUnitText");
                OnPropertyChanged("ProfiledVelocity1Value");
                OnPropertyChanged("ProfiledVelocity2Value");
                OnPropertyChanged("ProfiledVelocity3Value");
                OnPropertyChanged("AverageVelocity");
            }
        }
        
        public MeasurementUnitType VelocityBaseUnit { get { return MeasurementUnitType.velocity_feetpersecond; } }

        public MeasurementUnitType VelocityUserUnit { get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); } }
        
        public string VelocityUserUnitText { get { return VelocityUserUnit.GetShortName(); } }

        public List<ProfileMethodComparable> ProfileMethodList { get; private set; }
        
        public ProfileMethodComparable SelectedProfileMethod
        {
            get
            {
                return ProfileMethodList.Where(x => x.ProfileMethod == _selectedProfileMethod).FirstOrDefault();
            }
            // Stores the method, re-announces which inputs apply and how they are labelled, then
            // recomputes from the readings already entered. For example, switching from _4 to
            // _9xVMax with a first reading of 2.0 moves the average from 2.0 to 1.8.
            set
            {
                _selectedProfileMethod = value.ProfileMethod;

                OnPropertyChanged("SelectedProfileMethod");
                OnPropertyChanged("ProfiledVelocity1Label");
                OnPropertyChanged("ProfiledVelocity2Label");
                OnPropertyChanged("ProfiledVelocity3Label");
                OnPropertyChanged("ProfiledLevelApplies");
                OnPropertyChanged("ProfiledVelocity1Applies");
                OnPropertyChanged("ProfiledVelocity2Applies");
                OnPropertyChanged("ProfiledVelocity3Applies");
                OnPropertyChanged("AverageVelocityCalculated");

                CalculateAverageVelocity();
            }
        }
        
        /// <summary>
        /// The profiled level matters only to methods that place readings at fractions of it;
        /// _9xVMax uses a fixed caption instead, and None uses no readings.
        /// </summary>
        public bool ProfiledLevelApplies
        {
            get
            {
                return _selectedProfileMethod != ProfileMethodType.None && _selectedProfileMethod != ProfileMethodType._9xVMax;
            }
        }

        public float ProfiledLevel
        {
            get
            {
                return _profiledLevel;
            }
            set
            {
                // Changes below ProgrammingData.FloatModifiedCheck are dropped, so float noise
                // from the binding neither notifies nor recomputes.
                if (Math.Abs(_profiledLevel - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _profiledLevel = value;
                OnPropertyChanged("ProfiledLevel");
                OnPropertyChanged("ProfiledVelocity1Label");
                OnPropertyChanged("ProfiledVelocity2Label");
                OnPropertyChanged("ProfiledVelocity3Label");

                // The level feeds only the labels and not the average; the recompute just keeps
                // AverageVelocity in step with each edit.
                CalculateAverageVelocity();
            }
        }
        
        public bool ProfiledVelocity1Applies
        {
            get
            {
                return _selectedProfileMethod != ProfileMethodType.None;
            }
        }
        
        public string ProfiledVelocity1Label
        {
            get
            {
                // The decimal places follow the level user unit, e.g. "F2" when that unit reports
                // two digits.
                string numberFormat = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(LevelUserUnit));
                // The label gives the depth of reading 1: 0.4 of the profiled level for _4 and 0.2
                // for _2_4_8. A profiled level of 10 ft gives 4 ft or 2 ft before conversion to
                // the user unit. _9xVMax uses a fixed caption, and every other method has no
                // label.
                switch (_selectedProfileMethod)
                {
                    case ProfileMethodType._9xVMax:
                        return "Max Velocity";
                    case ProfileMethodType._4:
                        var level_40 = DataConverter.Convert(_profiledLevel * 0.4f, LevelBaseUnit, LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", level_40.ToString(numberFormat), LevelUserUnitText);
                    case ProfileMethodType._2_4_8:
                        var level_20 = DataConverter.Convert(_profiledLevel * 0.2f, LevelBaseUnit, LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", level_20.ToString(numberFormat), LevelUserUnitText);
                    default:
                        return string.Empty;
                }
            }
        }
        
        public float ProfiledVelocity1Value
        {
            get
            {
                return _profiledVelocity1Value;
            }
            set
            {
                if (Math.Abs(_profiledVelocity1Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _profiledVelocity1Value = value;
                OnPropertyChanged("ProfiledVelocity1Value");

                CalculateAverageVelocity();
            }
        }
        
        /// <summary>
        /// Readings 2 and 3 are used only by the three-point _2_4_8 method.
        /// </summary>
        public bool ProfiledVelocity2Applies
        {
            get
            {
                return _selectedProfileMethod == ProfileMethodType._2_4_8;
            }
        }

        public string ProfiledVelocity2Label
        {
            get
            {
                string numberFormat = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(LevelUserUnit));
                switch (_selectedProfileMethod)
                {
                    case ProfileMethodType._2_4_8:
                        // Reading 2 sits at 0.4 of the profiled level, e.g. 4 ft for a profiled
                        // level of 10 ft, converted to the user unit.
                        var level_40 = DataConverter.Convert(_profiledLevel * 0.4f, LevelBaseUnit, LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", level_40.ToString(numberFormat), LevelUserUnitText);
                    default:
                        return string.Empty;
                }
            }
        }
        
        public float ProfiledVelocity2Value
        {
            get
            {
                return _profiledVelocity2Value;
            }
            set
            {
                if (Math.Abs(_profiledVelocity2Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _profiledVelocity2Value = value;
                OnPropertyChanged("ProfiledVelocity2Value");

                CalculateAverageVelocity();
            }
        }

        public bool ProfiledVelocity3Applies
        {
            get
            {
                return _selectedProfileMethod == ProfileMethodType._2_4_8;
            }
        }
        
        public string ProfiledVelocity3Label
        {
            get
            {
                string numberFormat = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(LevelUserUnit));
                switch (_selectedProfileMethod)
                {
                    case ProfileMethodType._2_4_8:
                        // Reading 3 sits at 0.8 of the profiled level, e.g. 8 ft for 10 ft,
                        // converted to the user unit.
                        var level_80 = DataConverter.Convert(_profiledLevel * 0.8f, LevelBaseUnit, LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", level_80.ToString(numberFormat), LevelUserUnitText);
                    default:
                        return string.Empty;
                }
            }
        }
        
        public float ProfiledVelocity3Value
        {
            get
            {
                return _profiledVelocity3Value;
            }
            set
            {
                if (Math.Abs(_profiledVelocity3Value - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                _profiledVelocity3Value = value;
                OnPropertyChanged("ProfiledVelocity3Value");

                CalculateAverageVelocity();
            }
        }
        
        /// <summary>
        /// False only for None. CalculateAverageVelocity then skips its work, so whatever
        /// AverageVelocity already holds stands.
        /// </summary>
        public bool AverageVelocityCalculated
        {
            get
            {
                return _selectedProfileMethod != ProfileMethodType.None;
            }
        }
        
        public float AverageVelocity
        {
            get
            {
                // The average is kept in the wizard data rather than in a field of this page.
                return SetupWizardData.UserAverageVelocity;
            }
            set
            {
                // Because of this check, a recompute that gives the same value leaves ErrorMessage
                // untouched.
                if (Math.Abs(SetupWizardData.UserAverageVelocity - value) < ProgrammingData.FloatModifiedCheck)
                {
                    return;
                }

                SetupWizardData.UserAverageVelocity = value;

                OnPropertyChanged("AverageVelocity");
                // Any new average clears an earlier validation message until IsValid runs again.
                ErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Used to display any error messages that are associated with average velocity.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                if (_errorMessage == value)
                {
                    return;
                }

                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Runs after every input change. For None it returns at once and leaves AverageVelocity
        /// unchanged. Otherwise _9xVMax takes 0.9 of reading 1 (2.0 gives 1.8), _4 takes reading 1
        /// as is, and _2_4_8 averages all three readings (1.0, 2.0 and 3.0 give 2.0). A method not
        /// named in the switch yields 0. The result goes through the AverageVelocity setter, so its
        /// change check and message clearing apply.
        /// </summary>
        private void CalculateAverageVelocity()
        {
            if (!AverageVelocityCalculated)
            {
                return;
            }
            float avg = 0.0f;
            switch (_selectedProfileMethod)
            {
                case ProfileMethodType._9xVMax:
                    avg = ProfiledVelocity1Value * 0.9f;
                    break;
                case ProfileMethodType._4:
                    avg = ProfiledVelocity1Value;
                    break;
                case ProfileMethodType._2_4_8:
                    avg = (ProfiledVelocity1Value + ProfiledVelocity2Value + ProfiledVelocity3Value) / 3.0f;
                    break;
            }
            AverageVelocity = avg;
        }
        
        /// <inheritdoc/>
        public override bool IsValid()
        {
            // An average under 0.01, including the 0 produced by a method not in the switch, fails
            // with the page's resource message. On success, ErrorMessage is left as it is, because
            // the AverageVelocity setter already clears it on each change.
            if (AverageVelocity < 0.01f)
            {
                ErrorMessage = Resources.FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_AverageVelocityViewModel_ErrorMsg;
                return false;
            }
            return true;
        }
    }
}
