using System.ComponentModel.Composition;
using System.Windows.Controls;
using FSDataDesktop.ViewModels;

namespace FSDataDesktop.Views
{
    [Export]
    public partial class AboutView : UserControl
    {
        public AboutView()
        {
            InitializeComponent();
            // Bound once the view is shown: AboutViewModel's export check reads the assembly list, which the
            // region's activation fills after the view (and its DataContext) is made.
            Loaded += (sender, args) => ExportButton.SetBinding(Button.CommandProperty, "ExportCommand");
        }

        [Import]
        public AboutViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as AboutViewModel; }
        }
    }
}
