/*
 * Backs the wizard page where the user enters a level they measured by hand for one sensor port.
 * The constructor picks the port's sensor manager from the shared wizard programming data by port
 * number and builds the list of level units offered for the main level channel. The measured value
 * lives in the shared wizard data, while the chosen unit is written onto the port's sensor
 * manager, so both outlive this page. IsValid rejects a level that is effectively zero and reports
 * it through ErrorMessage.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;

#endregion

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class MeasuredLevelViewModel : WizardPageViewModelBase
    {
        #region Fields

        private string _errorMessage;

        #endregion

        #region Constructors

        public MeasuredLevelViewModel(SetupWizardViewModelBase owner,IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
            // Only ports 1 to 4 are accepted; any other PortNumber throws InvalidDataException, so
            // the page cannot be built for an out-of-range port.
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

            LevelUnitList = new List<MeasurementUnitComparable>();
            // One comparable wrapper per unit id offered for the main level channel;
            // SelectedLevelUnit searches this list.
            foreach (var id in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.LevelMain))
            {
                LevelUnitList.Add(new MeasurementUnitComparable(id));
            }
        }

        #endregion

        #region Helper Properties

        private IWizardData SetupWizardData { get; set; }
        public SensorPortManager PortInfo { get; set; }

        #endregion

        #region Properties

        //Levels
        public float MeasuredLevel
        {
            get { return SetupWizardData.UserMeasuredLevel; }

            set
            {
                // Changes smaller than the shared FloatModifiedCheck tolerance are ignored, so
                // rebinding the same value raises no notification and leaves any error text in
                // place.
                if (Math.Abs(SetupWizardData.UserMeasuredLevel - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                SetupWizardData.UserMeasuredLevel = value;
                OnPropertyChanged("MeasuredLevel");
                // Any real edit clears a previous validation error; IsValid itself never clears
                // it.
                ErrorMessage = string.Empty;
            }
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

        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }

        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                // Returns the entry whose unit matches the port's current LevelUnit, or null if
                // that unit is not in the list.
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }
            set
            {
                // value must not be null, since its MeasurementUnit is read unconditionally; the
                // choice is stored on the port, not in this view model.
                PortInfo.LevelUnit = value.MeasurementUnit;

                //send a notification once this property changes so that the other properties will be re queried
                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                OnPropertyChanged("MeasuredLevel");
            }
        }

        public MeasurementUnitType LevelBaseUnit
        {
            // Fixed at inches whatever unit the user picks.
            get { return MeasurementUnitType.inch; }
        }

        public MeasurementUnitType LevelUserUnit
        {
            // Follows the port's stored LevelUnit, so it changes through SelectedLevelUnit or any
            // other writer of PortInfo.LevelUnit.
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        #endregion

        #region Method

        public override bool IsValid()
        {
            // Rejects levels below 0.01: for example 0 or 0.005 fails and sets the error text,
            // while 0.01 passes.
            if (MeasuredLevel < 0.01f)
            {
                ErrorMessage = Resources.FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_MeasuredLevelViewModel_ErrorMsg;
                return false;
            }
            return true;
        }

        #endregion
    }
}
