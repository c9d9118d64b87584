/*
 * MEF-exported user control whose imported view model becomes its DataContext; the code-behind
 * adds nothing else.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace FSDataDesktop.Reports.DataReports
{
    [Export]
    public partial class DataSummaryReportView : UserControl
    {
        public DataSummaryReportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by MEF during composition; the getter returns null whenever DataContext is not a
        /// DataSummaryReportViewModel.
        /// </summary>
        [Import]
        public DataSummaryReportViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as DataSummaryReportViewModel; }
        }
    }
}
