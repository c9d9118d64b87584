namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    using System.Collections.Generic;
    using System.Linq;
    using Comparables;
    using DataModel;
    using Infrastructure.ExtensionMethods;
    using Infrastructure.Units;
    using Programming;
    using Modbus.Garlavia.FS950;
    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// Sensor Offset Wizard Page view-model.
    /// </summary>
    internal class SensorOffsetViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Backing field for the ErrorMessage property.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        /// Initializes a new instance of the <see cref="SensorOffsetViewModel"/> class.
        /// </summary>
        /// <param name="owner">Wizard's parent view-model.</param>
        /// <param name="setupWizardData">The setup wizard data object for the wizard sequence.</param>
        public SensorOffsetViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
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
            foreach (var unit in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.LevelMain))
            {
                this.LevelUnitList.Add(new MeasurementUnitComparable(unit));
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

        public float SensorOffset
        {
            get
            {
                return this.PortInfo.FloTote3Settings.LevelOffset;
            }

            set
            {
                if (System.Math.Abs(this.PortInfo.FloTote3Settings.LevelOffset - value) >= 
                    ProgrammingData.FloatModifiedCheck)
                {
                    // Update programming data
                    this.PortInfo.FloTote3Settings.LevelOffset = value;
                    OnPropertyChanged("SensorOffset");

                    this.ErrorMessage = string.Empty;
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
                OnPropertyChanged("SensorOffset");
            }
        }

        /// <summary>
        /// Level base unit.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            get
            {
                return MeasurementUnitType.inch;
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

        public override bool IsValid()
        {
            if (this.SensorOffset < 0)
            {
                //%%INT - "'Level Offset' must not be negative."
                this.ErrorMessage = Infrastructure.Properties.Resources
                     .FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_SensorOffsetViewModel_ErrorMsg;
                return false;
            }

            return true;
        }
    }
}
