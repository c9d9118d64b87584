/*
 * Backs the wizard page where the user picks the primary device for the port being set up. The
 * constructor finds the port's sensor in the shared wizard data. It then loads the devices that
 * sensor type supports and preselects the one already stored in the flow settings. Changing the
 * selection rewrites the flow settings, builds a new device view through PrimaryDevices.CreateView
 * and refreshes the channel image. The page listens to the flow settings' PropertyChanged, so each
 * edit made inside the device view reruns IsValid and updates ErrorMessage. Dispose removes that
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Controls;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.PrimaryDevice;
using Microsoft.Practices.Prism.Logging;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    public class ChannelParametersViewModel : WizardPageViewModelBase
    {
        #region Private Members

        private SensorPortManager _portManager;
        /// <summary>
        /// Backs PrimaryDeviceSelectedIndex; -1 means nothing is selected yet, and it stays -1 when
        /// the device list is empty.
        /// </summary>
        private int _previousSelectedIndex;
        /// <summary>
        /// View built by CreateView for the current device. It is null until the first selection,
        /// which is how the index setter tells the first selection from later ones.
        /// </summary>
        private UserControl _selectedPrimaryDevice;
        private List<PrimaryDeviceInfo> _primaryDeviceList;
        private string _errorMessage;

        #endregion

        #region Constructors

        public ChannelParametersViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
        {
            SetupWizardData = setupWizardData;
            _previousSelectedIndex = -1;
            // Port numbers 1 to 4 map to the four sensor slots of the wizard's copy of the
            // programming data; any other number throws, so the page cannot be built for an
            // unknown port.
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

            // Index 0 is the fallback, and the setter reads that entry; a sensor with no supported
            // devices (null) gets an empty list and no selection, as in the program settings dialogs.
            PrimaryDeviceList = Programming.PrimaryDevices.GetSupportedPrimaryDevices(PortInfo.SensorType, 0u) ?? new List<PrimaryDeviceInfo>();
            // Finds the list position of the device already stored in the flow settings; on a
            // match the setter runs inside the loop and i keeps that position. Example: a match at
            // index 2 of 3 sets 2, and the later assignment of 2 does nothing; no match leaves i
            // at 3, which is reset to 0.
            var i = 0;
            foreach (var device in PrimaryDeviceList)
            {
                if (device.Type == PortInfo.FlowSettings.PrimaryDeviceId)
                {
                    PrimaryDeviceSelectedIndex = i;
                    break;
                }
                ++i;
            }
            if (i == PrimaryDeviceList.Count)
            {
                i = 0;
            }
            // An empty list skips selection, leaving the index at -1 and no device view.
            if (PrimaryDeviceList.Count > 0)
            {
                PrimaryDeviceSelectedIndex = i;
            }
        }

        #endregion

        #region Override

        protected override void Dispose(bool disposing)
        {
            // Clearing PortInfo through its setter detaches OnFlowSettingsChanged, so the shared
            // flow settings no longer hold a delegate pointing at this page.
            if (!Disposed)
            {
                PortInfo = null;
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Public Properties

        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// The setter moves the PropertyChanged subscription from the old flow settings to the new
        /// ones, so one handler is attached for the current port and none once it is set to null.
        /// </summary>
        private SensorPortManager PortInfo
        {
            get
            {
                return _portManager;
            }
            set
            {
                if (_portManager != null)
                {
                    _portManager.FlowSettings.PropertyChanged -= OnFlowSettingsChanged;
                }
                _portManager = value;
                if (_portManager != null)
                {
                    _portManager.FlowSettings.PropertyChanged += OnFlowSettingsChanged;
                }
            }
        }

        public int PrimaryDeviceSelectedIndex
        {
            get
            {
                return _previousSelectedIndex;
            }
            set
            {
                // Stays true only on the first selection, when no device view exists yet: the flow
                // settings loaded from the programming data are kept and only the device id is
                // written. On later changes the settings are cleared and refilled with the new
                // device's defaults.
                var clearFlowSettings = true;
                // Reselecting the current index does nothing; any other value indexes the device
                // list directly, so it must lie in 0..Count-1.
                if (value != _previousSelectedIndex)
                {
                    var message = string.Format("'{0}' selected for the {1} on port {2}", _primaryDeviceList[value].Name, PortInfo.SensorType, SetupWizardData.PortNumber);
                    AppLogger.Log(message, Category.Info, Priority.Low);
                    if (_selectedPrimaryDevice != null)
                    {
                        // Force a complete update of validation. If there was another model view, the only way to 
                        // force this is to dispose the old one
                        var viewModel = (IDisposable)_selectedPrimaryDevice.DataContext;
                        _selectedPrimaryDevice.DataContext = null;
                        if (viewModel != null)
                        {
                            viewModel.Dispose();
                        }

                        clearFlowSettings = false;
                    }

                    if (!clearFlowSettings)
                    {
                        PortInfo.FlowSettings.Clear();
                    }

                    // Written after Clear so the id survives; the defaults lookup below reads it
                    // back.
                    PortInfo.FlowSettings.PrimaryDeviceId = _primaryDeviceList[value].Type;
                    if (!clearFlowSettings)
                    {
                        // Defaults for the newly chosen device: the maximum level and five
                        // argument values are copied into the flow settings.
                        var primaryDevice = PrimaryDeviceInitializer.Initialize(PortInfo.FlowSettings.PrimaryDeviceId);

                        PortInfo.FlowSettings.MaxLevel = primaryDevice.MaxLevel;
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue1 = primaryDevice.Arg1;
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue2 = primaryDevice.Arg2;
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue3 = primaryDevice.Arg3;
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue4 = primaryDevice.Arg4;
                        PortInfo.FlowSettings.PrimaryDeviceArgumentValue5 = primaryDevice.Arg5;
                    }

                    // A new view is built on every change and bound to the wizard's copy of the
                    // programming data, not to the source.
                    PrimaryDeviceView = Programming.PrimaryDevices.CreateView(_primaryDeviceList[value].Type, SetupWizardData.WizardProgrammingData, SetupWizardData.PortNumber);

                    // The index is recorded only after every step above has succeeded.
                    // ChannelImageSource is re-raised because its value comes from the
                    // PrimaryDeviceId just written.
                    _previousSelectedIndex = value;
                    OnPropertyChanged("ChannelImageSource");
                    ErrorMessage = string.Empty;
                }
            }
        }

        public UserControl PrimaryDeviceView
        {
            get
            {
                return _selectedPrimaryDevice;
            }
            private set
            {
                _selectedPrimaryDevice = value;
                OnPropertyChanged("PrimaryDeviceView");
            }
        }

        public List<PrimaryDeviceInfo> PrimaryDeviceList
        {
            get
            {
                return _primaryDeviceList;
            }
            private set
            {
                _primaryDeviceList = value;
                OnPropertyChanged("PrimaryDeviceList");
            }
        }

        /// <summary>
        /// Each third-party variant shares the image of its standard shape; any other device id
        /// gets the generic picture.
        /// </summary>
        public string ChannelImageSource
        {
            get
            {
                switch (PortInfo.FlowSettings.PrimaryDeviceId)
                {
                    case PrimaryDeviceType.CircularConduit:
                    case PrimaryDeviceType.ThirdPartyCircularConduit:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Circular_conduit_96.bmp";
                    case PrimaryDeviceType.RectangularChannel:
                    case PrimaryDeviceType.ThirdPartyRectangularChannel:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Rectangular_channel_96.bmp";
                    case PrimaryDeviceType.TrapezoidalChannel:
                    case PrimaryDeviceType.ThirdPartyTrapezoidalChannel:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Trapezoidal_channel_96.bmp";
                    case PrimaryDeviceType.UShapedChannel:
                    case PrimaryDeviceType.ThirdPartyUShapedChannel:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/U-shaped_channel_96.bmp";
                    default:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/GenericPrimDev.bmp";
                }
            }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                // Raises PropertyChanged only when the text actually changes.
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    OnPropertyChanged("ErrorMessage");
                }
            }
        }
        #endregion

        #region WizardPageViewModelBase Overrides

        public override bool IsValid()
        {
            try
            {
                // A failed Validate is turned into an FS950Exception so it takes the same path as
                // any exception Validate throws: logged at high priority, shown through
                // ErrorMessage, and reported as false.
                if (!PortInfo.FlowSettings.Validate())
                {
                    const string msg = "The primary device settings have errors that must be corrected.";
                    throw new FS950Exception(Resources.FS950_Dialogs_SetupWizardDialogs_FloDarSetupWizardDialog_ChannelParametersViewModel_Error_PrimaryDeviceSettings, msg);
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

        /// <summary>
        /// Runs on each flow settings change, so ErrorMessage follows edits made in the device view
        /// before the wizard itself asks for validation.
        /// </summary>
        private void OnFlowSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            IsValid();
        }
        #endregion
    }
}
