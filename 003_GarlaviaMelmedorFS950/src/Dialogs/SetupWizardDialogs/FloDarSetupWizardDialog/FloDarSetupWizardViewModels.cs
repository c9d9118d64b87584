/*
 * Drives the remaining pages of the Flo-Dar setup wizard, its window and the WizardData object the
 * pages share. SetupWizardDialogViewModel creates one WizardData, which copies the caller's
 * programming data into a new ProgrammingData, and hands it to every page. Each page maps the port
 * number (1 to 4) to one sensor of that copy and edits its settings directly, so a choice on one
 * page can change what another shows, as the transducer type does for the SVS image. IsValid
 * reports problems through ErrorMessage and in some pages also writes final values, such as the
 * SVS source or the measurement method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.FS950.Programming;
using Microsoft.Practices.Prism.Logging;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    #region SensorHeightViewModel

    /// <summary>
    /// Page for the sensor height. Direct measurement requires a height of at least 0.01, while
    /// indirect measurement skips that check. IDataErrorInfo lets bound fields show a per-property
    /// error.
    /// </summary>
    public class SensorHeightViewModel : WizardPageViewModelBase, IDataErrorInfo
    {
        #region Private Methods and Properties

        /// <summary>
        /// Starts at the enum's default value and is never read from the port settings; it reaches
        /// the shared wizard data only when IsValid runs.
        /// </summary>
        private SensorHeightMeasurementMethodType _measurementMethod;

        private string _errorMessage;

        private IWizardData SetupWizardData { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SensorHeightViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;

            // Populate PortInfo from the wizard programming data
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

            // Populate the list of unit types for unit of measure selection
            foreach (UnitType unit in FS950DataParamTypes.GetUnitList(Modbus.Garlavia.FS950.Enumerations.ChannelType.LevelMain))
            {
                LevelUnitList.Add(new MeasurementUnitComparable(unit));
            }
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Port information.
        /// </summary>
        public SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// MeasurementMethod.
        /// </summary>
        public int MeasurementMethod
        {
            get
            {
                return (int)_measurementMethod;
            }
            set
            {
                // Any int is cast to the enum; a value matching neither method makes
                // SensorImageSource return an empty string.
                if ((int)_measurementMethod != value)
                {
                    _measurementMethod = (SensorHeightMeasurementMethodType)value;

                    OnPropertyChanged("MeasurementMethod");

                    // Notify to refresh the sensor image during measurement method selection
                    OnPropertyChanged("SensorImageSource");

                    ErrorMessage = string.Empty;
                }
            }
        }

        /// <summary>
        /// Source of the sensor image.
        /// </summary>
        public string SensorImageSource
        {
            get
            {
                switch (_measurementMethod)
                {
                    case SensorHeightMeasurementMethodType.DirectMeasurement:
                        return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Use_direct_measurement_96.bmp";
                    case SensorHeightMeasurementMethodType.IndirectMeasurement:
                        return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Use_indirect_measurement_96.bmp";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// SensorHeight.
        /// </summary>
        public float SensorHeight
        {
            get
            {
                return PortInfo.FloDarSettings.SensorHeight;
            }
            set
            {
                // Changes smaller than ProgrammingData.FloatModifiedCheck count as no change:
                // nothing is stored and no notification is raised.
                if (Math.Abs(PortInfo.FloDarSettings.SensorHeight - value) >= ProgrammingData.FloatModifiedCheck)
                {
                    PortInfo.FloDarSettings.SensorHeight = value;

                    OnPropertyChanged("SensorHeight");

                    ErrorMessage = string.Empty;
                }
            }
        }

        /// <summary>
        /// LevelUnitList.
        /// </summary>
        public List<MeasurementUnitComparable> LevelUnitList { get; private set; }

        /// <summary>
        /// SelectedLevelUnit.
        /// </summary>
        public MeasurementUnitComparable SelectedLevelUnit
        {
            get
            {
                // Null when the port's level unit is not in LevelUnitList.
                return LevelUnitList.Where(x => x.MeasurementUnit == PortInfo.LevelUnit).FirstOrDefault();
            }

            set
            {
                // value must not be null, since its unit is read directly. SelectedLevelUnit
                // itself is not re-raised; the unit properties and SensorHeight are, so their
                // bindings reread after a unit change.
                PortInfo.LevelUnit = value.MeasurementUnit;

                OnPropertyChanged("LevelUserUnit");
                OnPropertyChanged("LevelUserUnitText");

                OnPropertyChanged("SensorHeight");
            }
        }

        /// <summary>
        /// Base unit used to store Sensor Height.
        /// </summary>
        public MeasurementUnitType LevelBaseUnit
        {
            // Always Foot, whatever PortInfo.LevelUnit holds.
            get { return MeasurementUnitType.Foot; }
        }

        /// <summary>
        /// Sensor Height Level user unit of measure.
        /// </summary>
        public MeasurementUnitType LevelUserUnit
        {
            // Converted from the port's level unit on every read, so it follows SelectedLevelUnit
            // without a field of its own.
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        /// <summary>
        /// Text representation of the user unit of measure.
        /// </summary>
        public string LevelUserUnitText
        {
            get { return LevelUserUnit.GetShortName(); }
        }

        /// <summary>
        /// UI will need to bind to this.
        /// </summary>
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
        /// overridden IsValid property.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // The chosen method is written to the shared wizard data before validating, so it is
            // recorded even when the page reports an error.
            SetupWizardData.MeasurementMethod = _measurementMethod;

            try
            {
                if (_measurementMethod == SensorHeightMeasurementMethodType.DirectMeasurement)
                {
                    // Example: 0.005 fails and 0.01 passes; under indirect measurement any height
                    // passes, including zero or a negative value.
                    if (SensorHeight < 0.01f)
                    {
                        string usrMsg = Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightViewModel_usrMsg;
                        const string message = "'Sensor Height' must be greater than zero.";
                        throw new FS950Exception(usrMsg, string.Format("{0} SensorHeight: {1}", message, SensorHeight));
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Log(ex.ToString(), Category.Exception, Priority.High);

                ErrorMessage = ex.Message;

                return false;
            }

            ErrorMessage = string.Empty;

            return true;
        }

        #endregion

        #region IDataErrorInfo Members

        // Indexer overrides Default Property in this object, this is called implicitly by WPF

        public string this[string columnName]
        {
            get
            {
                string result = null;

                // Unlike IsValid, this check ignores the measurement method, so a height below
                // 0.01 is flagged on the field even under indirect measurement.
                if (columnName == "SensorHeight")
                    if (SensorHeight < 0.01f)
                        result = Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SensorHeightViewModel_ErrorMsg;

                return result;
            }
        }

        /// <summary>
        /// Always null: the object reports no overall error, only the SensorHeight field check.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        #endregion
    }

    #endregion

    #region SetupWizardDialogView

    /// <summary>
    /// Interaction logic for SetupWizardDialogView.xaml
    /// </summary>
    public partial class SetupWizardDialogView
    {
        public SetupWizardDialogView()
        {
            InitializeComponent();

            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        /// <summary>
        /// A double-click restores the window to Normal and returns without dragging. A single
        /// left-button press starts DragMove, which WPF allows only while the left button is down.
        /// </summary>
        private void OnViewTitleBarMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                WindowState = System.Windows.WindowState.Normal; // doesn't like maximied from normal
                return;
            }

            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Moves keyboard focus to Content1 when it is clicked.
        /// </summary>
        private void Content1_OnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Content1.Focus();
        }
    }

    #endregion

    #region SetupWizardDialogViewModel

    public class SetupWizardDialogViewModel : SetupWizardViewModelBase
    {
        /// <summary>
        /// All nine pages receive the same WizardData, so values one page writes into it or into
        /// its programming data copy are seen by the others. Every page view model is built here,
        /// so each constructor, such as the device preselection in ChannelParametersViewModel, runs
        /// when the dialog is created.
        /// </summary>
        public SetupWizardDialogViewModel(IProgrammingData programmingData, byte portNumber)
            : base(programmingData, portNumber)
        {
            // Create a new instance of the wizard data to be shared by dialog pages
            var setupWizardData = new WizardData(programmingData, portNumber);

            // Populate the wizard dialog page list
            PageList = new List<System.Windows.Controls.UserControl>
                           {
                               new CalibrationProcessView { DataContext = new CalibrationProcessViewModel(this, setupWizardData) },
                               new ChannelParametersView { DataContext = new ChannelParametersViewModel(this, setupWizardData) },
                               new TransducerTypeView { DataContext = new TransducerTypeViewModel(this, setupWizardData) },
                               new SVSView { DataContext = new SVSViewModel(this, setupWizardData) },
                               new SensorHeightView { DataContext = new SensorHeightViewModel(this, setupWizardData) },
                               new CalibrationChartView { DataContext = new CalibrationChartViewModel(this, setupWizardData) },
                               new MeasurementLevelView { DataContext = new MeasurementLevelViewModel(this, setupWizardData) },
                               new AverageVelocityView { DataContext = new AverageVelocityViewModel(this, setupWizardData) },
                               new CalibrationStatusView { DataContext = new CalibrationStatusViewModel(this, setupWizardData) }
                           };
        }
    }

    #endregion

    #region SVSViewModel

    /// <summary>
    /// Page for choosing whether another port supplies SVS and which one. SelectedSvsPort writes
    /// the source; IsValid resets it to None when SVS is off.
    /// </summary>
    public class SVSViewModel : WizardPageViewModelBase
    {
        #region Private Methods and Properties

        private bool _useSvs;

        private string _errorMessage;

        private IWizardData SetupWizardData { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SVSViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;

            // Populate PortInfo from the wizard programming data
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

            // Start from the stored settings so an existing source is kept unless the user turns it off.
            _useSvs = PortInfo.FloDarSettings.IsSvsPortSelected;

            SvsPortList = new List<SVSPortComparable>();

            // Populate the list of ports for the SVS port selection
            for (var svsPort = FloDarSvsSourceType.Port1; svsPort <= FloDarSvsSourceType.Port4; svsPort++)
            {
                // Only ports 1 to 4, leaving out the port being set up, which relies on Port1 to
                // Port4 being consecutive.
                if (svsPort != FloDarSvsSourceType.Port1 + (SetupWizardData.PortNumber - 1))
                {
                    SvsPortList.Add(new SVSPortComparable(svsPort));
                }
            }
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Port information.
        /// </summary>
        private SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// List of svs port sources.
        /// </summary>
        public List<SVSPortComparable> SvsPortList { get; set; }

        /// <summary>
        /// Flag indicating if svs is being used.
        /// </summary>
        public bool UseSvs
        {
            get
            {
                return _useSvs;
            }
            set
            {
                // Turning SVS off here leaves SVSSource untouched; it is reset only when IsValid
                // runs.
                if (_useSvs != value)
                {
                    _useSvs = value;

                    OnPropertyChanged("UseSvs");

                    // Refresh the sensor image
                    OnPropertyChanged("SensorImageSource");

                    ErrorMessage = string.Empty;
                }
            }
        }

        /// <summary>
        /// SelectedSvsPort.
        /// </summary>
        public SVSPortComparable SelectedSvsPort
        {
            get
            {
                // Null when the stored source is None or not in SvsPortList, such as the port
                // being set up; IsValid rejects this case when SVS is on.
                return SvsPortList.Where(x => x.SVSPort == PortInfo.FloDarSettings.SVSSource).FirstOrDefault();
            }
            set
            {
                // value must not be null, as its port is read directly.
                PortInfo.FloDarSettings.SVSSource = value.SVSPort;

                // Refresh the sensor image
                OnPropertyChanged("SensorImageSource");

                ErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Source of the sensor image.
        /// </summary>
        public string SensorImageSource
        {
            get
            {
                string _imageSource;

                // The ex50_50khz transducer type selects the Extended images and any other type
                // the Standard ones. With SVS on, the source port picks the variant, and a source
                // outside Port1 to Port4 falls to the combined-sensors picture.
                if (!UseSvs)
                {
                    if (PortInfo.FloDarSettings.USonicSensorType != FloDarUltrasonicSensorType.ex50_50khz)
                    {
                        _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Standard_Flo-dar_96.bmp";
                    }
                    else
                    {
                        _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Extended_Flo-dar_96.bmp";
                    }
                }
                else
                {
                    switch (PortInfo.FloDarSettings.SVSSource)
                    {
                        case FloDarSvsSourceType.Port1:
                            if (PortInfo.FloDarSettings.USonicSensorType != FloDarUltrasonicSensorType.ex50_50khz)
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Std_with_SVS_connected_to_Sensor_1_96.bmp";
                            }
                            else
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Extended_with_SVS_connected_to_Sensor_1_96.bmp";
                            }
                            break;
                        case FloDarSvsSourceType.Port2:
                            if (PortInfo.FloDarSettings.USonicSensorType != FloDarUltrasonicSensorType.ex50_50khz)
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Std_with_SVS_connected_to_Sensor_2_96.bmp";
                            }
                            else
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Extended_with_SVS_connected_to_Sensor_2_96.bmp";
                            }
                            break;
                        case FloDarSvsSourceType.Port3:
                            if (PortInfo.FloDarSettings.USonicSensorType != FloDarUltrasonicSensorType.ex50_50khz)
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Std_with_SVS_connected_to_Sensor_3_96.bmp";
                            }
                            else
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Extended_with_SVS_connected_to_Sensor_3_96.bmp";
                            }
                            break;
                        case FloDarSvsSourceType.Port4:
                            if (PortInfo.FloDarSettings.USonicSensorType != FloDarUltrasonicSensorType.ex50_50khz)
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Std_with_SVS_connected_to_Sensor_4_96.bmp";
                            }
                            else
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Extended_with_SVS_connected_to_Sensor_4_96.bmp";
                            }
                            break;
                        default:
                            if (PortInfo.FloDarSettings.USonicSensorType != FloDarUltrasonicSensorType.ex50_50khz)
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Std_with_SVS_and_Flo-logger_Sensors_96.bmp";
                            }
                            else
                            {
                                _imageSource = @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Extended_with_SVS_and_Flo-logger_Sensors_96.bmp";
                            }
                            break;
                    }
                }

                return _imageSource;
            }
        }

        /// <summary>
        /// UI will need to bind to this.
        /// </summary>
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
        /// overridden IsValid property.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // Only here is a disabled SVS stored, by setting the source to None; when SVS is on,
            // nothing is written and a listed source is required. Example: UseSvs true with
            // SVSSource None makes SelectedSvsPort null and the page fails.
            if (!UseSvs)
            {
                // Not using SVS
                PortInfo.FloDarSettings.SVSSource = FloDarSvsSourceType.None;
            }
            else
            {
                // SVS selected, which source
                if (SelectedSvsPort == null)
                {
                    ErrorMessage = Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_SVSViewModel_ErrorMsg;
                    return false;
                }
            }

            ErrorMessage = string.Empty;
            return true;
        }

        #endregion
    }

    #endregion

    #region TransducerTypeViewModel

    /// <summary>
    /// Page for choosing between two transducer types. The choice goes straight into the port's
    /// FloDar settings, which the SVS page also reads for its image.
    /// </summary>
    public class TransducerTypeViewModel : WizardPageViewModelBase
    {
        #region Private Methods and Properties

        private IWizardData SetupWizardData { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public TransducerTypeViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;

            // Populate PortInfo from the wizard programming data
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

            // Only these two types are offered, in this order.
            TransducerTypeList = new List<FloDarTransducerTypeComparable>();

            // Populate the list of transducer types for the transducer type selection
            TransducerTypeList.Add(new FloDarTransducerTypeComparable(FloDarUltrasonicSensorType.ex100_100khz));
            TransducerTypeList.Add(new FloDarTransducerTypeComparable(FloDarUltrasonicSensorType.ex50_50khz));
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Port information.
        /// </summary>
        private SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// List of transducer types.
        /// </summary>
        public List<FloDarTransducerTypeComparable> TransducerTypeList { get; set; }

        /// <summary>
        /// SelectedTransducerType.
        /// </summary>
        public FloDarTransducerTypeComparable SelectedTransducerType
        {
            get
            {
                // Null when the stored type is neither of the two listed.
                return TransducerTypeList.Where(x => x.TransducerType == PortInfo.FloDarSettings.USonicSensorType).FirstOrDefault();
            }
            set
            {
                // value must not be null. SelectedTransducerType itself is not re-raised, only the
                // image.
                PortInfo.FloDarSettings.USonicSensorType = value.TransducerType;

                // Refresh the sensor image
                OnPropertyChanged("SensorImageSource");
            }
        }

        /// <summary>
        /// Source of the sensor image.
        /// </summary>
        public string SensorImageSource
        {
            get
            {
                // ex50_50khz shows the Extended image; any other value, including types not in the
                // list, shows the Standard one.
                if (PortInfo.FloDarSettings.USonicSensorType != FloDarUltrasonicSensorType.ex50_50khz)
                {
                    return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Standard_Flo-dar_96.bmp";
                }
                
                return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Extended_Flo-dar_96.bmp";
            }
        }

        /// <summary>
        /// overridden IsValid property.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            // Always true: the page accepts whatever transducer type is stored.
            return true;
        }

        #endregion
    }

    #endregion

    #region WizardData

    /// <summary>
    /// Working state shared by the wizard pages: a separate copy of the programming data plus
    /// values gathered across steps. SourceProgrammingData keeps the caller's object as given.
    /// </summary>
    public class WizardData : IWizardData
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public WizardData(IProgrammingData sourceProgrammingData, byte portNumber)
        {
            SourceProgrammingData = sourceProgrammingData;
            PortNumber = portNumber;

            // Pages edit this new copy, not the source. The instrument descriptor is copied first,
            // then CopyFrom brings over the rest.
            WizardProgrammingData = new ProgrammingData();

            WizardProgrammingData.InstrumentDescriptor.Copy(sourceProgrammingData.InstrumentDescriptor);

            CopyProgrammingData(SourceProgrammingData, WizardProgrammingData);
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Values carried between wizard steps; MeasurementMethod is set by
        /// SensorHeightViewModel.IsValid.
        /// </summary>
        public int NumberOfSamples { get; set; }

        public SensorHeightMeasurementMethodType MeasurementMethod { get; set; }

        public float UserMeasuredLevel { get; set; }

        public float UserAverageVelocity { get; set; }

        public float SensorDistance { get; set; }

        public float SensorLevel { get; set; }

        public float SensorVelocity { get; set; }

        public float SensorSurchargeLevel { get; set; }

        public ProfileMethodType UserVelocityProfileMethod { get; set; }

        /// <summary>
        /// Fixed at construction; the page constructors accept only 1 to 4 and throw for anything
        /// else.
        /// </summary>
        public byte PortNumber { get; private set; }

        public IProgrammingData SourceProgrammingData { get; private set; }

        public IProgrammingData WizardProgrammingData { get; private set; }

        /// <summary>
        /// Copies from source into target through target.CopyFrom. Both must be non-null, and the
        /// ArgumentNullException names the missing one.
        /// </summary>
        public void CopyProgrammingData(IProgrammingData source, IProgrammingData target)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            
            if (target == null)
                throw new ArgumentNullException("target");

            target.CopyFrom(source);
        }

        #endregion
    }

    #endregion
}
