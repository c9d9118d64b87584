/*
 * Works out and saves the FloTote calibration on the wizard's last page. The constructor picks the
 * port's SensorPortManager from the wizard's working copy and builds the level and velocity unit
 * lists. Each time the page is shown, OnActivate writes a level calibration and a site coefficient
 * into that port's FloTote3Settings. To get the site coefficient it first builds a primary device
 * and calculates flow with CalculateFlow. Unit selections write straight through to the same port
 * object. OnFinish copies the whole working copy back over the source programming data and closes
 * the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Sensor.FloTote3;
using Microsoft.Practices.Prism.Logging;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ProgramSettings;
using Garlavia.Melmedor.PrimaryDevice;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Resources = Garlavia.Melmedor.Infrastructure.Properties.Resources;
using PrimaryDeviceStatusType = Garlavia.Melmedor.PrimaryDevice.PrimaryDeviceStatusType;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    /// <summary>
    /// Summary page of the FloTote setup wizard; it reads values that the shared IWizardData
    /// carries from the earlier pages.
    /// </summary>
    public class SetupCompleteViewModel : WizardPageViewModelBase
    {
        private string _errorMessage;

        public SetupCompleteViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
            // Only ports 1 to 4 are mapped to a sensor; any other number throws, so the page and
            // the wizard built around it cannot be created.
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

            // Both unit lists are built once here from the unit list for the channel type, and
            // each unit is wrapped so a selection can be matched to the port's current unit.
            LevelUnitList = new List<MeasurementUnitComparable>();
            foreach (UnitType unit in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.Level))
            {
                LevelUnitList.Add(new MeasurementUnitComparable(unit));
            }

            VelocityUnitList = new List<MeasurementUnitComparable>();
            foreach (UnitType unit in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.Velocity))
            {
                VelocityUnitList.Add(new MeasurementUnitComparable(unit));
            }
        }

        private IWizardData SetupWizardData { get; set; }

        public SensorPortManager PortInfo { get; set; }

        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }

        public MeasurementUnitComparable SelectedLevelUnit
        {
            // Matches by MeasurementUnit against the port's stored unit, and returns null when
            // that unit is not in the list.
            get { return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault(); }
            set
            {
                // Writes to the wizard's working copy, not to the source data; a null value throws
                // here, because value is dereferenced before anything is stored.
                PortInfo.LevelUnit = value.MeasurementUnit;

                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                OnPropertyChanged("Level");
                OnPropertyChanged("LevelCalibration");
                OnPropertyChanged("SiteCoefficient");
            }
        }

        /// <summary>
        /// Constant, whereas LevelUserUnit follows PortInfo.LevelUnit through
        /// MeasurementUnitConverter.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            get { return MeasurementUnitType.Feet; }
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

        public MeasurementUnitComparable SelectedVelocityUnit
        {
            get { return VelocityUnitList.Where(x => x.MeasurementUnit == PortInfo.VelocityUnit).FirstOrDefault(); }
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
            get { return MeasurementUnitType.FeetPerSecond; }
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
        /// This is the level the user entered, not the computed LevelCalibration; OnActivate passes
        /// it to the flow calculation.
        /// </summary>
        public float CalibratedLevel
        {
            get { return SetupWizardData.UserMeasuredLevel; }
        }

        public float LevelCalibration
        {
            get { return PortInfo.FloTote3Settings.LevelCalibration; }
        }

        public float CalibratedVelocity
        {
            get { return SetupWizardData.UserAverageVelocity; }
        }

        public float SiteCoefficient
        {
            get { return PortInfo.FloTote3Settings.SiteCoefficient; }
        }

        /// <summary>
        /// The setter raises a change notification only when the text actually changes; OnActivate
        /// sets it to null first, so a message left over from an earlier visit is cleared.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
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
        /// Builds the primary device from the port's flow settings and returns flow in gallons per
        /// minute. Any failure, including an invalid device or a failed calculation, is
        /// rethrown as an FS950Exception carrying the user message.
        /// </summary>
        private float CalculateFlow(float levelIn, float velocityFps)
        {
            // Every failure below, including index errors from the table loops, ends in the catch
            // and comes out as an FS950Exception.
            try
            {
                // The enum value is cast to int to pick the device implementation.
                IPrimaryDevice primaryDevice =
                    PrimaryDeviceCreator.CreatePrimaryDevice((int)PortInfo.FlowSettings.PrimaryDeviceId);
                double flowInCfs;

                // Table-based devices are initialised from a table built from the flow settings
                // rows; all others take the five argument values.
                if (PortInfo.FlowSettings.IsTableRequired)
                {
                    ITableBase primaryDeviceTable;
                    // HeadFlow3TableProfile tables hold one flow value per row; every other table
                    // device uses a level-area table that takes an area from column 1 and a
                    // velocity multiplier from column 2.
                    if (PortInfo.FlowSettings.PrimaryDeviceId == PrimaryDeviceType.HeadFlow3TableProfile)
                    {
                        var tableHeadFlow = new TableHeadFlow();
                        tableHeadFlow.MaxHeight = PortInfo.FlowSettings.MaxLevel;

                        // Reads TableRowCount rows, so TableData must hold at least that many
                        // entries.
                        for (var i = 0; i < PortInfo.FlowSettings.TableRowCount; i++)
                        {
                            tableHeadFlow.SetFlow(i, PortInfo.FlowSettings.TableData[i].Column1Value);
                        }

                        primaryDeviceTable = tableHeadFlow;
                    }
                    else
                    {
                        var tableLevelArea = new TableLevelArea();
                        tableLevelArea.MaxHeight = PortInfo.FlowSettings.MaxLevel;

                        for (var i = 0; i < PortInfo.FlowSettings.TableRowCount; i++)
                        {
                            tableLevelArea.SetArea(i, PortInfo.FlowSettings.TableData[i].Column1Value);
                            tableLevelArea.SetVelocityMultiplier(i, PortInfo.FlowSettings.TableData[i].Column2Value);
                        }

                        primaryDeviceTable = tableLevelArea;
                    }

                    primaryDevice.Initialize(primaryDeviceTable);
                }
                else
                {
                    primaryDevice.Initialize(PortInfo.FlowSettings.PrimaryDeviceArgumentValue1,
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue2,
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue3,
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue4,
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue5);
                }

                // Checked after Initialize, so bad arguments or table contents are caught before
                // any flow is calculated.
                if (!primaryDevice.IsValid)
                {
                    throw new InvalidOperationException("Primary device is invalid.");
                }

                // The flow comes back through the out parameter; a Failure status becomes an
                // exception rather than a zero flow.
                if (primaryDevice.CalculateFlow(out flowInCfs, levelIn, velocityFps) == 
                    PrimaryDeviceStatusType.Failure)
                {
                    throw new InvalidOperationException("Error calculating flow.");
                }

                // The double result is narrowed to float for the site coefficient calculation.
                return (float) flowInCfs;
            }
            catch (Exception exception)
            {
                // The caught exception is passed to the new one along with the user message and
                // the log text.
                throw new FS950Exception(Resources.FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_usrMsg,
                    "Could not calculate flow.", exception);
            }
        }

        /// <summary>
        /// Runs on every visit to the page, so going back and changing earlier inputs gives new
        /// values when the page is shown again.
        /// </summary>
        public override void OnActivate()
        {
            ErrorMessage = null;

            // Example: UserMeasuredLevel 2.0, LevelOffset 0.25 and SensorRawLevel 1.5 give
            // LevelCalibration 2.0 − (0.25 + 1.5) = 0.25. The steps must stay in this order,
            // because the site coefficient needs the flow calculated from the user's level and
            // velocity.
            try
            {
                // calc level calibration from user input level
                PortInfo.FloTote3Settings.LevelCalibration =
                    SetupWizardData.UserMeasuredLevel -
                    (PortInfo.FloTote3Settings.LevelOffset + SetupWizardData.SensorRawLevel);

                // calc flow from user input level and velocity
                var userFlowInCfs = CalculateFlow(CalibratedLevel, SetupWizardData.UserAverageVelocity);

                // calc site coefficient from other values
                PortInfo.FloTote3Settings.SiteCoefficient =
                    Garlavia.Melmedor.Infrastructure.Sensor.FloTote3.SiteCoefficient.CalcSiteCoefficient(
                        SetupWizardData.UserAverageVelocity,
                        SetupWizardData.SensorPointVelocity,
                        CalibratedLevel,
                        userFlowInCfs,
                        PortInfo.FloTote3Settings.Sediment,
                        PortInfo.FlowSettings.PrimaryDeviceId,
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue1,
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue2);
            }
            catch (Exception exception)
            {
                // AppException messages are shown to the user as they are, and any other exception
                // shows a generic message. Steps that finished before the failure keep their
                // result, so a failed flow calculation leaves the new LevelCalibration in place
                // and the previous SiteCoefficient.
                if (exception is AppException)
                {
                    ErrorMessage = exception.Message;
                }
                else
                {
                    ErrorMessage = Resources.FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_ErrorMsg;
                }
            }

            // A null property name is the WPF convention for "all properties changed", so every
            // binding on the page re-reads its value.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// The page never blocks finishing, even when ErrorMessage is set.
        /// </summary>
        public override bool IsValid()
        {
            return true;
        }

        public override void OnFinish()
        {
            try
            {
                // Copies the wizard's working copy back over the source, in the opposite direction
                // to the copy in the WizardData constructor.
                SetupWizardData.CopyProgrammingData(
                    SetupWizardData.WizardProgrammingData,
                    SetupWizardData.SourceProgrammingData);
                // The window closes only when the copy succeeds; if it fails, the message is
                // logged and shown, and the dialog stays open.
                Owner.DoCloseWindow();
            }
            catch (Exception exception)
            {
                AppLogger.Log("SetupCompleteViewModel.IsValid exception: " + exception, Category.Exception, Priority.High);

                if (exception is AppException)
                {
                    ErrorMessage = exception.Message;
                }
                else
                {
                    ErrorMessage = Resources.FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SetupCompleteViewModel_SaveSetup;
                }
            }
        }
    }
}
