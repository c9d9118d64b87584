/*
 * Shows the result of the FloDar setup wizard's calibration step and commits the wizard's
 * settings. The constructor picks the sensor port record for the wizard's port number and builds
 * the level and velocity unit lists. OnActivate derives the level, velocity and surcharge
 * calibrations from the shared wizard data, including the level that MeasurementLevelViewModel
 * stores, and writes them into that port's FloDar settings. The read-only properties expose those
 * settings and the wizard values for display, and changing a unit selection writes it to the port
 * and re-raises the properties that depend on it. OnFinish copies the programming data and closes
 * the owner window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Properties;
using Microsoft.Practices.Prism.Logging;
using M600 = Modbus.Garlavia.NBL.TNBLDataParamTypes;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    public class CalibrationStatusViewModel : WizardPageViewModelBase
    {
        #region Constructors

        public CalibrationStatusViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
        {
            SetupWizardData = setupWizardData;

            // The page binds to one of four port sensor records, and any port number outside 1 to
            // 4 throws InvalidDataException, so the page can't be built for an unknown port.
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
                    throw new System.IO.InvalidDataException("Invalid Port Number");
            }

            // Load the level unit list
            LevelUnitList = new List<MeasurementUnitComparable>();
            // Each unit the level parameter supports is wrapped so the selection property can
            // match it against the port's stored unit code.
            foreach (var unit in M600.GetUnitList(M600.eDataParamID.Level))
            {
                LevelUnitList.Add(new MeasurementUnitComparable(unit));
            }

            // Load the velocity unit list
            VelocityUnitList = new List<MeasurementUnitComparable>();
            foreach (var unit in M600.GetUnitList(M600.eDataParamID.Velocity))
            {
                VelocityUnitList.Add(new MeasurementUnitComparable(unit));
            }
        }

        #endregion

        #region Public Properties

        private IWizardData SetupWizardData { get; set; }
        public Programming.SensorPortManager PortInfo { get; set; }

        #region Level
        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }
        public MeasurementUnitComparable SelectedLevelUnit 
        { 
            get
            {
                // Returns null when the port's stored level unit is not in the list, which leaves
                // the selector empty.
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }
            set
            {
                // The unit is written straight into the shared port record, and then every
                // property whose shown value or unit text depends on the level unit is re-raised.
                PortInfo.LevelUnit = value.MeasurementUnit;
                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                OnPropertyChanged("SensorHeight");
                OnPropertyChanged("Level");
                OnPropertyChanged("LevelCalibration");
                OnPropertyChanged("SurchargeLevel");
                OnPropertyChanged("SurchargeLevelCalibration");
            }
        }
        /// <summary>
        /// The base unit is fixed at feet, while the user unit follows the unit code stored on the
        /// port.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.Feet; } }
        public MeasurementUnitType LevelUserUnit { get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); } }
        public string LevelUserUnitText { get { return LevelUserUnit.GetShortName(); } }
        #endregion

        #region Velocity
        public List<MeasurementUnitComparable> VelocityUnitList { get; private set; }
        public MeasurementUnitComparable SelectedVelocityUnit
        {
            get
            {
                return VelocityUnitList.Where(x => x.MeasurementUnit == PortInfo.VelocityUnit).FirstOrDefault();
            }
            set
            {
                // The velocity selection works the same way as the level selection, re-raising
                // only the velocity unit, its text and Velocity.
                PortInfo.VelocityUnit = value.MeasurementUnit;
                OnPropertyChanged("VelocityUserUnit");
                OnPropertyChanged("VelocityUserUnitText");
                OnPropertyChanged("Velocity");
            }
        }
        public MeasurementUnitType VelocityBaseUnit { get { return MeasurementUnitType.FeetPerSecond; } }
        public MeasurementUnitType VelocityUserUnit { get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); } }
        public string VelocityUserUnitText { get { return VelocityUserUnit.GetShortName(); } }
        #endregion

        public float SensorHeight
        {
            // Reads straight from the port's FloDar settings, so it shows whatever OnActivate last
            // wrote there.
            get { return PortInfo.FloDarSettings.SensorHeight; }
        }

        public float Level
        {
            get { return SetupWizardData.UserMeasuredLevel; }
        }

        public float LevelCalibration
        {
            get { return PortInfo.FloDarSettings.LevelCal; }
        }

        public float Velocity
        {
            get { return SetupWizardData.UserAverageVelocity; }
        }

        public float VelocityMultiplier
        {
            get { return PortInfo.FloDarSettings.VelocityMultiplier; }
        }

        public float SurchargeLevel
        {
            get { return SetupWizardData.SensorSurchargeLevel; }
        }

        public float SurchargeLevelCalibration
        {
            get { return PortInfo.FloDarSettings.SurchargeLevelCal; }
        }

        private string _errorMessage;
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }
        #endregion

        #region WizardPageViewModelBase Overrides
        /// <summary>
        /// Runs each time the page is shown and overwrites the calibration fields in the shared
        /// port record, so they are recomputed from the current wizard data. With direct
        /// measurement, a measured level of 2.5 and a sensor level of 2.3 give a LevelCal of 0.2.
        /// </summary>
        public override void OnActivate()
        {
            // Calculate Surface Calibration
            if (SetupWizardData.MeasurementMethod == SensorHeightMeasurementMethodType.DirectMeasurement)
            {
                // Calculated from Level = SensorLevel + LevelCal
                PortInfo.FloDarSettings.LevelCal = SetupWizardData.UserMeasuredLevel - SetupWizardData.SensorLevel;
            }
            else  // Manually Enter
            {
                // Calculated from Level = SensorHeight - Distance + LevelCal
                // so Level = SensorDistance - (SensorHeight - Distance) + LevelCal
                // and LevelCal = Level - SensorDistance + (SensorHeight - Distance)
                // this is easier
                PortInfo.FloDarSettings.SensorHeight = SetupWizardData.UserMeasuredLevel + SetupWizardData.SensorDistance;
                // With an entered sensor height, the offset goes into SensorHeight instead. A
                // measured level of 2.5 and a sensor distance of 4.0 give a SensorHeight of 6.5,
                // so LevelCal is reset to zero.
                PortInfo.FloDarSettings.LevelCal = 0;
            }

            // Calculate Velocity Calibration
            if (SetupWizardData.UserVelocityProfileMethod != ProfileMethodType.None)
            {
                // The multiplier scales the sensor velocity to the user's average velocity, so a
                // user value of 3.0 over a sensor value of 2.5 gives 1.2.
                PortInfo.FloDarSettings.VelocityMultiplier = SetupWizardData.UserAverageVelocity / SetupWizardData.SensorVelocity;
            }
            else
            {
                // With no profile method, the multiplier of 1.0 leaves the sensor velocity
                // unscaled.
                PortInfo.FloDarSettings.VelocityMultiplier = 1.0f;
            }

            // Calculate Surcharge Level Calibration
            PortInfo.FloDarSettings.SurchargeLevelCal = -SetupWizardData.SensorSurchargeLevel;

            // SurchargeLevelCal above is the negated sensor surcharge level, so 0.3 becomes -0.3.
            // A null property name is the INotifyPropertyChanged convention for "all properties
            // changed", so every bound value refreshes after the recalculation.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Always passes, because the page only shows computed values.
        /// </summary>
        public override bool IsValid()
        {
            // Nothing to validate
            return true;
        }

        public override void OnFinish()
        {
            try
            {
                // Commits the wizard's working data through CopyProgrammingData. The window closes
                // only if that call doesn't throw.
                SetupWizardData.CopyProgrammingData(SetupWizardData.WizardProgrammingData, SetupWizardData.SourceProgrammingData);

                Owner.DoCloseWindow();
            }
            catch (Exception ex)
            {
                // On a failure the dialog stays open. The full exception is logged, an
                // AppException shows its own message, and any other exception shows a generic
                // resource message.
                AppLogger.Log(string.Format("CalibrationStatusViewModel.IsValid exception: {0}", ex), Category.Exception, Priority.High);
                if (ex is AppException)
                    ErrorMessage = ex.Message;
                else
                    ErrorMessage = Resources.FL900_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_CalibrationStatusViewModel_ErrorMsg;
            }
        }
        #endregion
    }
}
