/*
 * MEF-exported user control whose imported view model becomes its DataContext; the code-behind
 * adds nothing else.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace FSDataDesktop.Reports.SiteReports
{
    [Export]
    public partial class SiteAlarmReportView : UserControl
    {
        public SiteAlarmReportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by MEF during composition; the getter returns null whenever DataContext is not a
        /// SiteAlarmReportViewModel.
        /// </summary>
        [Import]
        public SiteAlarmReportViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as SiteAlarmReportViewModel; }
        }
    }
}
