/*
 * Holds one yes/no choice for a sensor mismatch dialog. The constructor seeds UseExisting, the
 * view binds to it, and the OK command only closes the window, so the choice is whatever
 * UseExisting holds when the dialog closes.
 */
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;

using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSensorMismatch
{
    public class ProgramSensorMismatchViewModel : ViewModelBase
    {
        #region private members

        private bool _useExisting;

        private ICommand _okCommand;
        #endregion

        #region Constructor
        public ProgramSensorMismatchViewModel(bool useExisting)
        {
            _useExisting = useExisting;
        }
        #endregion

        #region public properties

        /// <summary>
        /// set to true if user clicks 'Use Existing'
        /// </summary>
        public bool UseExisting
        {
            get { return _useExisting; }
            set
            {
                // Equal values return early, so setting the same value raises no change
                // notification.
                if(_useExisting == value)
                {
                    return;
                }
                _useExisting = value;
                OnPropertyChanged("UseExisting");
            }
        }

        /// <summary>
        /// Command to exit the dialog
        /// </summary>
        public ICommand OkCommand
        {
            get 
            {
                if (_okCommand == null)
                {
                    // Created on first access and reused afterwards, so the bound button always
                    // sees the same command instance.
                    _okCommand = new DelegateCommand(OnOkCommand);
                }

                return _okCommand; 
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Close the dialog
        /// </summary>
        private void OnOkCommand()
        {
            // Closes through the base DoCloseWindow without changing UseExisting.
            DoCloseWindow();
        }

        #endregion
    }
}
