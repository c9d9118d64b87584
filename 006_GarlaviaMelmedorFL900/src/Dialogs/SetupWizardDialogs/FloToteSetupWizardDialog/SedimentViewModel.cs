/*
 * Wizard page that collects the sediment value for one sensor port and rejects negative values.
 * The constructor takes the port's SensorPortManager from IWizardData and lists the units
 * available for level. Sediment reads and writes PortInfo.FloTote3Settings.Sediment, which
 * SetupCompleteViewModel passes into the site coefficient calculation. Selecting a unit changes
 * PortInfo.LevelUnit, which the other level pages of the same port also read, and only raises
 * notifications; the stored sediment value is not converted.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

#endregion

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class SedimentViewModel : WizardPageViewModelBase
    {
        #region Fields

        private string _errorMessage;

        #endregion

        #region Constructors

        public SedimentViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
            // Ports 1 to 4 select the matching PortNSensor; any other port throws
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
            
            LevelUnitList = new List<MeasurementUnitComparable>();
            // The list is built once here and does not change while the page exists.
            foreach (var id in TNBLDataParamTypes.GetUnitList(TNBLDataParamTypes.eDataParamID.Level))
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
        public float Sediment
        {
            get { return PortInfo.FloTote3Settings.Sediment; }

            set
            {
                // A difference below ProgrammingData.FloatModifiedCheck is treated as unchanged,
                // so no notification is sent and the error message is kept.
                if (Math.Abs(PortInfo.FloTote3Settings.Sediment - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                PortInfo.FloTote3Settings.Sediment = value;
                OnPropertyChanged("Sediment");
                // Editing clears the message that a failed IsValid left behind.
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
                // Returns null when PortInfo.LevelUnit is not one of the listed units.
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }
            set
            {
                // Requires a non-null selection, because its MeasurementUnit is read directly.
                PortInfo.LevelUnit = value.MeasurementUnit;

                //send a notification once this property changes so that the other properties will be re queried
                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                OnPropertyChanged("Sediment");
            }
        }

        public MeasurementUnitType LevelBaseUnit
        {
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

        #endregion

        #region Method

        public override bool IsValid()
        {
            // Zero is accepted and -0.1 is rejected. A passing check does not clear an earlier
            // message; editing Sediment does.
            if (Sediment < 0.0f)
            {
                ErrorMessage = Resources.FL900_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SedimentViewModel_ErrorMsg;
                return false;
            }
            return true;
        }

        #endregion
    }
}
