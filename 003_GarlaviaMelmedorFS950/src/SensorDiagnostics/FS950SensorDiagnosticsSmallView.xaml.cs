/*
 * A user control exported to MEF under the Instrument.strInstrumentId134 contract name as an
 * ISensorDiagnosticsSmallView, with a new instance made for each import. Its DataContext is the
 * imported small view model. The selected diagnostic record is not stored here but passed straight
 * through to that view model, which picks the sensor-specific small view.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    [Export(Instrument.strInstrumentId134, typeof(ISensorDiagnosticsSmallView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FS950SensorDiagnosticsSmallView : UserControl, ISensorDiagnosticsSmallView
    {
        private const string _strInstrumentId = Instrument.strInstrumentId134;
        private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;

        [ImportingConstructor]
        public FS950SensorDiagnosticsSmallView(Microsoft.Practices.Prism.Logging.ILoggerFacade logger)
        {
            InitializeComponent();
            _logger = logger;
            _logger.Log("Creating FS950SensorDiagnosticsSmallView.", Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.None);
        }

        [Import]
        public FS950SensorDiagnosticsSmallViewModel ViewModel
        {
            get { return DataContext as FS950SensorDiagnosticsSmallViewModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Reads and writes through ViewModel, so the import must already have set DataContext when
        /// this is used.
        /// </summary>
        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set { ViewModel.SelectedDiagnosticRecord = value; }
        }
    }
}
