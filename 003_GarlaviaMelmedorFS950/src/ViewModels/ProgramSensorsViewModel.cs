/*
 * Shows sensor settings for four ports of a programming model. For each port it keeps the sensor
 * type, builds a settings control for that type, and exposes the control with a display name and a
 * visibility flag. Sensor types are read from IProgrammingData in the constructor. They are read
 * again whenever the model raises PropertyChanged for a PortNSensor property, which arrives
 * through a weak-event listener. Each type change disposes the old control and creates a new one.
 * OnSensorTypeUpdated then keeps CurrentPortNumber and CurrentPortView on a port with a usable
 * sensor, falling back to the highest-numbered one. Dispose removes the listener.
 */
namespace Garlavia.Melmedor.FS950.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using Modbus.Garlavia.FS950.Enumerations;
    using Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs;
    using Garlavia.Melmedor.FS950.ExtensionMethods;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.Infrastructure.ViewModels;

    public class ProgramSensorsViewModel : ViewModelBase, IDataErrorInfo
    {
        private readonly ILoggerFacade _logger;
        /// <summary>
        /// -1 means no port is selected, and 1 to 4 select that port.
        /// </summary>
        private int _currentPortNumber;
        /// <summary>
        /// Can be null even while a port is selected, because a port whose sensor type has no
        /// settings control has a null view.
        /// </summary>
        private UserControl _currentPortView;
        #region Constructors

        /// <summary>
        /// Order matters here: ProgrammingData has to be assigned before any port setter runs, and
        /// the model listener is registered only after the initial sync.
        /// </summary>
        public ProgramSensorsViewModel(IProgrammingData programmingData)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            // Assigning through the property runs UpdateCurrentPortInformation, which takes the
            // default case and returns, so nothing reads ProgrammingData before it is assigned.
            CurrentPortNumber = -1;
            ProgrammingData = programmingData;
            // The field starts at None, so the setter only builds a view when the model reports a
            // type other than None. CreatePortView passes ProgrammingData into the new view, which
            // is why ProgrammingData is set on the line above.
            Port1SensorType = ProgrammingData.Port1Sensor.SensorType;
            OnSensorTypeUpdated(1, Port1SensorType);
            Port2SensorType = ProgrammingData.Port2Sensor.SensorType;
            OnSensorTypeUpdated(2, Port2SensorType);
            Port3SensorType = ProgrammingData.Port3Sensor.SensorType;
            OnSensorTypeUpdated(3, Port3SensorType);
            Port4SensorType = ProgrammingData.Port4Sensor.SensorType;
            OnSensorTypeUpdated(4, Port4SensorType);

            // String.Empty subscribes to every property change on the model. Changes made before
            // this point are not delivered, which is why the four ports are read directly above.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, String.Empty);
        }

        #endregion

        #region Members

        /// <summary>
        /// The setter has no equality check, so assigning the current number again still raises the
        /// notification and reloads CurrentPortView from that port's present view.
        /// </summary>
        public int CurrentPortNumber
        {
            get
            {
                return _currentPortNumber;
            }
            set
            {
                _currentPortNumber = value;
                OnPropertyChanged("CurrentPortNumber");

                UpdateCurrentPortInformation();
            }
        }

        public UserControl CurrentPortView
        {
            get
            {
                return _currentPortView;
            }
            set
            {
                _currentPortView = value;
                OnPropertyChanged("CurrentPortView");
            }
        }

        public IProgrammingData ProgrammingData { get; private set; }
        #region model

        /// <summary>
        /// True as soon as any one port has a settings control.
        /// </summary>
        public bool ArePortSettingsAvailable
        {
            get
            {
                return ((Port1View != null) || (Port2View != null) || (Port3View != null) || (Port4View != null));
            }
        }
        #endregion

        #region Port 1

        private SensorType _port1SensorType = SensorType.None;
        /// <summary>
        /// The body runs only when the value changes, so a repeated model notification does not
        /// rebuild the control. The old view is disposed before it is replaced, and the field is
        /// stored after CreatePortView returns. The notifications come last, so bindings for the
        /// name and visibility read the new type.
        /// </summary>
        private SensorType Port1SensorType
        {
            get
            {
                return _port1SensorType;
            }
            set
            {
                if (_port1SensorType != value)
                {
                    var d = Port1View as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                    Port1View = CreatePortView(value, 1);
                    _port1SensorType = value;
                    OnPropertyChanged("Port1View");
                    OnPropertyChanged("Port1Name");
                    OnPropertyChanged("IsPort1Visible");
                    OnPropertyChanged("ArePortSettingsAvailable");
                }
            }
        }

        public UserControl Port1View { get; private set; }

        public bool IsPort1Visible
        {
            get
            {
                return Port1View != null;
            }
        }

        /// <summary>
        /// The label is the enum name of ChannelSourceType.Port1. When the model's sensor type is
        /// ordered above Unsupported, the sensor's GetName text is appended in parentheses. The
        /// model is tested but the cached field is shown; the two match after each update because
        /// the setter copies the model's value.
        /// </summary>
        public string Port1Name
        {
            get
            {
                string port1Label = Enum.GetName(typeof(ChannelSourceType), ChannelSourceType.Port1);
                if (ProgrammingData.Port1Sensor.SensorType > SensorType.Unsupported)
                {
                    return string.Format("{0} ({1})", port1Label, Port1SensorType.GetName());
                }
                else
                {
                    return port1Label;
                }
            }
        }
        #endregion
        #region Port 2

        private SensorType _port2SensorType = SensorType.None;
        /// <summary>
        /// Works like Port1SensorType, but for port 2 and its own view.
        /// </summary>
        private SensorType Port2SensorType
        {
            get
            {
                return _port2SensorType;
            }
            set
            {
                if (_port2SensorType != value)
                {
                    var d = Port2View as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                    Port2View = CreatePortView(value, 2);
                    _port2SensorType = value;
                    OnPropertyChanged("Port2View");
                    OnPropertyChanged("Port2Name");
                    OnPropertyChanged("IsPort2Visible");
                    OnPropertyChanged("ArePortSettingsAvailable");
                }
            }
        }

        public UserControl Port2View { get; private set; }

        public bool IsPort2Visible
        {
            get
            {
                return Port2View != null;
            }
        }

        /// <summary>
        /// Built the same way as Port1Name, using port 2's model sensor and cached type.
        /// </summary>
        public string Port2Name
        {
            get
            {
                string port2Label = Enum.GetName(typeof(ChannelSourceType), ChannelSourceType.Port2);
                if (ProgrammingData.Port2Sensor.SensorType > SensorType.Unsupported)
                {
                    return string.Format("{0} ({1})", port2Label, Port2SensorType.GetName());
                }
                else
                {
                    return port2Label;
                }
            }
        }
        #endregion
        #region Port 3

        private SensorType _port3SensorType = SensorType.None;
        /// <summary>
        /// Works like Port1SensorType, but for port 3 and its own view.
        /// </summary>
        private SensorType Port3SensorType
        {
            get
            {
                return _port3SensorType;
            }
            set
            {
                if (_port3SensorType != value)
                {
                    var d = Port3View as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                    Port3View = CreatePortView(value, 3);
                    _port3SensorType = value;
                    OnPropertyChanged("Port3View");
                    OnPropertyChanged("Port3Name");
                    OnPropertyChanged("IsPort3Visible");
                    OnPropertyChanged("ArePortSettingsAvailable");
                }
            }
        }

        public UserControl Port3View { get; private set; }

        public bool IsPort3Visible
        {
            get
            {
                return Port3View != null;
            }
        }

        /// <summary>
        /// Built the same way as Port1Name, using port 3's model sensor and cached type.
        /// </summary>
        public string Port3Name
        {
            get
            {
                string port3Label = Enum.GetName(typeof(ChannelSourceType), ChannelSourceType.Port3);
                if (ProgrammingData.Port3Sensor.SensorType > SensorType.Unsupported)
                {
                    return string.Format("{0} ({1})", port3Label, Port3SensorType.GetName());
                }
                else
                {
                    return port3Label;
                }
            }
        }
        #endregion
        #region Port 4

        private SensorType _port4SensorType = SensorType.None;
        /// <summary>
        /// Works like Port1SensorType, but for port 4 and its own view.
        /// </summary>
        private SensorType Port4SensorType
        {
            get
            {
                return _port4SensorType;
            }
            set
            {
                if (_port4SensorType != value)
                {
                    var d = Port4View as IDisposable;
                    if (d != null)
                    {
                        d.Dispose();
                    }
                    Port4View = CreatePortView(value, 4);
                    _port4SensorType = value;
                    OnPropertyChanged("Port4View");
                    OnPropertyChanged("Port4Name");
                    OnPropertyChanged("IsPort4Visible");
                    OnPropertyChanged("ArePortSettingsAvailable");
                }
            }
        }

        public UserControl Port4View { get; private set; }

        public bool IsPort4Visible
        {
            get
            {
                return Port4View != null;
            }
        }

        /// <summary>
        /// Built the same way as Port1Name, using port 4's model sensor and cached type.
        /// </summary>
        public string Port4Name
        {
            get
            {
                string port4Label = Enum.GetName(typeof(ChannelSourceType), ChannelSourceType.Port4);
                if (ProgrammingData.Port4Sensor.SensorType > SensorType.Unsupported)
                {
                    return string.Format("{0} ({1})", port4Label, Port4SensorType.GetName());
                }
                else
                {
                    return port4Label;
                }
            }
        }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// The Disposed guard means the listener is removed only on the first explicit dispose,
        /// while base.Dispose is called every time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    /* dispose of managed resources */
                    PropertyChangedEventManager.RemoveListener(ProgrammingData, this, String.Empty);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Six sensor types get a settings control, each built with the shared model and the port
        /// number. Any other value, including None, returns null, which leaves that port hidden.
        /// </summary>
        private UserControl CreatePortView(SensorType sensorType, byte portNumber)
        {
            switch (sensorType)
            {
                case SensorType.FloTote_ID:
                    return new FloToteProgramSettingsDialogView(ProgrammingData, portNumber);
                case SensorType.FloDar:
                    return new FloDarProgramSettingsDialogView(ProgrammingData, portNumber);
                case SensorType.AV9000:
                    return new AV9000ProgramSettingsDialogView(ProgrammingData, portNumber);
                case SensorType.US9000:
                    return new US9000ProgramSettingsDialogView(ProgrammingData, portNumber);
                case SensorType.pH:
                    return new pHProgramSettingsDialogView(ProgrammingData, portNumber);
                case SensorType.BL9000:
                    return new BL9000ProgramSettingsDialogView(ProgrammingData, portNumber);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns false when the arguments are not PropertyChangedEventArgs or the sender is not
        /// an IProgrammingData. Otherwise it returns true, even for property names it ignores. The
        /// sender's type is checked, but the new values are always read from the ProgrammingData
        /// property.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var propertyChangedArgs = e as PropertyChangedEventArgs;
            if (propertyChangedArgs == null)
            {
                return false;
            }

            if (!(sender is IProgrammingData))
            {
                return false;
            }

            switch (propertyChangedArgs.PropertyName)
            {
                case "Port1Sensor":
                    Port1SensorType = ProgrammingData.Port1Sensor.SensorType;
                    OnSensorTypeUpdated(1, Port1SensorType);
                    break;

                case "Port2Sensor":
                    Port2SensorType = ProgrammingData.Port2Sensor.SensorType;
                    OnSensorTypeUpdated(2, Port2SensorType);
                    break;

                case "Port3Sensor":
                    Port3SensorType = ProgrammingData.Port3Sensor.SensorType;
                    OnSensorTypeUpdated(3, Port3SensorType);
                    break;

                case "Port4Sensor":
                    Port4SensorType = ProgrammingData.Port4Sensor.SensorType;
                    OnSensorTypeUpdated(4, Port4SensorType);
                    break;
            }

            return true;
        }

        /// <summary>
        /// First, if the changed port is the selected one, CurrentPortView is refreshed from that
        /// port's possibly new view. If no view is shown after that, the selection is rebuilt from
        /// scratch.
        /// </summary>
        void OnSensorTypeUpdated(int portNumber, SensorType sensorType)
        {
            if (portNumber == CurrentPortNumber)
            {
                switch (portNumber)
                {
                    case 1:
                        CurrentPortView = Port1View;
                        break;
                    case 2:
                        CurrentPortView = Port2View;
                        break;
                    case 3:
                        CurrentPortView = Port3View;
                        break;
                    case 4:
                        CurrentPortView = Port4View;
                        break;
                }
            }

            // Every valid port overwrites the one before it, so the highest-numbered valid port
            // wins. Example: ports 1 and 3 valid, ports 2 and 4 None. CurrentPortNumber is set to
            // 1 and then to 3, and each assignment reloads the view, so CurrentPortView ends as
            // Port3View.
            if (CurrentPortView == null)
            {
                // Clearing first means that if no port qualifies, the selection ends at -1 with no
                // view.
                CurrentPortNumber = -1;
                CurrentPortView = null;
                if (IsSensorValid(Port1SensorType))
                {
                    CurrentPortNumber = 1;
                }
                if (IsSensorValid(Port2SensorType))
                {
                    CurrentPortNumber = 2;
                }
                if (IsSensorValid(Port3SensorType))
                {
                    CurrentPortNumber = 3;
                }
                if (IsSensorValid(Port4SensorType))
                {
                    CurrentPortNumber = 4;
                }
            }
        }

        /// <summary>
        /// Only None and Unknown are rejected. A type with no settings control still passes, so the
        /// chosen port can have a null view.
        /// </summary>
        private bool IsSensorValid(SensorType sensorType)
        {
            if (sensorType == SensorType.None || sensorType == SensorType.Unknown)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any number outside 1 to 4, such as -1, leaves CurrentPortView as it was.
        /// </summary>
        private void UpdateCurrentPortInformation()
        {
            switch (CurrentPortNumber)
            {
                case 1:
                    CurrentPortView = Port1View;
                    break;
                case 2:
                    CurrentPortView = Port2View;
                    break;
                case 3:
                    CurrentPortView = Port3View;
                    break;
                case 4:
                    CurrentPortView = Port4View;
                    break;
                default:
                    return;
            }
        }

        #endregion

        #region ValidationErrors

        /// <summary>
        /// Both IDataErrorInfo members return null, so bindings that check this interface never see
        /// a validation error.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }

        #endregion
    }
}
