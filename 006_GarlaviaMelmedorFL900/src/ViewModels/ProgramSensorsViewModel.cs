/*
 * Chooses and hosts a programming view for each of four sensor ports, based on that port's sensor
 * type in IProgrammingData. Each port's cached type has a setter that disposes the old view,
 * builds a new one through CreatePortView, and raises the port's view, name and visibility
 * notifications. A weak PropertyChanged listener on the programming data re-runs that setter when
 * a PortNSensor property changes. OnSensorTypeUpdated then moves CurrentPortNumber to a port with
 * a valid sensor when the selected port has no view. Setting CurrentPortNumber swaps
 * CurrentPortView through UpdateCurrentPortInformation.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Dialogs.ProgramSettingsDialogs;
using Garlavia.Melmedor.FL900.ExtensionMethods;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ViewModels;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ViewModels
{
    /// <summary>
    /// View Model for programming the sensors
    /// </summary>
    public class ProgramSensorsViewModel : ViewModelBase, IDataErrorInfo
    {
        private readonly ILoggerFacade _logger;

        #region Private Members

        /// <summary>
        /// Selected port, 1 to 4, or -1 when none is selected; other values leave CurrentPortView
        /// unchanged.
        /// </summary>
        private int _currentPortNumber;
        private UserControl _currentPortView;

        /// <summary>
        /// Cached types start at None, so a port whose sensor is also None never passes the change
        /// check, never gets a view and stays hidden.
        /// </summary>
        private TNBLSensorTypes.eSensorTypeID _port1SensorType = TNBLSensorTypes.eSensorTypeID.None;
        private TNBLSensorTypes.eSensorTypeID _port2SensorType = TNBLSensorTypes.eSensorTypeID.None;
        private TNBLSensorTypes.eSensorTypeID _port3SensorType = TNBLSensorTypes.eSensorTypeID.None;
        private TNBLSensorTypes.eSensorTypeID _port4SensorType = TNBLSensorTypes.eSensorTypeID.None;

        #endregion // Private Members

        #region Constructor(s)

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="programmingData">Instance of programming data used by the viewmodel and the UI</param>
        public ProgramSensorsViewModel(IProgrammingData programmingData)
        {
            _logger = ServiceLocator.Current.GetInstance<ILoggerFacade>();

            // -1 matches no port in UpdateCurrentPortInformation, so CurrentPortView stays null
            // until a port is selected.
            CurrentPortNumber = -1;

            ProgrammingData = programmingData;

            // Ports are set up in order 1 to 4. Once an earlier port has become current with a
            // view, later calls find CurrentPortView non-null and keep that selection.
            Port1SensorType = ProgrammingData.Port1Sensor.SensorType;
            OnSensorTypeUpdated(1, Port1SensorType);
            
            Port2SensorType = ProgrammingData.Port2Sensor.SensorType;
            OnSensorTypeUpdated(2, Port2SensorType);

            Port3SensorType = ProgrammingData.Port3Sensor.SensorType;
            OnSensorTypeUpdated(3, Port3SensorType);

            Port4SensorType = ProgrammingData.Port4Sensor.SensorType;
            OnSensorTypeUpdated(4, Port4SensorType);

            // An empty property name subscribes to every property change. ReceiveWeakEvent handles
            // the calls, and Dispose removes the listener.
            PropertyChangedEventManager.AddListener(ProgrammingData, this, string.Empty);
        }

        #endregion // Constructor(s)

        #region Public Properties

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

        public IProgrammingData ProgrammingData
        { get; private set; }

        /// <summary>
        /// True when at least one port has a view, that is, when at least one sensor type is one
        /// CreatePortView builds a view for.
        /// </summary>
        public bool ArePortSettingsAvailable
        {
            get
            {
                return Port1View != null || Port2View != null || Port3View != null || Port4View != null;
            }
        }

        #region Port 1 Properties

        /// <summary>
        /// Set only by the constructor and ReceiveWeakEvent, from ProgrammingData.Port1Sensor;
        /// ports 2 to 4 follow the same pattern.
        /// </summary>
        private TNBLSensorTypes.eSensorTypeID Port1SensorType
        {
            get
            {
                return _port1SensorType;
            }
            set
            {
                // An unchanged type keeps the existing view, so a repeated notification does not
                // rebuild it.
                if (_port1SensorType == value)
                {
                    return;
                }

                // The old view is disposed before it is replaced, when it implements IDisposable.
                if (Port1View is IDisposable)
                {
                    ((IDisposable)Port1View).Dispose();
                }
                Port1View = CreatePortView(value, 1);

                // The field is updated only after the new view exists, so OnSensorTypeUpdated,
                // called after this setter, sees the type and view together.
                _port1SensorType = value;

                // Visibility and ArePortSettingsAvailable are derived from the view, so they are
                // raised along with it.
                OnPropertyChanged("Port1View");
                OnPropertyChanged("Port1Name");
                OnPropertyChanged("IsPort1Visible");
                OnPropertyChanged("ArePortSettingsAvailable");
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

        public string Port1Name
        {
            get
            {
                string name = TNBLDataSource.eDataSourceID.SENSOR_1.GetName();
                // Only types ordered after AmbientTemp in the enum append the sensor type name, as
                // "name (type)"; earlier types show the plain port name.
                if (ProgrammingData.Port1Sensor.SensorType > TNBLSensorTypes.eSensorTypeID.AmbientTemp)
                {
                    return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", name, TNBLSensorTypes.GetName(Port1SensorType));
                }
                return name;
            }
        }
        #endregion // Port 1 Properties

        #region Port 2 Properties

        private TNBLSensorTypes.eSensorTypeID Port2SensorType
        {
            get
            {
                return _port2SensorType;
            }
            set
            {
                if (_port2SensorType == value)
                {
                    return;
                }

                if (Port2View is IDisposable)
                {
                    ((IDisposable)Port2View).Dispose();
                }
                Port2View = CreatePortView(value, 2);

                _port2SensorType = value;

                OnPropertyChanged("Port2View");
                OnPropertyChanged("Port2Name");
                OnPropertyChanged("IsPort2Visible");
                OnPropertyChanged("ArePortSettingsAvailable");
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

        public string Port2Name
        {
            get
            {
                string name = TNBLDataSource.eDataSourceID.SENSOR_2.GetName();
                if (ProgrammingData.Port2Sensor.SensorType > TNBLSensorTypes.eSensorTypeID.AmbientTemp)
                {
                    return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", name, TNBLSensorTypes.GetName(Port2SensorType));
                }
                return name;
            }
        }
        #endregion // Port 2 Properties

        #region Port 3 Properties

        private TNBLSensorTypes.eSensorTypeID Port3SensorType
        {
            get
            {
                return _port3SensorType;
            }
            set
            {
                if (_port3SensorType == value)
                {
                    return;
                }

                if (Port3View is IDisposable)
                {
                    ((IDisposable)Port3View).Dispose();
                }
                Port3View = CreatePortView(value, 3);

                _port3SensorType = value;

                OnPropertyChanged("Port3View");
                OnPropertyChanged("Port3Name");
                OnPropertyChanged("IsPort3Visible");
                OnPropertyChanged("ArePortSettingsAvailable");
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

        public string Port3Name
        {
            get
            {
                string name = TNBLDataSource.eDataSourceID.SENSOR_3.GetName();
                if (ProgrammingData.Port3Sensor.SensorType > TNBLSensorTypes.eSensorTypeID.AmbientTemp)
                {
                    return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", name, TNBLSensorTypes.GetName(Port3SensorType));
                }
                return name;
            }
        }
        #endregion // Port 3 Properties

        #region Port 4 Properties

        private TNBLSensorTypes.eSensorTypeID Port4SensorType
        {
            get
            {
                return _port4SensorType;
            }
            set
            {
                if (_port4SensorType == value)
                {
                    return;
                }

                if (Port4View is IDisposable)
                {
                    ((IDisposable)Port4View).Dispose();
                }
                Port4View = CreatePortView(value, 4);

                _port4SensorType = value;

                OnPropertyChanged("Port4View");
                OnPropertyChanged("Port4Name");
                OnPropertyChanged("IsPort4Visible");
                OnPropertyChanged("ArePortSettingsAvailable");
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

        public string Port4Name
        {
            get
            {
                string name = TNBLDataSource.eDataSourceID.SENSOR_4.GetName();
                if (ProgrammingData.Port4Sensor.SensorType > TNBLSensorTypes.eSensorTypeID.AmbientTemp)
                {
                    return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", name, TNBLSensorTypes.GetName(Port4SensorType));
                }
                return name;
            }
        }
        #endregion // Port 4 Properties

        #endregion // Public Properties

        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Unsubscribes from ProgrammingData using the same empty property name that
                    // was used to subscribe.
                    PropertyChangedEventManager.RemoveListener(ProgrammingData, this, string.Empty);
                }
            }
            base.Dispose(disposing);
        }

        #endregion IDisposable Support

        #region Private Methods

        //Based on sensor type this routine returns the user controls to be used during programming
        private UserControl CreatePortView(TNBLSensorTypes.eSensorTypeID sensorType, byte portNumber)
        {
            // Stays null for every sensor type not listed below, which hides the port; each view
            // receives the shared ProgrammingData and its own port number.
            UserControl retVal = null;

            switch (sensorType)
            {
                case TNBLSensorTypes.eSensorTypeID.FloDar:
                    retVal = new FloDarProgramSettingsDialogView(ProgrammingData, portNumber);
                    break;
                case TNBLSensorTypes.eSensorTypeID.FloTote3:
                    retVal = new FloToteProgramSettingsDialogView(ProgrammingData, portNumber);
                    break;
                case TNBLSensorTypes.eSensorTypeID.AV9000:
                    retVal = new AV9000ProgramSettingsDialogView(ProgrammingData, portNumber);
                    break;
                case TNBLSensorTypes.eSensorTypeID.IM9001:
                    retVal = new IM9001ProgramSettingsDialogView(ProgrammingData, portNumber);
                    break;
                case TNBLSensorTypes.eSensorTypeID.US9000:
                    retVal = new US9000ProgramSettingsDialogView(ProgrammingData, portNumber);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Handles weak PropertyChanged events from ProgrammingData. Returns false for other event
        /// types or senders, and true for any property change from an IProgrammingData, including
        /// the ones it ignores.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            PropertyChangedEventArgs propArgs = e as PropertyChangedEventArgs;
            if (propArgs == null)
            {
                return false;
            }

            if (!(sender is IProgrammingData))
            {
                return false;
            }

            // Only PortNSensor changes rebuild a port. Each re-reads the sensor type, updates the
            // cached type and view, then re-checks the current selection.
            switch (propArgs.PropertyName)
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
        /// If the changed port is the selected one, CurrentPortView takes its new view. If no view
        /// is selected afterwards, the selection is reset and the highest-numbered port with a
        /// valid type wins, because each later check overwrites CurrentPortNumber. With ports 1 and
        /// 3 valid and ports 2 and 4 None, port 3 is selected.
        /// </summary>
        private void OnSensorTypeUpdated(int portNumber, TNBLSensorTypes.eSensorTypeID sensorType)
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

            if (CurrentPortView == null)
            {
                // If no port has a valid type, the selection ends at -1 with no view. Each
                // assignment below also sets CurrentPortView through UpdateCurrentPortInformation.
                CurrentPortNumber = -1;
                CurrentPortView = null;

                // IsSensorValid checks the type, not the view, so a port with a valid type but no
                // view from CreatePortView can be selected with a null CurrentPortView.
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
        /// Unknown, None and Wind are rejected; every other type counts as valid for selection.
        /// </summary>
        private bool IsSensorValid(TNBLSensorTypes.eSensorTypeID sensorType)
        {
            switch (sensorType)
            {
                case TNBLSensorTypes.eSensorTypeID.Unknown:
                case TNBLSensorTypes.eSensorTypeID.None:
                case TNBLSensorTypes.eSensorTypeID.Wind:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Numbers outside 1 to 4, such as -1, leave CurrentPortView as it was.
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
            }
        }

        #endregion // Private Methods

        #region IDataErrorInfo Implementation

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// No property is ever reported as invalid, and Error is also always null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        #endregion // IDataErrorInfo Implementation
    }
}
