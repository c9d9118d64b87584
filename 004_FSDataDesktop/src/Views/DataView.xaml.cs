using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using FSDataDesktop.ViewModels;

namespace FSDataDesktop.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class DataView
    {
        /// <summary>
        /// Row 2 is the first star-sized row under the selector and button rows, so a single view
        /// placed here can stretch over rows 2 to 4.
        /// </summary>
        private const int GridRowTabularGraphForNonMixed = 2;
        /// <summary>
        /// Row 4 is the lower star row below the splitter row 3, used for the graph only in mixed
        /// mode.
        /// </summary>
        private const int GridRowGraph = 4;
        /// <summary>
        /// Spans rows 2, 3 and 4, so one view fills the whole data area when the splitter is
        /// hidden.
        /// </summary>
        private const int GridRow2SpanForNonMixed = 3;
        /// <summary>
        /// In mixed mode each view keeps to its own star row so the splitter in row 3 can resize
        /// them.
        /// </summary>
        private const int GridRow2SpanMixed = 1;

        public DataView()
        {
            this.InitializeComponent();                         
        }

        [Import]
        public DataViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as DataViewModel; }
        }

        /// <summary>
        /// Each mode handler sets every toggle, selector panel, view and the splitter explicitly,
        /// so switching works from any previous mode without depending on the order of clicks.
        /// </summary>
        private void TabularButtonClick(object sender, RoutedEventArgs e)
        {
            // The buttons are plain ToggleButtons, so clicking the active one would uncheck it;
            // forcing the states keeps exactly one mode checked.
            TabularButton.IsChecked = true;
            GraphButton.IsChecked = false;
            MixedButton.IsChecked = false;
            ScatterPlotButton.IsChecked = false;

            //Toggle Controls
            PnlSiteChannelSelector.Visibility = Visibility.Visible;
            PnlSiteTwoChannelSelector.Visibility = Visibility.Collapsed;

            //Tabular View use to be at Row 2 and can span to 2 
            //but for selections without data there are tabular and no graph
            //set the tabular Grid.Row back to 2 and make the span to all three rows
            //then collapse the graph
            DataTabularView.Visibility = Visibility.Visible;   
            DataGraphView.Visibility = Visibility.Collapsed;
            SingleScatterPlotChartView.Visibility = Visibility.Collapsed; 
            Splitter.Visibility = Visibility.Collapsed; 
            
            // Mixed mode shrinks the span to one row, so it must be restored here or the table
            // stays half height.
            Grid.SetRowSpan(DataTabularView, GridRow2SpanForNonMixed);
        }

        /// <summary>
        /// The graph's row is reset as well as its span because mixed mode moves it to row 4.
        /// </summary>
        private void GraphButtonClick(object sender, RoutedEventArgs e)
        {
            TabularButton.IsChecked = false;
            GraphButton.IsChecked = true;
            MixedButton.IsChecked = false;
            ScatterPlotButton.IsChecked = false;

            //Toggle Controls
            PnlSiteChannelSelector.Visibility = Visibility.Visible;
            PnlSiteTwoChannelSelector.Visibility = Visibility.Collapsed;
            DataGraphView.Visibility = Visibility.Visible;
            DataTabularView.Visibility = Visibility.Collapsed;
            SingleScatterPlotChartView.Visibility = Visibility.Collapsed; 
            Splitter.Visibility = Visibility.Collapsed; 
            
            //Graph View use to be at Row 4 and can span to 2 
            //but for selections without data there are tabular and no graph
            //set the Graph Grid.Row back to 2 and make the span to all three rows
            Grid.SetRow(DataGraphView, GridRowTabularGraphForNonMixed);
            Grid.SetRowSpan(DataGraphView, GridRow2SpanForNonMixed);
        }

        /// <summary>
        /// Both views share the area, with the table in row 2, the splitter in row 3 and the graph
        /// in row 4.
        /// </summary>
        private void MixedButtonClick(object sender, RoutedEventArgs e)
        {
            TabularButton.IsChecked = false;
            GraphButton.IsChecked = false;
            MixedButton.IsChecked = true;
            ScatterPlotButton.IsChecked = false;

            //Toggle Controls
            PnlSiteChannelSelector.Visibility = Visibility.Visible;
            PnlSiteTwoChannelSelector.Visibility = Visibility.Collapsed;
            DataGraphView.Visibility = Visibility.Visible;
            DataTabularView.Visibility = Visibility.Visible;
            SingleScatterPlotChartView.Visibility = Visibility.Collapsed; 
            Splitter.Visibility = Visibility.Visible; 
            
            // The tabular view keeps row 2 from XAML; only its span is reduced so it stops
            // covering the splitter and graph rows.
            Grid.SetRowSpan(DataTabularView, GridRow2SpanMixed);
            Grid.SetRow(DataGraphView,GridRowGraph);
            Grid.SetRowSpan(DataGraphView,GridRow2SpanMixed);
        }

        /// <summary>
        /// The scatter plot takes two channels, so the two-channel selector replaces the single
        /// one.
        /// </summary>
        private void ScatterPlotButtonClick(object sender, RoutedEventArgs e)
        {
            TabularButton.IsChecked = false;
            GraphButton.IsChecked = false;
            MixedButton.IsChecked = false;
            ScatterPlotButton.IsChecked = true;

            //Toggle Controls
            PnlSiteChannelSelector.Visibility = Visibility.Collapsed;
            PnlSiteTwoChannelSelector.Visibility = Visibility.Visible;
            DataGraphView.Visibility = Visibility.Collapsed;
            DataTabularView.Visibility = Visibility.Collapsed;
            SingleScatterPlotChartView.Visibility = Visibility.Visible; 
            Splitter.Visibility = Visibility.Collapsed; 

            //Scatter Plot View use to be at Row 4 and can span to 2 
            //but for selections without data there are tabular and no graph
            //set the tabular Grid.Row back to 2 and make the span to all three rows
            Grid.SetRow(SingleScatterPlotChartView, GridRowTabularGraphForNonMixed);
            Grid.SetRowSpan(SingleScatterPlotChartView, GridRow2SpanForNonMixed);
        }
    }
}
