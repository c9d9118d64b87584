/*
 * Keeps the graph's zoom toggle buttons in step with the view model's graph mode. When the
 * DataContext changes, the view unsubscribes from the old view model's PropertyChanged and
 * subscribes to the new one. On each GraphMode change, any zoom button whose mode is not the
 * active one is unchecked; this code never checks a button itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using C1.WPF;
using FSDataDesktop.Graphs;
using FSDataDesktop.ViewModels.Graphs;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace FSDataDesktop.Views.Graphs
{
    public partial class DataGraphView
    {
        public OverlaidTimeSeriesGraphViewModel ViewModel
        {
            // Yields null whenever the DataContext is not this view model type, which is why the
            // handlers below test for null.
            get { return DataContext as OverlaidTimeSeriesGraphViewModel; }
            set { DataContext = value; }
        }

        public DataGraphView()
        {
            InitializeComponent();

            this.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var oldViewModel = dependencyPropertyChangedEventArgs.OldValue as OverlaidTimeSeriesGraphViewModel;
            // Unhooking the replaced view model stops it from still driving this view's buttons.
            if (oldViewModel != null)
                oldViewModel.PropertyChanged -= OnViewModelPropertyChanged;

            if (ViewModel != null)
                ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        private void OnViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only GraphMode changes matter, matched by property name string.
            if (e.PropertyName == "GraphMode")
            {
                // Switching from ZoomIn to ZoomOut unchecks ZoomInButton and leaves ZoomOutButton
                // alone; a mode that is neither unchecks both.
                if (ViewModel.GraphMode != GraphMode.ZoomIn)
                {
                    ZoomInButton.IsChecked = false;
                }
                if (ViewModel.GraphMode != GraphMode.ZoomOut)
                {
                    ZoomOutButton.IsChecked = false;
                }
            }
        }
   }
}
