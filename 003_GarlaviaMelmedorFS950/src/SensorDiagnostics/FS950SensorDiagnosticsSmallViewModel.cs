/*
 * Chooses which sensor-specific small diagnostic view to show for the selected record. Setting
 * SelectedDiagnosticRecord raises change notifications for itself and for CurrentView. A bound
 * CurrentView is then re-read; its getter checks the record's instrument, maps the record's Sensor
 * number to a view, creates that view on first use and hands it the same record. Each view is
 * cached per view model instance, so switching back to a sensor reuses the earlier control. Null
 * records, records for other instruments and unmapped sensors produce no view.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FS950SensorDiagnosticsSmallViewModel : Infrastructure.ViewModels.ViewModelBase
    {
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;

        /// <summary>
        /// Lazily created controls, one per supported sensor; each stays null until its sensor is
        /// first selected.
        /// </summary>
        private UserControl _sensorDiagFloDarSmallView;
        private UserControl _sensorDiagAV9000SmallView;
        private UserControl _sensorDiagUS9000SmallView;
        private UserControl _sensorDiagFloToteSmallView;
        private UserControl _sensorDiagPhSmallView;
        private UserControl _sensorDiagBl9000SmallView;

        private SensorDiagnosticRecord _selectedDiagnosticRecord;

        [ImportingConstructor]
        public FS950SensorDiagnosticsSmallViewModel(Microsoft.Practices.Prism.Logging.ILoggerFacade logger)
        {
            _logger = logger;
            _logger.Log("Creating FS950SensorDiagnosticsSmallViewModel.", Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.None);
        }

        public UserControl CurrentView
        {
            // Re-evaluated on every read, and each read pushes the current record into the chosen
            // view again.
            get
            {
                if (SelectedDiagnosticRecord == null)
                {
                    return null;
                }

                // Records whose InstrumentId differs from Instrument.InstrumentId134 get no view
                // here.
                if (SelectedDiagnosticRecord.InstrumentId != Instrument.InstrumentId134)
                {
                    return null;
                }

                UserControl result = null;
                // Sensor numbers that are not listed, for example 5, leave result null, and the
                // getter then returns null below.
                switch (SelectedDiagnosticRecord.Sensor)
                {
                    case 3:
                        result = SensorDiagFloDarSmallView;
                        break;

                    case 6:
                        result = SensorDiagAV9000SmallView;
                        break;

                    case 8:
                        result = SensorDiagUS9000SmallView;
                        break;

                    case 4:
                        result = SensorDiagFloToteSmallView;
                        break;

                    case 9:
                        result = SensorDiagPhSmallView;
                        break;

                    case 10:
                        result = SensorDiagBl9000SmallView;
                        break;
                }

                // The cast also covers a control that does not implement the small-view interface;
                // in that case nothing is shown.
                ISensorDiagnosticsSmallView viewModelView = result as ISensorDiagnosticsSmallView;
                if (viewModelView == null)
                {
                    return null;
                }

                // Passing the record here gives the child view its data before the control is
                // returned for display.
                viewModelView.SelectedDiagnosticRecord = SelectedDiagnosticRecord;

                return viewModelView as UserControl;
            }
        }

        private UserControl SensorDiagFloDarSmallView
        {
            get { return _sensorDiagFloDarSmallView ?? (_sensorDiagFloDarSmallView = new SensorDiagnosticFloDarSmallView()); }
        }

        private UserControl SensorDiagAV9000SmallView
        {
            get { return _sensorDiagAV9000SmallView ?? (_sensorDiagAV9000SmallView = new SensorDiagnosticAV9000SmallView()); }
        }

        private UserControl SensorDiagUS9000SmallView
        {
            get { return _sensorDiagUS9000SmallView ?? (_sensorDiagUS9000SmallView = new SensorDiagnosticUS9000SmallView()); }
        }

        private UserControl SensorDiagFloToteSmallView
        {
            get { return _sensorDiagFloToteSmallView ?? (_sensorDiagFloToteSmallView = new SensorDiagnosticFloToteSmallView()); }
        }

        private UserControl SensorDiagPhSmallView
        {
            get { return _sensorDiagPhSmallView ?? (_sensorDiagPhSmallView = new SensorDiagnosticPHSmallView()); }
        }

        private UserControl SensorDiagBl9000SmallView
        {
            get { return _sensorDiagBl9000SmallView ?? (_sensorDiagBl9000SmallView = new SensorDiagnosticBl9000SmallView()); }
        }

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return _selectedDiagnosticRecord; }

            set
            {
                _selectedDiagnosticRecord = value;
                OnPropertyChanged("SelectedDiagnosticRecord");
                // CurrentView has no setter of its own, so this notification is what makes
                // bindings fetch the new view.
                OnPropertyChanged("CurrentView");
            }
        }
    }
}
