/*
 * A user control exported to MEF under the Instrument.strInstrumentId134 contract name as an
 * ISensorDiagnosticsView, with a new instance for each import. Its DataContext is the imported
 * full-size view model. The selected record is passed straight through to that view model rather
 * than stored here.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    [Export(Instrument.strInstrumentId134, typeof(ISensorDiagnosticsView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FS950SensorDiagnosticsView : UserControl, ISensorDiagnosticsView
    {
        private const string _strInstrumentId = Instrument.strInstrumentId134;
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;

        [ImportingConstructor]
        public FS950SensorDiagnosticsView(Microsoft.Practices.Prism.Logging.ILoggerFacade logger)
        {
            InitializeComponent();
            _logger = logger;
            _logger.Log("Creating FS950SensorDiagnosticsView.", Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.None);
        }

        [Import]
        public FS950SensorDiagnosticsViewModel ViewModel
        {
            get { return DataContext as FS950SensorDiagnosticsViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Goes through ViewModel, so DataContext must already hold the imported view model when
        /// this is used.
        /// </summary>
        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set { ViewModel.SelectedDiagnosticRecord = value; }
        }
    }
}
