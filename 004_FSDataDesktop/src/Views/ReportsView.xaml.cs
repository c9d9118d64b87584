using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FSDataDesktop.ViewModels;

namespace FSDataDesktop.Views
{
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ReportsView : UserControl
    {
        /// <summary>
        /// Shared export, so the expander states persist while the single instance is reused.
        /// </summary>
        public ReportsView()
        {
            InitializeComponent();
        }

        [Import]
        public ReportsViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as ReportsViewModel; }
        }

        /// <summary>
        /// bit of a cheat. View Reports button has a special style, but just
        /// applying the style here. expand closes after because it loses focus
        /// can't seem to get that the focus returns to present the menu expanded, yet.
        /// If you need to recall that, try focus on the button instead of the expander
        /// </summary>
        private void BtnDataReportHeader_Click(object sender, RoutedEventArgs e)
        {
            // The header is a Button, which handles the click itself, so the expander has to be
            // toggled by hand here.
            DataReportExpander.IsExpanded = !DataReportExpander.IsExpanded;
            // Focus is moved to the expander so the click leaves focus on it rather than
            // elsewhere, which is what the comment above says closes the menu.
            DataReportExpander.Focusable = true;
            Keyboard.Focus(DataReportExpander);
        }

        /// <summary>
        /// bit of a cheat. View Reports button has a special style, but just
        /// applying the style here. expand closes after because it loses focus
        /// can't seem to get that the focus returns to present the menu expanded, yet.
        /// If you need to recall that, try focus on the button instead of the expander
        /// </summary>
        private void BtnSiteReportHeader_Click(object sender, RoutedEventArgs e)
        {
            // Same toggle-and-focus steps as the data report header, kept in the same order.
            SiteReportExpander.IsExpanded = !SiteReportExpander.IsExpanded;
            SiteReportExpander.Focusable = true;
            Keyboard.Focus(SiteReportExpander);
        }
    }
}
