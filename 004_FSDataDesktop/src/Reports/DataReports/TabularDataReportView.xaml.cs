/*
 * MEF-exported user control whose imported view model becomes its DataContext; the code-behind
 * adds nothing else.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace FSDataDesktop.Reports.DataReports
{
    [Export]
    public partial class TabularDataReportView : UserControl
    {
        public TabularDataReportView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by MEF during composition; the getter returns null whenever DataContext is not a
        /// TabularDataReportViewModel.
        /// </summary>
        [Import]
        public TabularDataReportViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as TabularDataReportViewModel; }
        }
    }
}
