/*
 * Code-behind for a sensor diagnostics view that creates its own view model as DataContext and
 * reacts to that model's property changes. Changes to sub-measurements rebuild the grid columns,
 * and changes to graph type switch the FFT chart style. A copy request flag makes the view render
 * the graph area to a high-resolution clipboard image. Dispose unhooks the property-change
 * handler, and after disposal the ViewModel property yields null.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using C1.WPF.C1Chart;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticAV9000View.xaml
    /// </summary>
    public partial class SensorDiagnosticAV9000View : ISensorDiagnosticsView
    {
        /// <summary>
        /// 384 dpi is 4 × 96, matching BitmapScaleFactor, so the bitmap gets four times the pixels
        /// per side while the drawing keeps its size: a 200×100 graph area becomes 800×400 pixels.
        /// </summary>
        private const int BitmapDpi = 384;
        private const double BitmapScaleFactor = 4d;

        #region Events and Timers

        public SensorDiagnosticAV9000View()
        {
            InitializeComponent();
            DataContext = new SensorDiagnosticAV9000ViewModel();
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
            // Sets the initial chart style, since PropertyChanged reports only later changes;
            // value 0 gives LineSymbols and any other value gives Column.
            FftChart.ChartType = ViewModel.GraphTypeSelected.Value == 0 ? ChartType.LineSymbols : ChartType.Column;
        }

        private void ViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case nameof(SensorDiagnosticAV9000ViewModel.SubMeasurements):
                    GridSubMeasurements_SourceUpdated();
                    break;
                case nameof(SensorDiagnosticAV9000ViewModel.GraphTypeSelected):
                    FftChart.ChartType = ViewModel.GraphTypeSelected.Value == 0 ? ChartType.LineSymbols : ChartType.Column;
                    break;
                case nameof(SensorDiagnosticAV9000ViewModel.IsCopyToClipboardInProgress):
                    // Resetting the flag in finally re-enters this handler, but this check makes
                    // that second pass do nothing.
                    if (ViewModel.IsCopyToClipboardInProgress)
                    {
                        try
                        {
                            // Clipboard argument and interop exceptions are dropped here, so a
                            // failed copy still clears the flag and leaves the handler quietly.
                            CopyToClipboard();
                        }
                        catch (ArgumentException)
                        {
                        }
                        catch (System.Runtime.InteropServices.ExternalException)
                        {
                        }
                        finally
                        {
                            ViewModel.IsCopyToClipboardInProgress = false;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion Events and Timers

        /// <summary>
        /// Returns null once Disposed is set, so anything reading ViewModel must run before that
        /// flag flips.
        /// </summary>
        private SensorDiagnosticAV9000ViewModel ViewModel => Disposed ? null : (SensorDiagnosticAV9000ViewModel)DataContext;

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get
            {
                return ViewModel.SelectedDiagnosticRecord;
            }
            set
            {
                ViewModel.SelectedDiagnosticRecord = value;
            }
        }

        private void CopyToClipboard()
        {
            Clipboard.SetImage(CopyGraphToBitmap());
        }

        private RenderTargetBitmap CopyGraphToBitmap()
        {
            Size area = new Size(GraphArea.ActualWidth, GraphArea.ActualHeight);
            // Pixel sizes are truncated by the int casts, dropping any fractional part of the
            // scaled size.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)(area.Width * BitmapScaleFactor), (int)(area.Height * BitmapScaleFactor), BitmapDpi, BitmapDpi, PixelFormats.Pbgra32);
            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen())
            {
                // Paints the live GraphArea through a VisualBrush into a rectangle at the origin,
                // so the capture fills the bitmap from its top-left at the element's layout size.
                dc.DrawRectangle(new VisualBrush(GraphArea), null, new Rect(new Point(), area));
                dc.Close();
            }

            rtb.Render(dv);
            return rtb;
        }

        private void GridSubMeasurements_SourceUpdated()
        {
            // Columns are cleared before each rebuild so keys from earlier data do not linger; a
            // null SubMeasurements leaves the grid empty.
            if (gridSubMeasurements.Columns != null)
            {
                gridSubMeasurements.Columns.Clear();
            }

            if (ViewModel.SubMeasurements == null)
            {
                return;
            }

            // Each row is read as a string-keyed dictionary and the keys are unioned across all
            // rows, deduplicated ignoring case: rows with keys {A,B} and {b,C} give columns A, B,
            // C.
            foreach (string columnName in ViewModel.SubMeasurements.SelectMany(d => ((System.Collections.Generic.IDictionary<string, object>)d).Keys).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                DataGridTextColumn column = new DataGridTextColumn()
                {
                    Header = columnName,
                    Binding = new System.Windows.Data.Binding(columnName),
                    MinWidth = 100
                };

                gridSubMeasurements.Columns.Add(column);
            }
        }

        private void Y_AxisSelector_OnSelectedItemChanged(object sender, C1.WPF.PropertyChangedEventArgs<object> e)
        {
            if (Y_AxisSelector.SelectedItem == null || GraphTypeSelector.SelectedItem == null)
            {
                return;
            }

            var y = (AV9000Item)Y_AxisSelector.SelectedItem;
            var chartType = (AV9000Item)GraphTypeSelector.SelectedItem;
            // Only when both selectors hold Value 1 is the Y maximum pinned at 0; every other
            // combination restores automatic scaling.
            if (y.Value == 1 && chartType.Value == 1)
            {
                FftYAxis.AutoMax = false;
                FftYAxis.Max = 0d;
                return;
            }

            FftYAxis.AutoMax = true;
        }
    }

    public partial class SensorDiagnosticAV9000View : IDisposable
    {
        #region Public Members
        protected bool Disposed { get; set; }
        #endregion

        #region Destructors
        ~SensorDiagnosticAV9000View()
        {
            // The finalizer passes false, so it skips the unsubscribe and only marks the view
            // disposed.
            Dispose(false);
        }

        #endregion

        #region Disposable Support base class

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Called from Dispose methods for cleanup.</summary>
        protected virtual void Dispose(bool disposing)
        {
            if (Disposed)
            {
                return;
            }

            // This runs before Disposed is set, because the ViewModel property would return null
            // afterwards and the handler could not be removed.
            if (disposing && ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
            }

            Disposed = true;
        }

        #endregion
    }
}
