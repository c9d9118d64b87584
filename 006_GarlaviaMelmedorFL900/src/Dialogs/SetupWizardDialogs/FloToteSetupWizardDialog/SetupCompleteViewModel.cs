/*
 * Final wizard page for one sensor port. On activation it derives the level calibration and site
 * coefficient from values gathered on earlier pages and shows them in the selected units. On
 * finish it passes WizardProgrammingData and SourceProgrammingData to CopyProgrammingData and
 * closes the dialog. OnActivate reads UserMeasuredLevel, UserAverageVelocity, SensorRawLevel and
 * SensorPointVelocity from IWizardData and writes LevelCalibration and SiteCoefficient into
 * PortInfo.FloTote3Settings. It relies on CalculateFlow, which builds a primary device object from
 * PortInfo.FlowSettings. Failures in OnActivate and OnFinish become ErrorMessage text instead of
 * propagating.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Sensor.FloTote3;

#endregion

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class SetupCompleteViewModel : WizardPageViewModelBase
    {
        #region Fields

        private string _errorMessage;

        #endregion

        #region Constructors

        public SetupCompleteViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;

            // Ports 1 to 4 choose the matching PortNSensor; any other number throws
            // InvalidDataException.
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

            // The level and velocity unit lists are filled from the unit sets TNBLDataParamTypes
            // gives for each parameter. The Selected...Unit getters return null when the port's
            // unit is not in the matching list.
            LevelUnitList = new List<MeasurementUnitComparable>();
            foreach (var id in Modbus.Garlavia.NBL.TNBLDataParamTypes.GetUnitList(Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.Level))
            {
                LevelUnitList.Add(new MeasurementUnitComparable(id));
            }
            VelocityUnitList = new List<MeasurementUnitComparable>();
            foreach (var id in Modbus.Garlavia.NBL.TNBLDataParamTypes.GetUnitList(Modbus.Garlavia.NBL.TNBLDataParamTypes.eDataParamID.Velocity))
            {
                VelocityUnitList.Add(new MeasurementUnitComparable(id));
            }
        }

        #endregion

        #region Helper Properties

        private IWizardData SetupWizardData { get; set; }

        public SensorPortManager PortInfo { get; set; }

        #endregion

        #region Properties

        //Levels
        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }

        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }
            set
            {
                // Only the unit on PortInfo changes. The notifications make bindings re-read the
                // values shown in that unit. A null selection cannot be applied, because its
                // MeasurementUnit is read directly.
                PortInfo.LevelUnit = value.MeasurementUnit;
                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                OnPropertyChanged("Level");
                OnPropertyChanged("LevelCalibration");
                OnPropertyChanged("SiteCoefficient");
            }
        }

        public MeasurementUnitType LevelBaseUnit
        {
            // The base units stay fixed at inch and fps, whatever user units are selected.
            get { return MeasurementUnitType.inch; }
        }

        public MeasurementUnitType LevelUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        //Velocities
        public List<MeasurementUnitComparable> VelocityUnitList { get; private set; }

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
                OnPropertyChanged("Velocity");
            }
        }

        public MeasurementUnitType VelocityBaseUnit
        {
            get { return MeasurementUnitType.fps; }
        }

        public MeasurementUnitType VelocityUserUnit
        {
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.VelocityUnit); }
        }

        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        /// <summary>
        /// This is the same value the measured-level page stores. OnActivate passes it to both
        /// CalculateFlow and CalcSiteCoefficient.
        /// </summary>
        public float CalibratedLevel
        {
            get { return SetupWizardData.UserMeasuredLevel; }
        }

        public float LevelCalibration
        {
            get { return PortInfo.FloTote3Settings.LevelCalibration; }
        }

        /// <summary>
        /// The average velocity entered earlier in the wizard, passed unchanged into the site
        /// coefficient calculation.
        /// </summary>
        public float CalibratedVelocity
        {
            get { return SetupWizardData.UserAverageVelocity; }
        }

        public float SiteCoefficient
        {
            get { return PortInfo.FloTote3Settings.SiteCoefficient; }
        }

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

        #region Methods

        /// <summary>
        /// Returns the flow for the given level and velocity using the port's primary device.
        /// OnActivate treats the result as gpm and converts it to LPS.
        /// </summary>
        private float CalculateFlow(float levelIn, float velocityFps)
        {
            try
            {
                // Create the PrimaryDeviceObject that will do the calculation.
                var primaryDevice = PrimaryDevice.PrimaryDeviceCreator.CreatePrimaryDevice((int)PortInfo.FlowSettings.PrimaryDeviceId);

                double calculatedFlow;

                // Table-based devices are initialized from FlowSettings.TableData; all other
                // devices are initialized from the five argument values.
                if (PortInfo.FlowSettings.IsTableRequired)
                {
                    PrimaryDevice.ITableBase dataTable;
                    // For HeadArea, each row's Column1Value is a flow. For other table devices,
                    // Column1Value is an area and Column2Value is a velocity multiplier.
                    if (PortInfo.FlowSettings.PrimaryDeviceId == PrimaryDevice.PrimaryDeviceType.HeadArea)
                    {
                        // Head/Flow
                        var table = new PrimaryDevice.TableHeadFlow { MaxHeight = PortInfo.FlowSettings.MaxLevel };
                        // Copies rows 0 to TableRowCount - 1, so TableData must hold at least
                        // TableRowCount rows. MaxHeight is set from MaxLevel before any row is
                        // added.
                        for (int i = 0; i < PortInfo.FlowSettings.TableRowCount; i++)
                        {
                            table.SetFlow(i, PortInfo.FlowSettings.TableData[i].Column1Value);
                        }
                        dataTable = table;
                    }
                    else
                    {
                        // Velocity
                        var table = new PrimaryDevice.TableLevelArea { MaxHeight = PortInfo.FlowSettings.MaxLevel };
                        for (int i = 0; i < PortInfo.FlowSettings.TableRowCount; i++)
                        {
                            table.SetArea(i, PortInfo.FlowSettings.TableData[i].Column1Value);
                            table.SetVelocityMultiplier(i, PortInfo.FlowSettings.TableData[i].Column2Value);
                        }
                        dataTable = table;
                    }

                    primaryDevice.Initialize(dataTable);
                }
                else
                {
                    primaryDevice.Initialize(PortInfo.FlowSettings.PrimaryDeviceArgumentValue1, PortInfo.FlowSettings.PrimaryDeviceArgumentValue2, PortInfo.FlowSettings.PrimaryDeviceArgumentValue3, PortInfo.FlowSettings.PrimaryDeviceArgumentValue4, PortInfo.FlowSettings.PrimaryDeviceArgumentValue5);
                }

                // An invalid device or an Error status is turned into an exception, so the catch
                // below wraps it like any other failure.
                if (!primaryDevice.IsValid)
                    throw new InvalidOperationException("Primary device is invalid.");

                if (primaryDevice.CalculateFlow(out calculatedFlow, levelIn, velocityFps) == PrimaryDevice.PrimaryDeviceStatusType.Error)
                    throw new InvalidOperationException("Error calculating flow.");

                return (float)calculatedFlow;
            }
            catch (Exception ex)
            {
                // Every failure leaves this method as an FL900Exception that carries a user-facing
                // message and the original exception as its inner exception.
                throw new FL900Exception(Resources.FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_usrMsg, "Could not calculate flow.", ex);
            }
        }

        #endregion

        #region Methods

        public override void OnActivate()
        {
            // Example for the level calibration: measured 10, offset 1.5 and raw 8 give 10 - (1.5
            // + 8) = 0.5. It is written before the flow is calculated, so it is kept even if the
            // later steps fail.
            try
            {
                //Level Cal = User measured level - (primary level offset + raw level)
                PortInfo.FloTote3Settings.LevelCalibration = SetupWizardData.UserMeasuredLevel - (PortInfo.FloTote3Settings.LevelOffset + SetupWizardData.SensorRawLevel);

                // CalibratedLevel is the user's measured level itself, not the raw level plus the
                // calibration.
                float calculatedMeasuredFlow = CalculateFlow(CalibratedLevel, SetupWizardData.UserAverageVelocity);
                calculatedMeasuredFlow = (float)Garlavia.Melmedor.DataModel.Converters.DataConverter.Convert(calculatedMeasuredFlow, MeasurementUnitType.gpm, MeasurementUnitType.LPS);

                // Combines the entered average velocity and the sensor's point velocity with the
                // level, the LPS flow, the sediment and the device's first two arguments. If
                // CalculateFlow threw, this step is skipped and SiteCoefficient keeps its previous
                // value.
                PortInfo.FloTote3Settings.SiteCoefficient = Garlavia.Melmedor.Infrastructure.Sensor.FloTote3.SiteCoefficient.CalcSiteCoefficient(SetupWizardData.UserAverageVelocity, SetupWizardData.SensorPointVelocity, CalibratedLevel, calculatedMeasuredFlow, PortInfo.FloTote3Settings.Sediment,
                                                                                      PortInfo.FlowSettings.PrimaryDeviceId, PortInfo.FlowSettings.PrimaryDeviceArgumentValue1, PortInfo.FlowSettings.PrimaryDeviceArgumentValue2);
            }
            catch (Exception ex)
            {
                // An AppException carries a message meant for the user, so it is shown as is. Any
                // other exception gets the generic page error.
                if (ex is AppException)
                {
                    ErrorMessage = ex.Message;
                }
                else
                {
                    ErrorMessage = Resources.FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_ErrorMsg;
                }
            }
            // A null property name tells bindings that every property changed, so the new
            // calibration values, the units and any error message are re-read. It runs after the
            // try/catch, on success and on failure alike.
            OnPropertyChanged(null);
        }

        public override bool IsValid()
        {
            //Validation checking is done during the data entry, keep here for consistency
            return true;
        }

        /// <summary>
        /// Owner.DoCloseWindow runs only after CopyProgrammingData succeeds. If an exception is
        /// thrown, the dialog stays open and the error is logged and shown.
        /// </summary>
        public override void OnFinish()
        {
            try
            {
                SetupWizardData.CopyProgrammingData(SetupWizardData.WizardProgrammingData, SetupWizardData.SourceProgrammingData);
                Owner.DoCloseWindow();
            }
            catch (Exception ex)
            {
                AppLogger.Log(string.Format("SetupCompleteViewModel.IsValid exception: {0}", ex), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
                // Follows the same message rule as OnActivate, but with a save-specific fallback
                // text.
                if (ex is AppException)
                {
                    ErrorMessage = ex.Message;
                }
                else
                {
                    ErrorMessage = Resources.FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_SaveSetup;
                }
            }
        }

        #endregion
    }
}
