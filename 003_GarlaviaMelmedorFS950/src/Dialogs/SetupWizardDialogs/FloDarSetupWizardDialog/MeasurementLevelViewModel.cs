/*
 * Backs a wizard page where the user enters a measured level for one sensor port and chooses the
 * level unit. The constructor resolves the port's SensorPortManager from the wizard data, and the
 * unit choice is written straight onto it. The measured level itself is read from and written to
 * the wizard data, so neither value is held by the page. Validation runs on two paths: WPF
 * bindings query the IDataErrorInfo indexer for each property, and the wizard calls IsValid, which
 * logs the failure and publishes an error message for the page. Both paths reject a level below
 * 0.01.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.DataModel;
using Microsoft.Practices.Prism.Logging;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using CommonResources = Garlavia.Melmedor.Infrastructure.Properties.Resources;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Implements IDataErrorInfo next to the wizard page contract so bound controls can flag the
    /// level rule inline, in addition to the page-level IsValid check.
    /// </summary>
    public class MeasurementLevelViewModel : WizardPageViewModelBase, IDataErrorInfo
    {
#region Private Members

        /// <summary>
        /// Holds the page's error text. It is null until IsValid first runs, empty after a pass,
        /// and the caught exception's message after a failure.
        /// </summary>
        private string _errorMessage;

#endregion

#region Constructors

        public MeasurementLevelViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
        {
            SetupWizardData = setupWizardData;

            // Only ports 1 to 4 exist. Any other PortNumber aborts construction with
            // InvalidDataException, so a constructed page always has a PortInfo.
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
            // Offers only the units that FS950DataParamTypes reports for the main level channel,
            // wrapped so the view can list them and match them against the port's unit.
            foreach (var unit in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.LevelMain))
            {
                LevelUnitList.Add(new MeasurementUnitComparable(unit));
            }
        }

#endregion

#region Public Properties

        private IWizardData SetupWizardData { get; set; }
        public SensorPortManager PortInfo { get; set; }

        public float MeasuredLevel
        {
            // Reads and writes pass through to the wizard data, so the value lives there rather
            // than in this page.
            get { return SetupWizardData.UserMeasuredLevel; }
            set 
            {
                // Changes smaller than ProgrammingData.FloatModifiedCheck are ignored, so a float
                // round-trip through the binding neither stores nor raises a change notice.
                if (Math.Abs(SetupWizardData.UserMeasuredLevel - value) < ProgrammingData.FloatModifiedCheck)
                    return;

                SetupWizardData.UserMeasuredLevel = value;

                OnPropertyChanged("MeasuredLevel");
            }
        }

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

        #region Level Related
        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }

        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                // Yields null when the port holds a level unit that is absent from LevelUnitList.
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }
            // Reads value.MeasurementUnit, so the value must not be null. It stores and notifies
            // on every call, even when the unit is unchanged.
            set
            {
                // If the units change, trigger OnPropertyChanged for Level
                PortInfo.LevelUnit = value.MeasurementUnit;
                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                // MeasuredLevel is re-announced so bindings re-read it after the unit switch; the
                // stored number itself is not converted here.
                OnPropertyChanged("MeasuredLevel");
            }
        }

        /// <summary>
        /// Fixed base unit for level. LevelUserUnit maps the port's chosen unit through
        /// MeasurementUnitConverter, and LevelUserUnitText gives that unit's short name for labels.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit { get { return MeasurementUnitType.Feet; } }

        public MeasurementUnitType LevelUserUnit { get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); } }

        public string LevelUserUnitText { get { return LevelUserUnit.GetShortName(); } }
        #endregion

#endregion

#region WizardPageViewModelBase Overrides

        /// <summary>
        /// The rule check throws inside its own try block, so a rule failure takes the same
        /// log-and-report path as any other exception raised there. For example, a level of 0.005
        /// fails and 0.01 passes.
        /// </summary>
        public override bool IsValid()
        {
            try
            {
                // checking MeasuredLevel > 0.0f triggers a validation bug due to the IDataErrorInfo 
                // slightly rounding up the MeasuredLevel when the view is initialized (DE16510)
                if (MeasuredLevel < 0.01f)
                {
                    // The English text and the offending value form the logged second argument;
                    // the first argument is the localized resource string.
                    const string enLogMsg = "'Measured Level' must be greater than zero.";
                    throw new FS950Exception(CommonResources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_MeasurementLevelViewModel_Error_MeasuredLevelLe0,
                        string.Format("{0} MeasuredLevel: {1}", enLogMsg, MeasuredLevel));
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() carries the stack trace and any inner exception for the log, while
                // only ex.Message is shown on the page.
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);
                ErrorMessage = ex.Message;
                return false;
            }

            // Clearing on success removes a message left by an earlier failed check.
            ErrorMessage = string.Empty;
            return true;
        }

#endregion

#region IDataErrorInfo
        // For more information on IDataErrorInfo, look here:
        // http://msdn.microsoft.com/en-us/library/ms750295.aspx
        // In this implementation, ErrorMessages are ony returned if 
        // the data has lost focus.  This is due to the XAML containing
        // "NotifyOnValidationError=True, ValidatesOnDataErrors=True"
        // in the bindings for controls that must validate their data
        public string this[string columnName]
        {
            get
            {
                string result = null;
                // Only MeasuredLevel has a rule here; any other property name returns null, which
                // WPF treats as valid. The threshold matches IsValid, so inline and page-level
                // validation agree.
                if (columnName == "MeasuredLevel")
                {
                    // checking MeasuredLevel > 0.0f triggers a validation bug due to the IDataErrorInfo 
                    // slightly rounding up the MeasuredLevel when the view is initialized (DE16510)
                    if (MeasuredLevel < 0.01f)
                        result = CommonResources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_MeasurementLevelViewModel_Error_MeasuredLevelLe0;
                }

                return result;
            }
        }

        public string Error
        {
            // No object-level error is ever reported; validation goes through the per-property
            // indexer and IsValid only.
            get { return null; }
        }
#endregion

    }
}
