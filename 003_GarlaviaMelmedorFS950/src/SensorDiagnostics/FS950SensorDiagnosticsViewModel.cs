/*
 * Picks the full-size sensor diagnostic view for the selected record, mirroring the small-view
 * selector but using the larger controls and the ISensorDiagnosticsView interface. Assigning
 * SelectedDiagnosticRecord notifies CurrentView. The CurrentView getter then filters by
 * instrument, maps the Sensor number to a control, creates that control once per view model
 * instance and gives it the record. Null records, other instruments and unlisted sensor numbers
 * yield null, so the host shows nothing.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FS950SensorDiagnosticsViewModel : Infrastructure.ViewModels.ViewModelBase
    {
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;

        /// <summary>
        /// Cached controls, each built on first request and kept for the life of this view model.
        /// </summary>
        private UserControl _sensorDiagFloDarView;
        private UserControl _sensorDiagAV9000View;
        private UserControl _sensorDiagUS9000View;
        private UserControl _sensorDiagFloToteView;
        private UserControl _sensorDiagPHView;
        private UserControl _sensorDiagBl9000View;

        private SensorDiagnosticRecord _selectedDiagnosticRecord;

        [ImportingConstructor]
        public FS950SensorDiagnosticsViewModel(Microsoft.Practices.Prism.Logging.ILoggerFacade logger)
        {
            _logger = logger;
            _logger.Log("Creating FS950SensorDiagnosticsViewModel.", Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.None);
        }

        public UserControl CurrentView
        {
            get
            {
                if (SelectedDiagnosticRecord == null)
                {
                    return null;
                }

                // A record from another instrument is ignored even when its sensor number would
                // match a case below.
                if (SelectedDiagnosticRecord.InstrumentId != Instrument.InstrumentId134)
                {
                    return null;
                }

                UserControl result = null;
                // Sensor 3 gives the FloDar view, 6 AV9000, 8 US9000, 4 FloTote, 9 PH and 10
                // Bl9000; any other value leaves result null.
                switch (SelectedDiagnosticRecord.Sensor)
                {
                    case 3:
                        result = SensorDiagFloDarView;
                        break;

                    case 6:
                        result = SensorDiagAV9000View;
                        break;

                    case 8:
                        result = SensorDiagUS9000View;
                        break;

                    case 4:
                        result = SensorDiagFloToteView;
                        break;

                    case 9:
                        result = SensorDiagPHView;
                        break;

                    case 10:
                        result = SensorDiagBl9000View;
                        break;
                }

                // A null result, or a control that lacks ISensorDiagnosticsView, ends here with no
                // view.
                ISensorDiagnosticsView viewModelView = result as ISensorDiagnosticsView;
                if (viewModelView == null)
                {
                    return null;
                }

                // Runs on every read that gets this far, so the cached control receives the latest
                // selected record before it is displayed.
                viewModelView.SelectedDiagnosticRecord = SelectedDiagnosticRecord;
               
                return viewModelView as UserControl;
            }
        }

        private UserControl SensorDiagFloDarView
        {
            get { return _sensorDiagFloDarView ?? (_sensorDiagFloDarView = new SensorDiagnosticFloDarView()); }
        }

        private UserControl SensorDiagAV9000View
        {
            get { return _sensorDiagAV9000View ?? (_sensorDiagAV9000View = new SensorDiagnosticAV9000View()); }
        }

        private UserControl SensorDiagUS9000View
        {
            get { return _sensorDiagUS9000View ?? (_sensorDiagUS9000View = new SensorDiagnosticUS9000View()); }
        }

        private UserControl SensorDiagFloToteView
        {
            get { return _sensorDiagFloToteView ?? (_sensorDiagFloToteView = new SensorDiagnosticFloToteView()); }
        }

        /// <summary>
        /// Like the other view properties, this creates the control only once; later reads return
        /// the same control.
        /// </summary>
        private UserControl SensorDiagPHView
        {
            get
            {
                return _sensorDiagPHView ?? (_sensorDiagPHView = new SensorDiagnosticPHView());
            }
        }

        private UserControl SensorDiagBl9000View
        {
            get { return _sensorDiagBl9000View ?? (_sensorDiagBl9000View = new SensorDiagnosticBl9000View()); }
        }

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return _selectedDiagnosticRecord; }

            set
            {
                _selectedDiagnosticRecord = value;
                OnPropertyChanged("SelectedDiagnosticRecord");
                // Raised after the field is stored, so the CurrentView getter sees the new record.
                OnPropertyChanged("CurrentView");
            }
        }
    }
}
