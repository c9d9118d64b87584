namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSensorMismatch
{
    #region Using Directives

    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using Infrastructure.ViewModels;

    #endregion

    /// <summary>
    ///     A view model which configures program sensor mismatch dialog.
    /// </summary>
    public class ProgramSensorMismatchViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        ///     Indicates whether to use existing configuration.
        /// </summary>
        private bool _useExisting;
        /// <summary>
        ///     The OK command.
        /// </summary>
        private ICommand _okCommand;
        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProgramSensorMismatchViewModel" /> class.
        /// </summary>
        /// <param name="useExisting">true implies use the existing configuration</param>
        public ProgramSensorMismatchViewModel(bool useExisting)
        {
            // The field is set directly, so constructing the view model raises no change
            // notification.
            _useExisting = useExisting;
        }
        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets a value indicating whether to use existing configuration.
        /// </summary>
        public bool UseExisting 
        { 
            get { return _useExisting; } 
            set
            {
                // Skipping unchanged values avoids raising a change notification when the value is
                // the same.
                if (_useExisting == value)
                {
                    return;
                }
                _useExisting = value;
                OnPropertyChanged("UseExisting");
            } 
        }

        /// <summary>
        ///     Gets the OK command.
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand = new DelegateCommand(OnOkCommand));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Called when [OK command].
        /// </summary>
        private void OnOkCommand()
        {
            // OK only closes the window; the caller reads UseExisting afterwards to learn the
            // choice.
            DoCloseWindow();
        }
        #endregion
    }
}
