/*
 * Shows one ultrasonic sensor diagnostic record and copies its graph to the clipboard as an image.
 * The view creates its own view model as DataContext and watches it for
 * IsCopyToClipboardInProgress becoming true. When that happens, it renders GraphArea into an
 * enlarged bitmap, puts the bitmap on the clipboard and sets the flag back to false, which lets
 * the view model's copy command run again. SelectedDiagnosticRecord passes straight through to the
 * view model.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Drivers;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    /// <summary>
    /// Interaction logic for SensorDiagnosticUS9000View.xaml
    /// </summary>
    public partial class SensorDiagnosticUS9000View : ISensorDiagnosticsView
    {
        // The graph is rendered at a high DPI so that the copied image stays sharp when scaled down.
        private const int BitmapDpi = 384;

        // The graph is enlarged by this factor before rendering, keeping its width to height ratio,
        // so it can be pasted into a document without loss of fidelity.
        private const double BitmapScaleFactor = 4;

        #region Constructor

        public SensorDiagnosticUS9000View()
        {
            InitializeComponent();

            DataContext = new SensorDiagnosticUS9000ViewModel();

            // The ViewModel property casts DataContext, so the view model must be assigned before
            // this subscription.
            ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                // Setting the flag back to false raises this event again; the guard makes that
                // second notification do nothing.
                case nameof(ViewModel.IsCopyToClipboardInProgress) when ViewModel.IsCopyToClipboardInProgress == true:
                    try
                    {
                        CopyToClipboard();
                    }
                    finally
                    {
                        // The reset happens even if the copy throws; otherwise the command's
                        // CanExecute would stay false and copying could not be retried.
                        ViewModel.IsCopyToClipboardInProgress = false;
                    }
                    break;
            }
        }
        #endregion


        #region Properties

        private SensorDiagnosticUS9000ViewModel ViewModel
        {
            get { return (SensorDiagnosticUS9000ViewModel) DataContext; }
        }

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return ViewModel.SelectedDiagnosticRecord; }
            set
            {
                ViewModel.SelectedDiagnosticRecord = value;
            }
        }
        #endregion

        #region Copy to Clipboard
        private void CopyToClipboard()
        {
            Clipboard.SetImage(CopyGraphToBitmap());
        }

        private RenderTargetBitmap CopyGraphToBitmap()
        {
            var size = new Size(GraphArea.ActualWidth, GraphArea.ActualHeight);
            // For a GraphArea of 300 by 200, the bitmap is 1200 by 800 pixels. At 384 DPI, which
            // is four times the 96 DPI of device-independent units, content drawn at 300 by 200
            // fills those pixels exactly.
            var rtb = new RenderTargetBitmap(
                (int)(size.Width * BitmapScaleFactor),
                (int)(size.Height * BitmapScaleFactor),
                BitmapDpi,
                BitmapDpi,
                System.Windows.Media.PixelFormats.Pbgra32);

            var dv = new System.Windows.Media.DrawingVisual();
            using (var dc = dv.RenderOpen())
            {
                // The rectangle keeps the graph's unscaled size; the bitmap's DPI supplies the
                // enlargement.
                dc.DrawRectangle(new System.Windows.Media.VisualBrush(GraphArea), null, new Rect(new Point(), size));
                dc.Close();
            }

            rtb.Render(dv);

            return rtb;
        }
        #endregion
    }
}
