/*
 * Backs the wizard page where a primary device is chosen for one sensor port. The constructor
 * picks the port's SensorPortManager and builds the list of devices its sensor type supports. It
 * then selects the device already stored in the flow settings, or else the first one. Each
 * selection goes through PrimaryDeviceSelectedIndex. Except on the first selection, that setter
 * resets and reseeds the flow settings, then swaps in a new device view and refreshes the channel
 * image. Flow settings changes are revalidated as they happen, and Dispose detaches that listener.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.PrimaryDevice;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Microsoft.Practices.Prism.Logging;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// View Model that provides data, State Management, and UI logic for the setup wizard "PrimaryDevice" page.
    /// </summary>
    public class PrimaryDeviceViewModel : WizardPageViewModelBase
    {
        #region Private Member Variables
        /// <summary>
        /// Backing field for PortInfo; its setter moves the FlowSettings change subscription
        /// whenever this is replaced.
        /// </summary>
        private SensorPortManager _portManager;
        /// <summary>
        /// Index of the current selection in PrimaryDeviceList, -1 until one is made; the index
        /// setter also uses it to ignore repeated selections.
        /// </summary>
        private int _previousSelectedIndex;
        /// <summary>
        /// Backing field for PrimaryDeviceView; a non-null value tells the index setter that an
        /// earlier device must be torn down first.
        /// </summary>
        private UserControl _selectedPrimaryDevice;
        private List<PrimaryDeviceInfo> _primaryDeviceList;
        private string _errorMessage;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PrimaryDeviceViewModel"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="setupWizardData">Setup wizard data.</param>
        public PrimaryDeviceViewModel(SetupWizardViewModelBase owner, WizardData setupWizardData) : base(owner)
        {
            SetupWizardData = setupWizardData;
            _previousSelectedIndex = -1;

            // Picks this port's sensor settings from the shared programming data; ports outside 1
            // to 4 throw InvalidDataException. Assigning PortInfo also subscribes to its flow
            // settings changes.
            switch (Owner.PortNumber)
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

            // The list depends on this port's sensor type; a sensor with no supported devices (null)
            // gets an empty list and no selection, as in the program settings dialogs.
            PrimaryDeviceList = PrimaryDevices.GetSupportedPrimaryDevices( PortInfo.SensorType, 0 ) ?? new List<PrimaryDeviceInfo>();

            // Finds the stored device in the list. With three devices and the stored id at index
            // 1, the setter runs with 1 and the loop stops. With no match, count ends at 3, is
            // reset to 0 and the first device is selected. With an empty list nothing is selected
            // and the index stays -1.
            var count = 0;
            foreach (var primDev in PrimaryDeviceList)
            {
                if (primDev.Type == PortInfo.FlowSettings.PrimaryDeviceId)
                {
                    PrimaryDeviceSelectedIndex = count;
                    break;
                }

                count += 1;
            }

            if (count == PrimaryDeviceList.Count)
            {
                count = 0;
            }
            // When a match already set this index, this second call returns early because the
            // value is unchanged.
            if (PrimaryDeviceList.Count > 0)
            {
                PrimaryDeviceSelectedIndex = count;
            }

            // Initialize the velocity input source combobox.
            VelocityInputPortList = new List<VelocitySourceComparable>();
            // The internal source comes first; the loop then adds the port sources, skipping the
            // one whose integer value equals this wizard's port number.
            VelocityInputPortList.Add(new VelocitySourceComparable(VelocityInputSourceType.A0Internal));

            for (var port = VelocityInputSourceType.A1__Ai1; port <= VelocityInputSourceType.A4__Ai4; port++)
            {
                if (SetupWizardData.PortNumber != (int)port)
                {
                    VelocityInputPortList.Add(new VelocitySourceComparable(port));
                }
            }
        }

        /// <summary>
        /// Gets the setup wizard data.
        /// </summary>
        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// Gets the sensor port settings.
        /// </summary>
        private SensorPortManager PortInfo
        {
            get
            {
                return _portManager;
            }

            set
            {
                // Unsubscribes from the old manager before swapping, so a replaced or released
                // manager no longer calls back into this view model; assigning null, as Dispose
                // does, only unsubscribes.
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

        /// <summary>
        /// Gets or sets the selected primary device selected index.
        /// </summary>
        public int PrimaryDeviceSelectedIndex
        {
            get
            {
                return _previousSelectedIndex;
            }
            set
            {
                // Stays true only while no device view exists yet, that is on the constructor's
                // first selection, so the stored flow settings are kept instead of being cleared.
                var isInitializing = true;
                
                // Re-selecting the current index does nothing, so no settings are reset. An index
                // outside PrimaryDeviceList makes the log lookup below throw before any state
                // changes.
                if (value == _previousSelectedIndex)
                {
                    return;
                }

                // Logging
                var str = string.Format("'{0}' selected for the {1} on port {2}",
                            PrimaryDeviceList[value].Name,
                            PortInfo.SensorType,
                            SetupWizardData.PortNumber);
                AppLogger.Log(str, Category.Info, Priority.Low);

                // The old view's DataContext is detached and disposed before the settings are
                // reset; the cast requires it to implement IDisposable, and a null DataContext is
                // skipped.
                if (_selectedPrimaryDevice != null)
                {
                    // Clean up the previous primary device's resources.
                    var oldDataContext = (IDisposable)_selectedPrimaryDevice.DataContext;
                    _selectedPrimaryDevice.DataContext = null;
                    if (oldDataContext != null)
                    {
                        oldDataContext.Dispose();  
                    }
                    isInitializing = false;
                }

                if (!isInitializing)
                {
                    // Switching devices discards the previous device's flow settings before the
                    // new defaults are written.
                    PortInfo.FlowSettings.Clear();
                }

                // On the first selection this is the only flow setting written; when the stored id
                // had no match, it becomes the first device's type while the other flow settings
                // stay as they were.
                PortInfo.FlowSettings.PrimaryDeviceId = _primaryDeviceList[value].Type;
                if (!isInitializing)
                {
                    // Only do when in Un-initializing mode
                    var pdInit = PrimaryDeviceInitializer.Initialize( PortInfo.FlowSettings.PrimaryDeviceId );
                    // Seeds MaxLevel and the five device arguments from the initializer's defaults
                    // for the new device type.
                    PortInfo.FlowSettings.MaxLevel = pdInit.MaxLevel;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue1 = pdInit.Arg1;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue2 = pdInit.Arg2;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue3 = pdInit.Arg3;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue4 = pdInit.Arg4;
                    PortInfo.FlowSettings.PrimaryDeviceArgumentValue5 = pdInit.Arg5;
                }

                // Create the view.i.e an instance of primary device and sets it's DataContext
                PrimaryDeviceView = PrimaryDevices.CreateView( _primaryDeviceList[value].Type, SetupWizardData.WizardProgrammingData, (byte)SetupWizardData.PortNumber );
                // Recorded only after the new view exists, so the getter and the early-return
                // check reflect the completed switch.
                _previousSelectedIndex = value;

                // ChannelImageSource reads PrimaryDeviceId, which has just changed.
                OnPropertyChanged("ChannelImageSource");
                // Cleared last because the flow setting writes above can raise PropertyChanged,
                // which runs IsValid and may set an error message for the half-updated settings.
                ErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the selected primary device view.
        /// </summary>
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

        /// <summary>
        /// Gets the supported primary device list.
        /// </summary>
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
        /// Gets the image source for the selected channel type.
        /// </summary>
        public string ChannelImageSource
        {
            get
            {
                // Standard and custom variants of a shape share one picture; any other device id
                // gets the generic image.
                switch (PortInfo.FlowSettings.PrimaryDeviceId)
                {
                    case PrimaryDeviceType.StandardRound:
                    case PrimaryDeviceType.CustomRound: 
                        return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Circular_conduit_96.bmp"; 
                    case PrimaryDeviceType.StandardRectangular:
                    case PrimaryDeviceType.CustomRectangular:
                        return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Rectangular_channel_96.bmp"; 
                    case PrimaryDeviceType.StandardTrapezoidal:
                    case PrimaryDeviceType.CustomTrapezoidal:
                        return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/Trapezoidal_channel_96.bmp"; 
                    case PrimaryDeviceType.StandardArched:
                    case PrimaryDeviceType.CustomArched:
                        return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/U-shaped_channel_96.bmp"; 
                    default:
                        return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/GenericPrimDev.bmp"; 
                }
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
        /// Gets the list of possible velocity input ports.
        /// </summary>
        public List<VelocitySourceComparable> VelocityInputPortList { get;  private set; }

        /// <summary>
        /// Gets or sets the selected VelocityInputPort.
        /// </summary>
        public VelocitySourceComparable SelectedVelocityInputPort
        {
            get
            {
                // Returns null when the stored source id matches no entry, for example this port's
                // own input, which the constructor leaves out of the list.
                return VelocityInputPortList.Where(x => x.VelocityInputPort == PortInfo.FlowSettings.VelocityInputSourceId).FirstOrDefault();
            }

            set
            {
                // A null value throws here, since its VelocityInputPort is read.
                PortInfo.FlowSettings.VelocityInputSourceId = value.VelocityInputPort;
                OnPropertyChanged("SelectedVelocityInputPort");
            }
        }

        /// <summary>
        /// Validate the page.
        /// </summary>
        /// <returns>True value indicates the current page is valid and false value indicates the page is invalid.</returns>
        public override bool IsValid()
        {
             // Validity rests wholly on FlowSettings.Validate; the resource message is shown on
             // failure and cleared on success.
             if (!PortInfo.FlowSettings.Validate())
             {
                 ErrorMessage = Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_PrimaryDeviceViewModel_ErrorMsg;
                return false;
             }

             ErrorMessage = string.Empty;
            return true;
        }

        #region Event Handlers
        private void OnFlowSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // Revalidates on every flow setting change so ErrorMessage follows each edit; the
            // returned result is discarded.
            IsValid();
        }
        #endregion

        /// <summary>
        /// Releasing PortInfo through its setter unsubscribes OnFlowSettingsChanged, so the shared
        /// flow settings stop holding this view model; this is skipped if already disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Chk Dispose flag to see if already called.
            if (!Disposed)
            {
                // Release managed resources.
                PortInfo = null;
            }
            // Call the base class's Dispose.
            base.Dispose(disposing);
        }
    }
}
