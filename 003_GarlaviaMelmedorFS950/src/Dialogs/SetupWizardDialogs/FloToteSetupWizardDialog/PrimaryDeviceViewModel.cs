/*
 * Backs the wizard page where the user picks the primary device for one sensor port and edits its
 * parameters in a device-specific view. The constructor resolves the port's sensor manager, loads
 * the devices supported by that sensor type and selects the one already stored in the port's flow
 * settings, or else the first. Changing the selection disposes the previous device view's data
 * context, resets the flow settings to the new device's defaults and creates a fresh view. The
 * page listens to flow setting changes to revalidate continuously, and Dispose unhooks that
 * listener.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ProgramSettings;
using Garlavia.Melmedor.PrimaryDevice;

#endregion

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class PrimaryDeviceViewModel : WizardPageViewModelBase
    {
        #region Fields

        /// <summary>
        /// Held behind PortInfo, whose setter moves the FlowSettings change subscription along with
        /// it.
        /// </summary>
        private SensorPortManager _portManager;
        /// <summary>
        /// Current selection index; -1 until a device is selected, and it stays -1 when the
        /// supported list is empty.
        /// </summary>
        private int _previousSelectedIndex;
        private UserControl _selectedPrimaryDevice;
        private List<PrimaryDeviceInfo> _primaryDeviceList;
        private string _errorMessage;

        #endregion

        #region Constructors

        public PrimaryDeviceViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : this(owner, setupWizardData.WizardProgrammingData, setupWizardData.PortNumber)
        {
        }

        /// <summary>
        /// The AV9000 wizard uses this page too, with its own wizard data.
        /// </summary>
        protected PrimaryDeviceViewModel(SetupWizardViewModelBase owner, IProgrammingData wizardProgrammingData, byte portNumber)
            : base(owner)
        {
            WizardProgrammingData = wizardProgrammingData;
            PortNumber = portNumber;
            _previousSelectedIndex = -1;

            // Ports 1 to 4 only; any other number throws InvalidDataException before any device
            // list is loaded.
            switch (PortNumber)
            {
                case 1:
                    PortInfo = WizardProgrammingData.Port1Sensor;
                    break;
                case 2:
                    PortInfo = WizardProgrammingData.Port2Sensor;
                    break;
                case 3:
                    PortInfo = WizardProgrammingData.Port3Sensor;
                    break;
                case 4:
                    PortInfo = WizardProgrammingData.Port4Sensor;
                    break;
                default:
                    throw new InvalidDataException("Invalid Port Number");
            }

            // A sensor with no supported devices (null) gets an empty list and no selection, as in
            // the program settings dialogs.
            PrimaryDeviceList = Garlavia.Melmedor.FS950.Programming.PrimaryDevices.GetSupportedPrimaryDevices(PortInfo.SensorType, 0) ?? new List<PrimaryDeviceInfo>();
            // Finds the device already stored in the flow settings; selecting it here takes the
            // first-select path in the setter, so the stored parameters are kept.
            int index = 0;
            foreach (var info in PrimaryDeviceList)
            {
                if (info.Type == PortInfo.FlowSettings.PrimaryDeviceId)
                {
                    PrimaryDeviceSelectedIndex = index;
                    break;
                }
                index++;
            }
            // No match leaves index equal to Count, so it falls back to the first device; with an
            // empty list index is already 0 and the check below skips selection.
            if (index == PrimaryDeviceList.Count)
                index = 0;

            // After a match this repeats the same index and the setter returns early; otherwise it
            // selects the fallback device.
            if (PrimaryDeviceList.Count > 0)
                PrimaryDeviceSelectedIndex = index;
        }

        #endregion

        #region Helper Properties

        private IProgrammingData WizardProgrammingData { get; set; }

        private byte PortNumber { get; set; }

        private SensorPortManager PortInfo
        {
            get { return _portManager; }
            set
            {
                // Unsubscribing from the old FlowSettings before switching keeps a replaced or
                // disposed port manager from calling back into this page.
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
        #endregion

        #region Properties

        public int PrimaryDeviceSelectedIndex
        {
            get { return _previousSelectedIndex; }
            set
            {
                // The first selection has no device view yet, so it keeps the flow settings as
                // loaded, while later selections reset them to the new device's defaults.
                bool isFirstSelect = true;

                if (value == _previousSelectedIndex)
                    return;

                // value must be a valid index into PrimaryDeviceList; an out-of-range value throws
                // here, before anything changes.
                string info = string.Format("'{0}' selected for the {1} on port {2}", PrimaryDeviceList[value].Name, PortInfo.SensorType, PortNumber);
                AppLogger.Log(info, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);

                if (_selectedPrimaryDevice != null)
                {
                    // The old p.d.'s Dispose() method is called when the DataContext is set to null.
                    var doomedDisposable = (IDisposable)_selectedPrimaryDevice.DataContext;
                    // Detaching the data context first lets the view stop binding to the model
                    // before that model is disposed.
                    _selectedPrimaryDevice.DataContext = null;
                    if (doomedDisposable != null)
                        doomedDisposable.Dispose();
                    isFirstSelect = false;
                }

                // only clear our entered data, not their defined defaults
                if (!isFirstSelect)
                    PortInfo.FlowSettings.Clear();

                // The new device id is set before the defaults are read, since the initializer is
                // keyed on it and ChannelImageSource reads it.
                PortInfo.FlowSettings.PrimaryDeviceId = _primaryDeviceList[value].Type;

                // only initialize our entered data, not their defined defaults
                if (!isFirstSelect)
                {
                    // Defaults for the new device overwrite the max level and all five argument
                    // values after Clear.
                    PrimaryDeviceParameters parameters = PrimaryDeviceInitializer.Initialize(PortInfo.FlowSettings.PrimaryDeviceId);
                    PortInfo.FlowSettings.MaxLevel = parameters.MaxLevel;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue1 = parameters.Arg1;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue2 = parameters.Arg2;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue3 = parameters.Arg3;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue4 = parameters.Arg4;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue5 = parameters.Arg5;
                }

                // The new device view receives the shared programming data and port number rather
                // than this view model.
                PrimaryDeviceView = Garlavia.Melmedor.FS950.Programming.PrimaryDevices.CreateView(_primaryDeviceList[value].Type, WizardProgrammingData, PortNumber);
                // Stored only after the swap completes, so an exception above leaves the old index
                // in place; the notification lets the image follow the new device id.
                _previousSelectedIndex = value;
                OnPropertyChanged("ChannelImageSource");

                // Clears any error OnFlowSettingsChanged may have set while the settings above
                // were being rewritten.
                ErrorMessage = string.Empty;
            }
        }

        public UserControl PrimaryDeviceView
        {
            get { return _selectedPrimaryDevice; }
            private set
            {
                _selectedPrimaryDevice = value;
                OnPropertyChanged("PrimaryDeviceView");
            }
        }

        public List<PrimaryDeviceInfo> PrimaryDeviceList
        {
            get { return _primaryDeviceList; }
            private set
            {
                _primaryDeviceList = value;
                OnPropertyChanged("PrimaryDeviceList");
            }
        }

        public string ChannelImageSource
        {
            get
            {
                // Each standard shape shares one image with its arbitrary or left-hand variant;
                // every other device type gets the generic picture.
                switch (PortInfo.FlowSettings.PrimaryDeviceId)
                {
                    case PrimaryDeviceType.ROUND_PIPE:
                    case PrimaryDeviceType.ARBITRARY_ROUND_PIPE:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Circular_conduit_96.bmp";
                    case PrimaryDeviceType.RECTANGULAR:
                    case PrimaryDeviceType.ARBITRARY_RECTANGULAR:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Rectangular_channel_96.bmp";
                    case PrimaryDeviceType.TRAPEZOID:
                    case PrimaryDeviceType.TRAPEZOID_LEFT:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Trapezoidal_channel_96.bmp";
                    case PrimaryDeviceType.U:
                    case PrimaryDeviceType.ARBITRARY_U_SHAPE:
                        return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/U-shaped_channel_96.bmp";
                }
                return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/GenericPrimDev.bmp";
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

        /// <summary>
        /// Virtual so a derived page can show its own text when FlowSettings.Validate fails.
        /// </summary>
        protected virtual string SettingsErrorMessage
        {
            get { return Resources.FS950_Dialogs_SetupWizardDialogs_FloToteSetupWizardDialog_PrimaryDeviceViewModel_ErrorMsg; }
        }
        #endregion

        #region Methods

        public override bool IsValid()
        {
            // Validation is delegated to the port's flow settings; success also clears any earlier
            // error.
            if (!PortInfo.FlowSettings.Validate())
            {
                ErrorMessage = SettingsErrorMessage;
                return false;
            }
            ErrorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Every flow settings change re-runs IsValid, keeping ErrorMessage current as the user
        /// edits device parameters.
        /// </summary>
        private void OnFlowSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Run our Validation with no updates.
            IsValid();
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                // Setting PortInfo to null removes the FlowSettings handler, so the settings
                // object no longer references this page.
                PortInfo = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
