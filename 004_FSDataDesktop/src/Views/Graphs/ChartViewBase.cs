/*
 * A WPF base control that hosts a C1Chart and the Grid around it, and binds them to a
 * GraphViewModelBase taken from DataContext. A derived view must call Initialize with its chart
 * and grid before any handler runs, because most handlers dereference Chart or Grid. View model
 * property changes drive the chart. GraphMode switches between panning, rubber-band zoom and
 * click-to-zoom. The copy and export flags render the Grid into a high-resolution bitmap, which
 * goes to the clipboard or into a letter-size PDF shown in a report viewer. Gridline visibility
 * and new-site setup are virtual hooks, and Dispose detaches from the current view model.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using C1.WPF.C1Chart;
using C1.WPF.Pdf;
using FSDataDesktop.Graphs;
using FSDataDesktop.Reports;
using FSDataDesktop.ViewModels.Graphs;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop.Views.Graphs
{
    public class ChartViewBase : UserControl, IDisposable
    {
        public static readonly Brush AxisBrush = Brushes.Black;

        /// <summary>
        /// 384 is four times WPF's 96 DPI and matches BitmapScaleFactor, so the bitmap has four
        /// times the pixels in each direction but the same physical size as the on-screen Grid.
        /// </summary>
        private const int BitmapDpi = 384;
        private const double BitmapScaleFactor = 4.0;
        /// <summary>
        /// PDF page units are points at 72 per inch, and the page is treated as 11 x 8.5 inches
        /// with a 1-inch margin on every side.
        /// </summary>
        private const int PointsPerInch = 72;
        private const double MarginInInches = 1.0;
        private const double PageWidth = 11.0;
        private const double PageHeight = 8.5;

        private C1Chart Chart { get; set; }

        private Grid Grid { get; set; }

        protected bool IsChartXAxisPropertyChangedSuspended { get; set; }

        protected bool IsViewModelXAxisPropertyChangedSuspended { get; set; }

        protected bool IsChartYAxisPropertyChangedSuspended { get; set; }

        protected bool IsViewModelYAxisPropertyChangedSuspended { get; set; }

        /// <summary>
        /// Returns null whenever DataContext is not a GraphViewModelBase. Setting it replaces
        /// DataContext, which raises DataContextChanged.
        /// </summary>
        public GraphViewModelBase ViewModel
        {
            get
            {
                return DataContext as GraphViewModelBase;
            }
            set
            {
                DataContext = value;
            }
        }

        private TranslateAction TranslateAction { get; set; }

        private ZoomAction ZoomAction { get; set; }

        public ChartViewBase()
        {
            TranslateAction = new TranslateAction();
            ZoomAction = new ZoomAction();
        }

        /// <summary>
        /// Requires both ViewModel and its GraphSettings to be non-null. The current gridline flags
        /// are applied at once, because the settings handler only reacts to later changes.
        /// </summary>
        protected virtual void SubscribeToViewModelEvents()
        {
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
            ViewModel.GraphSettings.PropertyChanged += OnGraphSettingsChanged;
            ShowXAxisGridlines(ViewModel.GraphSettings.ShowXAxisGridLines);
            ShowYAxisGridlines(ViewModel.GraphSettings.ShowYAxisGridLines);
        }

        /// <summary>
        /// A null argument returns early, so Dispose works even when no view model was ever set.
        /// </summary>
        protected virtual void UnsubscribeToViewModelEvents(GraphViewModelBase oldViewModel)
        {
            if (oldViewModel == null)
            {
                return;
            }

            // This detaches from the view model passed as the argument.
            oldViewModel.PropertyChanged -= OnViewModelPropertyChanged;
            oldViewModel.GraphSettings.PropertyChanged -= OnGraphSettingsChanged;
        }

        protected virtual void OnAxisXPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected virtual void OnAxisYPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Converts the click from pixel coordinates in the chart view to data coordinates, so the
        /// view model zooms around the clicked data point. Other modes ignore the click.
        /// </summary>
        protected virtual void OnChartMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePos = e.GetPosition(Chart.View);
            Point mouseValue = Chart.View.PointToData(mousePos);

            switch (ViewModel.GraphMode)
            {
                case GraphMode.ZoomOut:
                    ViewModel.ZoomOut(mouseValue);
                    break;
                case GraphMode.ZoomIn:
                    ViewModel.ZoomIn(mouseValue);
                    break;
            }
        }

        protected void OnCopyCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Checks CanExecute first, so the routed Copy command does nothing while the view
            // model's command is unavailable.
            if (ViewModel.CopyToClipboardCommand.CanExecute())
            {
                ViewModel.CopyToClipboardCommand.Execute();
            }
        }

        protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Each action stays in Chart.Actions only while its mode is active. The Contains checks
        /// keep an action from being added twice or removed when absent.
        /// </summary>
        private void OnGraphModeChanged()
        {
            if (ViewModel.GraphMode == GraphMode.Pan)
            {
                if (!Chart.Actions.Contains(TranslateAction))
                {
                    Chart.Actions.Add(TranslateAction);
                }
            }
            else
            {
                if (Chart.Actions.Contains(TranslateAction))
                {
                    Chart.Actions.Remove(TranslateAction);
                }
            }

            if (ViewModel.GraphMode == GraphMode.ZoomRubberBand)
            {
                if (!Chart.Actions.Contains(ZoomAction))
                {
                    Chart.Actions.Add(ZoomAction);
                }
            }
            else
            {
                if (Chart.Actions.Contains(ZoomAction))
                {
                    Chart.Actions.Remove(ZoomAction);
                }
            }

            // Detaches the handler before possibly reattaching it, so repeated mode changes leave
            // at most one subscription. Removing a handler that is not attached is a no-op.
            Chart.MouseLeftButtonDown -= OnChartMouseLeftButtonDown;
            if ((ViewModel.GraphMode == GraphMode.ZoomIn) || (ViewModel.GraphMode == GraphMode.ZoomOut))
            {
                Chart.MouseLeftButtonDown += OnChartMouseLeftButtonDown;
            }
        }

        protected virtual void OnGraphSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // These names are string literals and must match the GraphSettings property names
            // exactly.
            switch (e.PropertyName)
            {
                case "ShowXAxisGridLines":
                    ShowXAxisGridlines(ViewModel.GraphSettings.ShowXAxisGridLines);
                    break;
                case "ShowYAxisGridLines":
                    ShowYAxisGridlines(ViewModel.GraphSettings.ShowYAxisGridLines);
                    break;
            }
        }

        /// <summary>
        /// Resetting IsNewSite to false lets a later true value run the setup again. If the reset
        /// raises a nested notification, that call sees false and does nothing.
        /// </summary>
        protected void OnIsNewSiteChanged()
        {
            if (ViewModel.IsNewSite)
            {
                InitializeForNewSite();
                ViewModel.IsNewSite = false;
            }
        }

        protected void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// The view model requests work by setting a flag to true. The view does the work and
        /// clears the flag in a finally block, so the flag is cleared even if the copy or export
        /// throws.
        /// </summary>
        protected virtual void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "GraphMode":
                    OnGraphModeChanged();
                    break;

                case "IsCopyToClipboardInProgress":
                    if (ViewModel.IsCopyToClipboardInProgress)
                    {
                        try
                        {
                            CopyToClipboard();
                        }
                        finally
                        {
                            ViewModel.IsCopyToClipboardInProgress = false;
                        }
                    }
                    break;
                case "IsExportInProgress":
                    if (ViewModel.IsExportInProgress)
                    {
                        try
                        {
                            Export();
                        }
                        finally
                        {
                            ViewModel.IsExportInProgress = false;
                        }
                    }
                    break;
                case "IsNewSite":
                    OnIsNewSiteChanged();
                    break;
                // The same gridline names are also handled when raised by the view model itself,
                // not only by GraphSettings.
                case "ShowXAxisGridLines":
                    ShowXAxisGridlines(ViewModel.GraphSettings.ShowXAxisGridLines);
                    break;
                case "ShowYAxisGridLines":
                    ShowYAxisGridlines(ViewModel.GraphSettings.ShowYAxisGridLines);
                    break;
            }
        }

        /// <summary>
        /// The Grid must already be laid out, since its ActualWidth and ActualHeight set the size.
        /// For example, a 500 x 300 Grid gives a 2000 x 1200 pixel bitmap at 384 DPI.
        /// </summary>
        protected RenderTargetBitmap CopyGraphToBitmap()
        {
            var size = new Size(Grid.ActualWidth, Grid.ActualHeight);
            var renderBitmap = new RenderTargetBitmap(
                (int)(size.Width * BitmapScaleFactor),
                (int)(size.Height * BitmapScaleFactor),
                BitmapDpi,
                BitmapDpi,
                PixelFormats.Pbgra32
                );

            var drawVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawVisual.RenderOpen())
            {
                // The VisualBrush paints the live Grid into a rectangle sized in
                // device-independent units, and the bitmap's higher DPI supplies the fourfold
                // scaling.
                drawingContext.DrawRectangle(new VisualBrush(Grid), null, new Rect(new Point(), size));
                drawingContext.Close();
            }

            renderBitmap.Render(drawVisual);

            return renderBitmap;
        }

        private void CopyToClipboard()
        {
            Clipboard.SetImage(CopyGraphToBitmap());
        }

        protected void Export()
        {
            var bitmap = new WriteableBitmap(CopyGraphToBitmap());

            var doc = new C1PdfDocument(PaperKind.Letter, true);
            // The target rectangle starts at (72, 72) and measures 648 x 468 points.
            // Stretch.Uniform keeps the chart's aspect ratio inside it, anchored top-left.
            doc.DrawImage(
                bitmap,
                new Rect(new Point(PointsPerInch*MarginInInches, PointsPerInch*MarginInInches), new Size(PointsPerInch*(PageWidth - 2*MarginInInches), PointsPerInch*(PageHeight - 2*MarginInInches))),
                ContentAlignment.TopLeft,
                Stretch.Uniform
                );


            // The stream is rewound to 0 so the viewer reads the PDF from the start. It is left
            // open here for the dialog to read.
            var stream = new MemoryStream();
            doc.Save(stream);
            stream.Position = 0;

            ServiceLocator.Current.GetInstance<IReportViewerDialogService>().ShowReportViewerDialog(Application.Current.MainWindow, stream);
        }

        /// <summary>
        /// Gridlines are hidden by setting their stroke thickness to zero. The major and minor
        /// lines are always set together.
        /// </summary>
        protected static void ShowGridLines(Axis axis, bool isVisible)
        {
            if (isVisible)
            {
                axis.MajorGridStrokeThickness = 1.0;
                axis.MinorGridStrokeThickness = 1.0;
            }
            else
            {
                axis.MajorGridStrokeThickness = 0.0;
                axis.MinorGridStrokeThickness = 0.0;                
            }
        }

        /// <summary>
        /// Every method that uses Chart or Grid depends on this call having run first.
        /// </summary>
        protected void Initialize(C1Chart chart, Grid grid)
        {
            Chart = chart;
            Grid = grid;

            // Only the top margin gets a fixed value, -15. The other sides are NaN.
            Chart.View.Margin = new Thickness(
                Double.NaN,
                -15,
                Double.NaN,
                Double.NaN
            );

            DataContextChanged += OnDataContextChanged;
            // These fresh instances replace the ones from the constructor. OnGraphModeChanged adds
            // and removes them by reference.
            TranslateAction = new TranslateAction();
            ZoomAction = new ZoomAction();
            ((INotifyPropertyChanged)Chart.View.AxisX).PropertyChanged += OnAxisXPropertyChanged;
            ((INotifyPropertyChanged)Chart.View.AxisY).PropertyChanged += OnAxisYPropertyChanged;
        }

        protected virtual void InitializeForNewSite()
        {
        }

        protected virtual void ShowXAxisGridlines(bool isVisible)
        {
        }

        protected virtual void ShowYAxisGridlines(bool isVisible)
        {
        }

        #region IDisposable Members

        protected bool Disposed { get; set; }

        /// <summary>
        /// The finalizer passes false, so it never touches the view model or any other managed
        /// object.
        /// </summary>
        ~ChartViewBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposed is set even on the finalizer path, so a later Dispose call skips unsubscribing.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Detaches from whatever view model is current now, as found in DataContext.
                    UnsubscribeToViewModelEvents(ViewModel);
                }
            }
            Disposed = true;
        }
        #endregion
    }
}
