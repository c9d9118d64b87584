using Microsoft.Practices.Prism.Commands;

namespace Garlavia.Melmedor.FS950.SensorDiagnostics
{
    /// <summary>
    /// Full view of one ultrasonic sensor record: the readings and graph of the small view, and
    /// copying the graph to the clipboard, requested through IsCopyToClipboardInProgress, which
    /// the view watches.
    /// </summary>
    public class SensorDiagnosticUS9000ViewModel : SensorDiagnosticUS9000SmallViewModel
    {
        private bool _isCopyToClipboardInProgress;

        private DelegateCommand _copyToClipboardCommand;

        /// <summary>
        /// Setting it true is what asks the view to copy; equal values are ignored so no repeat
        /// notification starts a second copy.
        /// </summary>
        public bool IsCopyToClipboardInProgress
        {
            get
            {
                return _isCopyToClipboardInProgress;
            }
            set
            {
                if (_isCopyToClipboardInProgress == value)
                {
                    return;
                }

                _isCopyToClipboardInProgress = value;

                // The command is refreshed first, so it is disabled before the view begins
                // copying.
                CopyToClipboardCommand.RaiseCanExecuteChanged();
                OnPropertyChanged("IsCopyToClipboardInProgress");
            }
        }

        public DelegateCommand CopyToClipboardCommand
        {
            // Created on first use, so the same command instance is kept for the bindings.
            get { return _copyToClipboardCommand ?? (_copyToClipboardCommand = new DelegateCommand(CopyToClipboard, CopyToClipboardCanExecute)); }
        }

        private bool CopyToClipboardCanExecute()
        {
            return !IsCopyToClipboardInProgress;
        }

        private void CopyToClipboard()
        {
            IsCopyToClipboardInProgress = true;
        }
    }
}
