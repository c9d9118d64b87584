namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Comparables;
    using DataModel;
    using Infrastructure.ExtensionMethods;
    using Infrastructure.Properties;
    using Infrastructure.Units;
    using Microsoft.Practices.Prism.Logging;
    using Exceptions;
    using DataModel.Converters;
    using Programming;
    using Modbus.Garlavia.NBL;

    /// <summary>
    /// Velocity Setup Wizard Page view-model.
    /// </summary>
    public class AverageVelocityViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Backing store for the profiled level.
        /// </summary>
        private float _profiledLevel;

        /// <summary>
        /// Backing store for profiled velocity #1.
        /// </summary>
        private float _profiledVelocity1Value;

        /// <summary>
        /// Backing store for profiled velocity #2.
        /// </summary>
        private float _profiledVelocity2Value;

        /// <summary>
        /// Backing store for profiled velocity #3.
        /// </summary>
        private float _profiledVelocity3Value;

        /// <summary>
        /// Backing field for the ErrorMessage property.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="AverageVelocityViewModel"/> class.
        /// </summary>
        /// <param name="owner">Wizard's parent view-model.</param>
        /// <param name="setupWizardData">The setup wizard data object for the wizard sequence.</param>
        public AverageVelocityViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            this.SetupWizardData = setupWizardData;

            // Extract necessary port info for view-model.
            byte portNumber = this.SetupWizardData.PortNumber;
            switch (portNumber)
            {
                case 1: this.PortInfo = this.SetupWizardData.WizardProgrammingData.Port1Sensor; break;
                case 2: this.PortInfo = this.SetupWizardData.WizardProgrammingData.Port2Sensor; break;
                case 3: this.PortInfo = this.SetupWizardData.WizardProgrammingData.Port3Sensor; break;
                case 4: this.PortInfo = this.SetupWizardData.WizardProgrammingData.Port4Sensor; break;
                default: throw new System.IO.InvalidDataException("Invalid Port Number");
            }

            // Build drop-down lists
            this.LevelUnitList = new List<MeasurementUnitComparable>();
            foreach (var unit in TNBLDataParamTypes.GetUnitList(TNBLDataParamTypes.eDataParamID.Level))
            {
                this.LevelUnitList.Add(new MeasurementUnitComparable(unit));
            }

            // Build drop-down lists
            this.VelocityUnitList = new List<MeasurementUnitComparable>();
            foreach (var unit in TNBLDataParamTypes.GetUnitList(TNBLDataParamTypes.eDataParamID.Velocity))
            {
                this.VelocityUnitList.Add(new MeasurementUnitComparable(unit));
            }

            // Build drop-down list
            this.ProfileMethodList = new List<ProfileMethodComparable>();
            foreach (ProfileMethodType x in System.Enum.GetValues(typeof(ProfileMethodType)))
            {
                this.ProfileMethodList.Add(new ProfileMethodComparable(x));
            }
        }

        /// <summary>
        /// Private accessor for the wizard data.
        /// </summary>
        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// Port-specific setup info.
        /// </summary>
        public SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// Level unit comparmentables.
        /// </summary>
        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }

        /// <summary>
        /// Selected level unit.
        /// </summary>
        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }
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
        /// Level base unit.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                return MeasurementUnitType.FootSurcharged;
            }
        }

        /// <summary>
        /// Level user unit.
        /// </summary>
        public MeasurementUnitType LevelUserUnit
        {
            get
            {
                return Converters.MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit);
            }
        }

        /// <summary>
        /// Level user unit Text.
        /// </summary>
        public string LevelUserUnitText
        {
            get
            {
                return LevelUserUnit.GetShortName();
            }
        }

        /// <summary>
        /// Velocity unit comparmentables.
        /// </summary>
        public List<MeasurementUnitComparable> VelocityUnitList { get; private set; }

        /// <summary>
        /// Selected velocity unit.
        /// </summary>
        public MeasurementUnitComparable SelectedVelocityUnit
        {
            get
            {
                return VelocityUnitList.Where(x => x.MeasurementUnit == PortInfo.VelocityUnit).FirstOrDefault();
            }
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

        /// <summary>
        /// Velocity base unit.
        /// </summary>
        public MeasurementUnitType VelocityBaseUnit
        {
            get
            {
                return MeasurementUnitType.FootPerSecond;
            }
        }

        /// <summary>
        /// Velocity user unit.
        /// </summary>
        public MeasurementUnitType VelocityUserUnit
        {
            get
            {
                return Converters.MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit);
            }
        }

        /// <summary>
        /// Velocity user unit Text.
        /// </summary>
        public string VelocityUserUnitText
        {
            get
            {
                return VelocityUserUnit.GetShortName();
            }
        }

        /// <summary>
        /// Scan frequency comparmentables.
        /// </summary>
        public List<ProfileMethodComparable> ProfileMethodList { get; private set; }

        /// <summary>
        /// Selected mode.
        /// </summary>
        public ProfileMethodComparable SelectedProfileMethod
        {
            get
            {
                return ProfileMethodList.Where(x => x.ProfileMethod == SetupWizardData.UserVelocityProfileMethod).FirstOrDefault();
            }
            set
            {
                SetupWizardData.UserVelocityProfileMethod = value.ProfileMethod;
                OnPropertyChanged("SelectedProfileMethod");
                OnPropertyChanged("ProfiledVelocity1Label");
                OnPropertyChanged("ProfiledVelocity2Label");
                OnPropertyChanged("ProfiledVelocity3Label");
                OnPropertyChanged("ProfiledLevelApplies");
                OnPropertyChanged("ProfiledVelocity1Applies");
                OnPropertyChanged("ProfiledVelocity2Applies");
                OnPropertyChanged("ProfiledVelocity3Applies");
                OnPropertyChanged("AverageVelocityApplies");
                OnPropertyChanged("AverageVelocityCalculated");
                CalculateAverageVelocity();
            }
        }

        /// <summary>
        /// Determines if the profiled level is applicable.
        /// </summary>
        public bool ProfiledLevelApplies
        {
            get
            {
                return this.SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.KnownVelocity &&
                    this.SetupWizardData.UserVelocityProfileMethod != ProfileMethodType._9xVMax &&
                    this.SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None;
            }
        }

        /// <summary>
        /// Measured level (in base unit).
        /// </summary>
        public float ProfiledLevel
        {
            get 
            { 
                return _profiledLevel; 
            }
            set
            {
                if (System.Math.Abs(_profiledLevel - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _profiledLevel = value;
                    OnPropertyChanged("ProfiledLevel");
                    OnPropertyChanged("ProfiledVelocity1Label");
                    OnPropertyChanged("ProfiledVelocity2Label");
                    OnPropertyChanged("ProfiledVelocity3Label");

                    this.CalculateAverageVelocity();
                }
            }
        }

        /// <summary>
        /// Determines if the velocity #1 is applicable.
        /// </summary>
        public bool ProfiledVelocity1Applies
        {
            get
            {
                return this.SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.KnownVelocity &&
                    this.SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None;
            }
        }

        public string ProfiledVelocity1Label
        {
            get
            {
                double level;

                // prepare axis-label with correct number, format and unit
                string format = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(this.LevelUserUnit));
                switch (this.SetupWizardData.UserVelocityProfileMethod) 
                {
                    case ProfileMethodType._9xVMax:
                        return "Max Velocity";
                    case ProfileMethodType._4:
                        level = DataConverter.Convert(this._profiledLevel * 0.4f,
                            this.LevelBaseUnit, this.LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", level.ToString(format), this.LevelUserUnitText);
                    case ProfileMethodType._2_4_8:
                        level = DataConverter.Convert(this._profiledLevel * 0.2f,
                            this.LevelBaseUnit, this.LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", level.ToString(format), this.LevelUserUnitText);
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Measured velocity #1 (in base unit).
        /// </summary>
        public float ProfiledVelocity1Value                
        {
            get 
            {
                return _profiledVelocity1Value; 
            }
            set
            {
                if (System.Math.Abs(_profiledVelocity1Value - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _profiledVelocity1Value = value;
                    OnPropertyChanged("ProfiledVelocity1Value");

                    this.CalculateAverageVelocity();
                }
            }
        }

        /// <summary>
        /// Determines if the velocity #2 is applicable.
        /// </summary>
        public bool ProfiledVelocity2Applies
        {
            get
            {
                return this.SetupWizardData.UserVelocityProfileMethod == ProfileMethodType._2_4_8;
            }
        }

        public string ProfiledVelocity2Label
        {
            get
            {
                // prepare axis-label with correct number, format and unit
                string format = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(this.LevelUserUnit));
                if (this.SetupWizardData.UserVelocityProfileMethod == ProfileMethodType._2_4_8) 
                {
                    // calculate required distance to maintain correct value
                    var level = DataConverter.Convert(this._profiledLevel * 0.4f,
                        this.LevelBaseUnit, this.LevelUserUnit);
                    return string.Format("Vel @ {0} {1}", level.ToString(format), this.LevelUserUnitText);
                }
                
                return string.Empty;
            }
        }

        /// <summary>
        /// Measured velocity #2 (in base unit).
        /// </summary>
        public float ProfiledVelocity2Value                
        {
            get 
            {
                return _profiledVelocity2Value; 
            }
            set
            {
                if (System.Math.Abs(_profiledVelocity2Value - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _profiledVelocity2Value = value;
                    OnPropertyChanged("ProfiledVelocity2Value");

                    this.CalculateAverageVelocity();
                }
            }
        }

        /// <summary>
        /// Determines if the velocity #3 is applicable.
        /// </summary>
        public bool ProfiledVelocity3Applies
        {
            get
            {
                return this.SetupWizardData.UserVelocityProfileMethod == ProfileMethodType._2_4_8;
            }
        }

        public string ProfiledVelocity3Label
        {
            get
            {
                // prepare axis-label with correct number, format and unit
                string format = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(this.LevelUserUnit));
                if (this.SetupWizardData.UserVelocityProfileMethod == ProfileMethodType._2_4_8) 
                {
                    // calculate required distance to maintain correct value
                    var level = DataConverter.Convert(this._profiledLevel * 0.8f,
                        this.LevelBaseUnit, this.LevelUserUnit);
                    return string.Format("Vel @ {0} {1}", level.ToString(format), this.LevelUserUnitText);
                }
                
                return string.Empty;
            }
        }

        /// <summary>
        /// Measured velocity #3 (in base unit).
        /// </summary>
        public float ProfiledVelocity3Value                
        {
            get 
            {
                return _profiledVelocity3Value; 
            }
            set
            {
                if (System.Math.Abs(_profiledVelocity3Value - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    _profiledVelocity3Value = value;
                    OnPropertyChanged("ProfiledVelocity3Value");

                    this.CalculateAverageVelocity();
                }
            }
        }

        /// <summary>
        /// Determines if the average velocity is input-able.
        /// </summary>
        public bool AverageVelocityApplies
        {
            get
            {
                return this.SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None;
            }
        }

        /// <summary>
        /// Determines if the average velocity is calculated from the profiled velocities.
        /// </summary>
        public bool AverageVelocityCalculated
        {
            get
            {
                return this.SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.KnownVelocity;
            }
        }

        /// <summary>
        /// Average velocity (in base unit).
        /// </summary>
        public float AverageVelocity
        {
            get
            {
                return SetupWizardData.UserAverageVelocity;
            }
            set
            {
                if (System.Math.Abs(SetupWizardData.UserAverageVelocity - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    SetupWizardData.UserAverageVelocity = value;
                    OnPropertyChanged("AverageVelocity");
                }
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }

        /// <summary>
        /// Very simple calculation.
        /// </summary>
        private void CalculateAverageVelocity()
        {
            if (!this.AverageVelocityCalculated) return;

            float averageVelocity = 0;
            switch (this.SetupWizardData.UserVelocityProfileMethod)
            {
                case ProfileMethodType._9xVMax:
                    averageVelocity = this.ProfiledVelocity1Value * 0.9f;
                    break;
                case ProfileMethodType._4:
                    averageVelocity = this.ProfiledVelocity1Value;
                    break;
                case ProfileMethodType._2_4_8:
                    averageVelocity = (this.ProfiledVelocity1Value + this.ProfiledVelocity2Value + this.ProfiledVelocity3Value) / 3f;
                    break;
                default:
                    break;
            }

            this.AverageVelocity = averageVelocity;
        }

        public override bool IsValid()
        {
            try
            {
                if (this.AverageVelocity < 0.01f && this.SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None)
                {
                    string errorMsg = Resources
                        .FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityViewModel_Error_AvgVelGt0;

                    // default dev-error msg to use English if fails load localized resources.
                    string devErrorMsg = 
                        "'Average Velocity' must be greater than zero.";

                    throw new FL900Exception(errorMsg,
                        string.Format("{0} AverageVelocity: {1}", devErrorMsg, this.AverageVelocity));
                }
            }
            catch (System.Exception ex)
            {
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
                this.ErrorMessage = ex.Message;
                return false;
            }

            this.ErrorMessage = string.Empty;
            return true;
        }
    }
}
