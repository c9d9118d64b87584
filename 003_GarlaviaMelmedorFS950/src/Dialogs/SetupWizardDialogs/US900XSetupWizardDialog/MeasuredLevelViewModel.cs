using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Programming;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// View Model that provides data, State Management, and UI logic for the setup wizard "MeasuredLevel" page.
    /// </summary>
    public class MeasuredLevelViewModel : WizardPageViewModelBase
    {
        #region Private Member Variables
        private string _errorMessage;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasuredLevelViewModel"/> class.
        /// </summary>
        /// <param name="setupWizardData">Setup wizard data.</param>
        /// <param name="owner">The owner.</param>
        public MeasuredLevelViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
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
                    throw new InvalidDataException(@"Invalid Port Number");
            }

            // Initialize the level measurement unit combobox.
            LevelUnitList = new List<MeasurementUnitComparable>();
            // Only the units defined for MainLevel are offered.
            foreach ( var eUnit in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.LevelMain) )
            {
                LevelUnitList.Add( new MeasurementUnitComparable(eUnit) );
            }
        }

        /// <summary>
        /// Gets or sets the setup wizard data.
        /// </summary>
        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// Gets the programming data.
        /// </summary>
        public SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// Gets or sets the measured distance value.(raw value)
        /// </summary>
        public float MeasuredLevel
        {
            get
            {
                // The level is kept on the shared wizard data for later pages, not in the port
                // settings that are copied back on finish.
                return SetupWizardData.UserMeasuredLevel;
            }

            set
            {
                // Differences smaller than ProgrammingData.FloatModifiedCheck count as no change,
                // so float round trips through the UI raise no notification. For example, with a
                // threshold of 0.001, a change from 1.0000 to 1.0004 is ignored.
                if (Math.Abs(SetupWizardData.UserMeasuredLevel - value) < ProgrammingData.FloatModifiedCheck) return;
                SetupWizardData.UserMeasuredLevel = value;
                OnPropertyChanged("MeasuredLevel");
            }
        }

        /// <summary>
        /// Gets or sets the error message text.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                if (_errorMessage == value) return;
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Gets the list of supported Level measurement units.
        /// </summary>
        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }

        /// <summary>
        /// Gets or sets the selected level unit type.
        /// </summary>
        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }

            set
            {
                // The unit is written to the wizard copy of the port settings. MeasuredLevel is
                // raised even though its stored value is unchanged, so bindings that show it in
                // the user unit read it again.
                PortInfo.LevelUnit = value.MeasurementUnit;
                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");
                OnPropertyChanged("MeasuredLevel");
            }
        }

        /// <summary>
        /// Gets level base unit type.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                return MeasurementUnitType.MeasurementUnit_Meters;
            }
        }

        /// <summary>
        /// Gets level user unit type.
        /// </summary>
        public MeasurementUnitType LevelUserUnit
        {
            get
            {
                // Follows the port's stored level unit, so it changes whenever SelectedLevelUnit
                // is set.
                return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit);
            }
        }

        /// <summary>
        /// Gets level user unit text.
        /// </summary>
        public string LevelUserUnitText
        {
            get
            {
                return LevelUserUnit.GetShortName();
            }
        }

        /// <summary>
        /// Validate the page.
        /// </summary>
        /// <returns>True value indicates the current page is valid and false value indicates the page is invalid.</returns>
        public override bool IsValid()
        {
            // Any value is accepted. This page makes no range check.
            return true;
        }
    }
}
