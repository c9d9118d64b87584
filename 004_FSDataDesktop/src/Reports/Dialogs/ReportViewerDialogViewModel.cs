using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace FSDataDesktop.Reports.Dialogs
{
    /// <summary>
    /// The report viewer dialog shows a report's PDF; its only work is closing through CloseWindowEvent.
    /// </summary>
    public class ReportViewerDialogViewModel : ViewModelBase
    {
    }
}
