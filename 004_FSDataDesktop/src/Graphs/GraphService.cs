using System;
using System.ComponentModel.Composition;
using Microsoft.Practices.Prism.Logging;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.Infrastructure.Chart;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Microsoft.Practices.ServiceLocation;
using FSDataDesktop.ViewModels;
using ViewModelsGraphsGraphSettingsViewModel = FSDataDesktop.ViewModels.Graphs.GraphSettingsViewModel;
using ViewsGraphsGraphSettingsView = FSDataDesktop.Views.Graphs.GraphSettingsView;
namespace FSDataDesktop.Graphs
{
    /// <summary>
    /// One shared instance serves every caller, so this class keeps no per-dialog state and builds
    /// everything inside the method.
    /// </summary>
    [Export(typeof(IGraphService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GraphService: IGraphService
    {
        public void ShowGraphSettings()
        {
            // Get the GraphSettings singleton from the IoC container
            var graphSettings = ServiceLocator.Current.GetInstance<GraphSettings>();

            // Get the graph/table data from the data view model, if it's there
            var dataViewModel = ServiceLocator.Current.GetInstance<DataViewModel>();
            // A missing data view model leaves the curves null and the dialog gets no curves to
            // edit.
            var overlaidTimeSeriesGraphViewModel = dataViewModel?.OverlaidTimeSeriesGraphViewModel;
            var measurementCurves = overlaidTimeSeriesGraphViewModel?.SelectedMeasurementCurves;

            // Create site two channel selector view models
            var xChannel = dataViewModel == null
                ? null
                : new Tuple<IDataChannel, AxisDouble>(dataViewModel.SingleScatterPlotGraphViewModel.SiteTwoChannelSelectorViewModel.XChannel,
                    dataViewModel.SingleScatterPlotGraphViewModel.XAxis);
            // Each pair ties a scatter plot channel to the axis it is drawn on, and both stay null
            // when there is no data view model.
            var yChannel = dataViewModel == null
                ? null
                : new Tuple<IDataChannel, AxisDouble>(dataViewModel.SingleScatterPlotGraphViewModel.SiteTwoChannelSelectorViewModel.YChannel,
                    dataViewModel.SingleScatterPlotGraphViewModel.YAxis);

            // Create the GraphSettingsViewModel
            var graphSettingsViewModel = new ViewModelsGraphsGraphSettingsViewModel(graphSettings, measurementCurves, xChannel, yChannel);

            // Create the GraphSettingsView
            var mainWindow = System.Windows.Application.Current.MainWindow;
            // Setting the owner keeps the dialog centred over and above the main window.
            var view = new ViewsGraphsGraphSettingsView { Owner = mainWindow, DataContext = graphSettingsViewModel };
            // The view model may raise this from another thread, so closing goes through the
            // view's dispatcher.
            graphSettingsViewModel.CloseWindowEvent += (sender, eventArgs) =>
            {
                // Close the window in a safe dispatcher method
                if (view.Dispatcher.CheckAccess())
                    view.Close();
                else
                    view.Dispatcher.Invoke(new System.Action(view.Close));
            };
            // ShowDialog blocks until the dialog closes, so the Unloaded handler is attached
            // before it.
            view.Unloaded += (sender, args) => view.Cleanup();
            view.ShowDialog();
        }
    }
}
