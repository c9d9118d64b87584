/*
 * Hosts the full FloDar diagnostic view and reacts to two kinds of change notification from its
 * view model. A change to IsCopyToClipboardInProgress triggers a bitmap render of GraphArea onto
 * the clipboard, and the handler then clears the flag again. An all-properties notification makes
 * the FFT chart rebind to the GraphData list.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticFloDarView.xaml
    /// </summary>
    public partial class SensorDiagnosticFloDarView : Infrastructure.Drivers.ISensorDiagnosticsView
    {
        public SensorDiagnosticFloDarView()
        {
            InitializeComponent();
            
            DataContext = new SensorDiagnosticFloDarViewModel();
            // Subscribing here lets the view react to the view model's copy requests and
            // refreshes.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        private SensorDiagnosticFloDarViewModel ViewModel => (SensorDiagnosticFloDarViewModel)DataContext;

        public DataModel.SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set { ViewModel.SelectedDiagnosticRecord = value; }
        }

        private const int BitmapDpi = 384;

        private const double BitmapScaleFactor = 4;

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "IsCopyToClipboardInProgress":
                    // Clearing the flag in finally raises the event again; that nested call sees
                    // false and does nothing.
                    if (ViewModel.IsCopyToClipboardInProgress)
                    {
                        try
                        {
                            CopyToClipboard();
                        }
                        catch (ArgumentException)
                        {
                        }
                        catch (ExternalException)
                        {
                        }
                        finally
                        {
                            // Resetting the flag even after a swallowed clipboard or argument
                            // error re-enables the view model's copy command.
                            ViewModel.IsCopyToClipboardInProgress = false;
                        }
                    }
                    break;
                case null:
                case "":
                    // The view model refills its one GraphData list, so the chart is given it again.
                    FftChart.Data.ItemsSource = null;
                    FftChart.Data.ItemsSource = ViewModel.GraphData;
                    break;
            }
        }

        private void CopyToClipboard()
        {
            Clipboard.SetImage(CopyGraphToBitmap());
        }

        private RenderTargetBitmap CopyGraphToBitmap()
        {
            var size = new Size(GraphArea.ActualWidth, GraphArea.ActualHeight);
            // The bitmap has four times as many pixels as GraphArea in each direction; for
            // example, 300×200 becomes 1200×800. At 384 DPI, which is four times WPF's standard
            // 96, it keeps the same physical size.
            var renderBitmap =
                new RenderTargetBitmap((int)(size.Width * BitmapScaleFactor), (int)(size.Height * BitmapScaleFactor),
                    BitmapDpi, BitmapDpi, PixelFormats.Pbgra32);


            var dv = new DrawingVisual();
            using (var ctx = dv.RenderOpen())
            {
                // A VisualBrush paints the live GraphArea into a rectangle of its own logical
                // size, so no layout change is needed to capture it.
                ctx.DrawRectangle(new VisualBrush(GraphArea), null, new Rect(new Point(), size));
                ctx.Close();
            }
            renderBitmap.Render(dv);
            return renderBitmap;
        }
    }
}
