/*
 * Builds the modem capture view and lets MEF inject its view model, which is stored as the
 * DataContext rather than in a field.
 */
using System.ComponentModel.Composition;

namespace Garlavia.Melmedor.FL900.Dialogs.ModemInfo
{
    /// <summary>
    /// Interaction logic for ModemCaptureView.xaml
    /// </summary>
    public partial class ModemCaptureView
    {
        public ModemCaptureView()
        {
            InitializeComponent();
        }

        [Import]
        public ModemCaptureViewModel ViewModel
        {
            // Returns null when DataContext holds any other type.
            get { return DataContext as ModemCaptureViewModel; }
            set { DataContext = value; }
        }
    }
}
