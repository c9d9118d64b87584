/*
 * Hosts the scatter graph and unchecks the zoom-in and zoom-out toggle buttons when the model's
 * GraphMode moves away from their mode. The ViewModel setter only assigns DataContext, which leads
 * to the subscription in OnDataContextChanged.
 */
using System.CodeDom.Compiler;
using System.Windows;
using FSDataDesktop.ViewModels.Graphs;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using System.ComponentModel;

namespace FSDataDesktop.Views.Graphs
{
    public partial class SingleScatterPlotGraphView
    {
        public SingleScatterPlotGraphViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as SingleScatterPlotGraphViewModel; }
        }
        public SingleScatterPlotGraphView()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // Each new model gets this handler attached; a null or other DataContext is skipped.
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            }
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only GraphMode changes matter here. Each button is cleared when the mode is not its
            // own, so in any mode other than ZoomIn or ZoomOut both end up unchecked; buttons are
            // never checked by this code.
            if (e.PropertyName == nameof(ViewModel.GraphMode))
            {
                if (ViewModel.GraphMode != FSDataDesktop.Graphs.GraphMode.ZoomIn)
                {
                    ZoomInButton.IsChecked = false;
                }
                if (ViewModel.GraphMode != FSDataDesktop.Graphs.GraphMode.ZoomOut)
                {
                    ZoomOutButton.IsChecked = false;
                }
            }
        }


    }
}
