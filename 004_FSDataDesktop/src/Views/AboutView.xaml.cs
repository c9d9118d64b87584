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
        }

        [Import]
        public AboutViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as AboutViewModel; }
        }
    }
}
