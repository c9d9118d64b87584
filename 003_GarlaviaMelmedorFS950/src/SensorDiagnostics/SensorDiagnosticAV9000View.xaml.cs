/*
 * Drives the AV9000 sensor diagnostic screen. It creates its own view model as the DataContext and
 * reacts to that view model's PropertyChanged events in three ways: it rebuilds the
 * sub-measurement grid columns, switches the FFT chart between XY plot and bar, and copies the
 * graph to the clipboard. Copying is a handshake: the view model's command sets
 * IsCopyToClipboardInProgress to true, this view renders and copies the graph, and then it resets
 * the flag so the command can run again. Dispose unhooks the handler, and from then on the
 * ViewModel property returns null.
 */
namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Dynamic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using C1.WPF;
    using C1.WPF.C1Chart;

    using Garlavia.Melmedor.DataModel;
    using Garlavia.Melmedor.DataModel.Converters;
    using Garlavia.Melmedor.Infrastructure.Drivers;

    using Modbus.Garlavia.AV9000.Diagnostics;

    public partial class SensorDiagnosticAV9000View : ISensorDiagnosticsView, IDisposable
    {
        /// <summary>
        /// Rendering at 384 dpi, four times the 96 dpi of device-independent units, gives a
        /// BitmapScaleFactor of 4.0, so copied images have four times the pixels in each direction.
        /// </summary>
        private const int BitmapDpi = 96 * 4;
        private const double BitmapScaleFactor = BitmapDpi / 96.0;

        public SensorDiagnosticAV9000View()
        {
            this.InitializeComponent();

            this.DataContext = new SensorDiagnosticAV9000ViewModel();

            this.ViewModel.PropertyChanged += this.ViewModelOnPropertyChanged;

            // The view model picks its default graph type before the handler above is attached, so
            // the chart type has to be set here once; later changes arrive through the
            // GraphTypeSelected case.
            this.FftChart.ChartType = this.ViewModel.GraphTypeSelected.Value == (int)SensorDiagnosticAV9000ViewModel.GraphTypeOptionsEnum.Line
                ? ChartType.XYPlot
                : ChartType.Bar;
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "SubMeasurements":
                    {
                        this.GridSubMeasurements_SourceUpdated();
                        break;
                    }

                case "GraphTypeSelected":
                    {
                        this.FftChart.ChartType = this.ViewModel.GraphTypeSelected.Value == (int)SensorDiagnosticAV9000ViewModel.GraphTypeOptionsEnum.Line
                            ? ChartType.XYPlot
                            : ChartType.Bar;

                        break;
                    }

                case "IsCopyToClipboardInProgress":
                    {
                        // Only the change to true triggers a copy. The reset in finally raises
                        // this event again with false, which falls through, and it runs even if
                        // copying throws, so the command is not left disabled.
                        if (this.ViewModel.IsCopyToClipboardInProgress)
                        {
                            try
                            {
                                this.CopyToClipboard();
                            }
                            finally
                            {
                                this.ViewModel.IsCopyToClipboardInProgress = false;
                            }
                        }

                        break;
                    }
            }
        }

        private SensorDiagnosticAV9000ViewModel ViewModel
        {
            get
            {
                // Once disposed this returns null, so members that dereference ViewModel must not
                // run after Dispose.
                if (this.Disposed)
                {
                    return null;
                }
                else
                {
                    return (SensorDiagnosticAV9000ViewModel)this.DataContext;
                }
            }
        }

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get
            {
                return this.ViewModel.SelectedDiagnosticRecord;
            }

            set
            {
                this.ViewModel.SelectedDiagnosticRecord = value;
            }
        }

        private void CopyToClipboard()
        {
            Clipboard.SetImage(this.CopyGraphToBitmap());
        }

        private RenderTargetBitmap CopyGraphToBitmap()
        {
            // Example: a 500 by 300 graph area gives a 2000 by 1200 pixel bitmap; the rectangle is
            // drawn at the unscaled size, and the 384 dpi setting stretches it to fill the bitmap.
            var size = new Size(this.GraphArea.ActualWidth, this.GraphArea.ActualHeight);
            var graphSize = new Size(size.Width * BitmapScaleFactor, size.Height * BitmapScaleFactor);

            var rtb = new RenderTargetBitmap((int)graphSize.Width, (int)graphSize.Height, BitmapDpi, BitmapDpi, PixelFormats.Pbgra32);

            var drawingVisual = new DrawingVisual();
            using (var dc = drawingVisual.RenderOpen())
            {
                // A VisualBrush paints the live graph area into a separate DrawingVisual, so the
                // graph is rendered into the bitmap while staying where it is in the visual tree.
                dc.DrawRectangle(new VisualBrush(this.GraphArea), null, new Rect(new Point(), size));
                dc.Close();
            }

            rtb.Render(drawingVisual);

            return rtb;
        }

        private void GridSubMeasurements_SourceUpdated()
        {
            if (this.gridSubMeasurements.Columns != null)
            {
                // Columns are rebuilt from scratch on every change, so no column from a previous
                // record remains.
                this.gridSubMeasurements.Columns.Clear();
            }

            if (this.ViewModel.SubMeasurements == null)
            {
                return;
            }

            // Takes all the different rows, and makes the distinct set of columns from there, note StringComparer.OrdinalIgnoreCase
            // means compare without case sensitivty
            foreach (string headerText in this.ViewModel.SubMeasurements.SelectMany(d => ((IDictionary<string, object>)d).Keys).Distinct(StringComparer.OrdinalIgnoreCase))
            {
                // The binding path is the key name, which WPF resolves as a dynamic member of each
                // ExpandoObject row. Keys differing only in case share the first spelling seen.
                // Because every row gets its Line entry before any measurement label, Line becomes
                // the first column.
                var dataGridTextColumn = new DataGridTextColumn { Header = headerText, Binding = new System.Windows.Data.Binding(headerText), MinWidth = 100 };
                this.gridSubMeasurements.Columns.Add(dataGridTextColumn);
            }
        }

        private void Y_AxisSelector_OnSelectedItemChanged(object sender, PropertyChangedEventArgs<object> e)
        {
            if (this.Y_AxisSelector.SelectedItem == null || this.GraphTypeSelector.SelectedItem == null)
            {
                return;
            }

            // A log Y axis with a bar chart pins the top of the axis at 0 instead of computing it
            // from the data; every other combination returns to an automatic maximum.
            if (((AV9000Item)this.Y_AxisSelector.SelectedItem).Value == (int)SensorDiagnosticAV9000ViewModel.Y_AxisOptionsEnum.Log
                && ((AV9000Item)this.GraphTypeSelector.SelectedItem).Value == (int)SensorDiagnosticAV9000ViewModel.GraphTypeOptionsEnum.Bar)
            {
                this.FftYAxis.AutoMax = false;
                this.FftYAxis.Max = 0;
            }
            else
            {
                this.FftYAxis.AutoMax = true;
            }
        }

        protected bool Disposed { get; set; }

        ~SensorDiagnosticAV9000View()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the explicit Dispose path, which passes true, unhooks the event. The Disposed flag
        /// makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.Disposed)
            {
                return;
            }

            if (disposing)
            {
                this.ViewModel.PropertyChanged -= this.ViewModelOnPropertyChanged;
            }

            this.Disposed = true;
        }
    }
}
