/*
 * Backs a setup wizard page where the user picks level and velocity units for one sensor port,
 * chooses a velocity profile method, enters point velocity readings and gets an average velocity.
 * The constructor picks the port from the wizard data's port number. Unit choices are written
 * straight to that port's SensorPortManager, while the profile method and the average are kept in
 * the shared IWizardData. Each setter raises change notices for the labels and Applies flags that
 * depend on it. Changed inputs rerun CalculateAverageVelocity, which writes its result through
 * AverageVelocity. IsValid rejects a near-zero average unless the method is None and reports the
 * problem through ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Microsoft.Practices.Prism.Logging;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    public class AverageVelocityViewModel: WizardPageViewModelBase
    {
        #region Fields
        /// <summary>
        /// Profiled level in meters: the velocity labels multiply it by a fraction and convert it
        /// from LevelBaseUnit, so it is never held in the user's level unit.
        /// </summary>
        private float _profiledLevel;
        /// <summary>
        /// The three point velocities live only on this page; only their computed average is
        /// written to the wizard data.
        /// </summary>
        private float _profiledVelocity1Value;
        private float _profiledVelocity2Value;
        private float _profiledVelocity3Value;
        private string _errorMessage;
        #endregion

        #region Constructor
        /// <summary>
        /// Precondition: PortNumber is 1 to 4. Any other value throws InvalidDataException before
        /// any list is built.
        /// </summary>
        public AverageVelocityViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;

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

            // The selectable units come from the device's unit table for each channel type, so
            // each list holds only units that channel supports.
            LevelUnitList = new List<MeasurementUnitComparable>();
            var units = FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.Level);
            foreach (var unitType in units)
            {
                LevelUnitList.Add(new MeasurementUnitComparable(unitType));
            }

            VelocityUnitList = new List<MeasurementUnitComparable>();
            units = FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity);
            foreach (var unitType in units)
            {
                VelocityUnitList.Add(new MeasurementUnitComparable(unitType));
            }

            // One entry per ProfileMethodType value, in enum order, including None and
            // KnownVelocity.
            ProfileMethodList = new List<ProfileMethodComparable>();
            foreach (ProfileMethodType profileMethod in Enum.GetValues(typeof(ProfileMethodType)))
            {
                ProfileMethodList.Add(new ProfileMethodComparable(profileMethod));
            }
        }
        #endregion

        #region Public Properties

        private IWizardData SetupWizardData { get; set; }
        public SensorPortManager PortInfo { get; set; }
        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }
        /// <summary>
        /// Reads and writes the port's LevelUnit directly, so the choice is shared with anything
        /// else that holds the same SensorPortManager. The getter returns null when the port's unit
        /// is not in LevelUnitList, and the setter needs a non-null value.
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
                // The unit text and all three labels are notified because each label shows a
                // converted level in this unit. ProfiledLevel is notified so bound views re-read
                // it, but its stored meters value does not change.
                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                OnPropertyChanged("ProfiledLevel");
                OnPropertyChanged("ProfiledVelocity1Label");
                OnPropertyChanged("ProfiledVelocity2Label");
                OnPropertyChanged("ProfiledVelocity3Label");
            }
        }

        public MeasurementUnitType LevelBaseUnit
        {
            get { return MeasurementUnitType.Meter; }
        }

        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        public List<MeasurementUnitComparable> VelocityUnitList { get; private set; }
        /// <summary>
        /// Same pattern as SelectedLevelUnit, but against the port's VelocityUnit. The velocity
        /// values and the average are notified so views re-read them, and the stored numbers are
        /// not converted here.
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

        public MeasurementUnitType VelocityBaseUnit
        {
            get { return MeasurementUnitType.MeterPerSecond; }
        }

        public MeasurementUnitType VelocityUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); }
        }

        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        public List<ProfileMethodComparable> ProfileMethodList { get; private set; }
        public ProfileMethodComparable SelectedProfileMethod
        {
            get { return ProfileMethodList.Where(x => x.ProfileMethod == SetupWizardData.UserVelocityProfileMethod).FirstOrDefault(); }
            set
            {
                // Every Applies flag and label depends on the method, so all of them are notified
                // before the average is recalculated. Switching to KnownVelocity keeps the current
                // average, because CalculateAverageVelocity returns early in that mode.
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


        public bool ProfiledLevelApplies
        {
            get
            {
                // KnownVelocity, 9xVMax and None do not use a level, so the level input is hidden for
                // these methods.
                return SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.KnownVelocity 
                    && SetupWizardData.UserVelocityProfileMethod != ProfileMethodType._9xVMax
                    && SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None;
            }
        }

        public float ProfiledLevel
        {
            get { return _profiledLevel; }
            set
            {
                // A change smaller than ProgrammingData.FloatModifiedCheck is ignored, with no
                // notice and no recalculation. The same guard is used by every float setter on
                // this page.
                if (Math.Abs(_profiledLevel - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                _profiledLevel = value;
                OnPropertyChanged("ProfiledLevel");
                OnPropertyChanged("ProfiledVelocity1Label");
                OnPropertyChanged("ProfiledVelocity2Label");
                OnPropertyChanged("ProfiledVelocity3Label");
                CalculateAverageVelocity();
            }
        }

        public bool ProfiledVelocity1Applies
        {
            get
            {
                // Only KnownVelocity and None take no point velocity; 9xVMax uses this field for its
                // maximum reading.
                return SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.KnownVelocity
                    && SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None;
            }
        }

        public string ProfiledVelocity1Label
        {
            get
            {
                // Decimal places follow the level unit. Example with _2_4_8 and ProfiledLevel 1.5
                // m: this label shows the reading point 0.2 × 1.5 = 0.3 m, converted to the level
                // unit, while labels 2 and 3 use 0.6 m and 1.2 m.
                var format = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(LevelUserUnit));

                switch (SetupWizardData.UserVelocityProfileMethod)
                {
                    case ProfileMethodType._9xVMax:
                        return Resources.SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityViewMode_MaxVelocity;

                    // _4 takes its single reading at 0.4 of the level, e.g. 0.8 m for a 2 m level.
                    case ProfileMethodType._4:
                        var value1 = DataConverter.Convert((double)(_profiledLevel * 0.4f), LevelBaseUnit, LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", value1.ToString(format), LevelUserUnitText);

                    case ProfileMethodType._2_4_8:
                        var value5 = DataConverter.Convert((double)(_profiledLevel * 0.2f), LevelBaseUnit, LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", value5.ToString(format), LevelUserUnitText);

                    // KnownVelocity and None get an empty label, and their field is hidden by
                    // ProfiledVelocity1Applies.
                    default:
                        return string.Empty;
                }
            }
        }

        public float ProfiledVelocity1Value
        {
            get { return _profiledVelocity1Value; }
            set
            {
                if (Math.Abs(_profiledVelocity1Value - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                _profiledVelocity1Value = value;
                OnPropertyChanged("ProfiledVelocity1Value");
                CalculateAverageVelocity();
            }
        }
        /// <summary>
        /// The second and third readings exist only for _2_4_8.
        /// </summary>
        public bool ProfiledVelocity2Applies
        {
            get { return SetupWizardData.UserVelocityProfileMethod == ProfileMethodType._2_4_8; }
        }
        public string ProfiledVelocity2Label
        {
            get
            {
                var format = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(LevelUserUnit));

                switch (SetupWizardData.UserVelocityProfileMethod)
                {
                    case ProfileMethodType._2_4_8:
                        var value1 = DataConverter.Convert((double)(_profiledLevel * 0.4f), LevelBaseUnit, LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", value1.ToString(format), LevelUserUnitText);

                    default:
                        return string.Empty;
                }
            }
        }

        public float ProfiledVelocity2Value
        {
            get { return _profiledVelocity2Value; }
            set
            {
                if (Math.Abs(_profiledVelocity2Value - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                _profiledVelocity2Value = value;
                OnPropertyChanged("ProfiledVelocity2Value");
                CalculateAverageVelocity();
            }
        }

        public bool ProfiledVelocity3Applies
        {
            get { return SetupWizardData.UserVelocityProfileMethod == ProfileMethodType._2_4_8; }
        }
        public string ProfiledVelocity3Label
        {
            get
            {
                var format = string.Format("F{0}", MeasurementUnitManager.GetNumberDecimalDigits(LevelUserUnit));

                switch (SetupWizardData.UserVelocityProfileMethod)
                {
                    case ProfileMethodType._2_4_8:
                        var value1 = DataConverter.Convert((double)(_profiledLevel * 0.8f), LevelBaseUnit, LevelUserUnit);
                        return string.Format("Vel @ {0} {1}", value1.ToString(format), LevelUserUnitText);

                    default:
                        return string.Empty;
                }
            }
        }

        public float ProfiledVelocity3Value
        {
            get { return _profiledVelocity3Value; }
            set
            {
                if (Math.Abs(_profiledVelocity3Value - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                _profiledVelocity3Value = value;
                OnPropertyChanged("ProfiledVelocity3Value");
                CalculateAverageVelocity();
            }
        }


        /// <summary>
        /// The average field is shown for every method except None.
        /// </summary>
        public bool AverageVelocityApplies
        {
            get
            {
                return SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None;
            }
        }

        /// <summary>
        /// False only for KnownVelocity, where the average is entered by hand instead of being computed.
        /// </summary>
        public bool AverageVelocityCalculated
        {
            get { return SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.KnownVelocity; }
        }

        /// <summary>
        /// Backed by the shared wizard data, so the value outlives this page. In KnownVelocity mode
        /// the user types it; otherwise CalculateAverageVelocity writes it.
        /// </summary>
        public float AverageVelocity
        {
            get { return SetupWizardData.UserAverageVelocity; }
            set
            {
                if (Math.Abs(SetupWizardData.UserAverageVelocity - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                SetupWizardData.UserAverageVelocity = value;
                OnPropertyChanged("AverageVelocity");
            }
        }

        /// <summary>
        /// Set by IsValid, and an equal string raises no notice.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage == value)
                    return;

                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        #endregion

        #region CalulateAverageVelocity
        /// <summary>
        /// The result goes through the AverageVelocity setter, so the wizard data is updated and a
        /// notice is raised. Examples: _9xVMax with 2.0 gives 1.8; _4 with 1.3 gives 1.3; _2_4_8
        /// with 1.2, 1.5 and 0.9 gives 1.2. None matches no case and sets 0.
        /// </summary>
        private void CalculateAverageVelocity()
        {
            // In KnownVelocity mode the average is typed in directly, so recalculating here would
            // overwrite the user's entry.
            if (!AverageVelocityCalculated)
                return;

            float avgVel = 0.0f;

            switch (SetupWizardData.UserVelocityProfileMethod)
            {
                case ProfileMethodType._9xVMax:
                    avgVel = ProfiledVelocity1Value * 0.9f;
                    break;
                case ProfileMethodType._4:
                    avgVel = ProfiledVelocity1Value;
                    break;
                case ProfileMethodType._2_4_8:
                    avgVel = (ProfiledVelocity1Value + ProfiledVelocity2Value + ProfiledVelocity3Value) / 3.0F;
                    break;
            }

            AverageVelocity = avgVel;
        }
        #endregion

        #region IsValid Methods

        /// <summary>
        /// Rule: the average must be at least 0.01 in the current velocity unit unless the method
        /// is None. For example, 0.005 with _4 fails, while 0 with None passes. A failure is thrown
        /// as FS950Exception and caught here, so it is logged at high priority and its message
        /// lands in ErrorMessage. Any other exception from the check takes the same path.
        /// </summary>
        public override bool IsValid()
        {
            try
            {
                if (AverageVelocity < 0.01f && SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None)
                {
                    var text = Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_AverageVelocityViewModel_Error_AvgVelGt0;
                    var description = Resources.SetupWizardDialogs_AverageVelocityViewMode_AverageVelocitymustbegreaterthanzero;
                    throw new FS950Exception(text, string.Format("{0} AverageVelocity: {1}", description, AverageVelocity));
                }

            }
            catch (Exception exception)
            {
                AppLogger.Log(exception.ToString(), Category.Exception, Priority.High);
                ErrorMessage = exception.Message;
                return false;
            }

            // On success, any earlier error text is cleared.
            ErrorMessage = string.Empty;
            return true;
        }

        #endregion
    }
}
