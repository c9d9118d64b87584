using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs
{
    /// <summary>
    /// Base of a setup wizard page. The page opens or closes the wizard's Back, Next and Cancel
    /// buttons through its flags and checks its own input in IsValid before the wizard moves on.
    /// </summary>
    public abstract class WizardPageViewModelBase : ViewModelBase
    {
        private bool _isNextEnabled = true;
        private bool _isBackEnabled = true;
        private bool _isCancelEnabled = true;

        protected WizardPageViewModelBase(SetupWizardViewModelBase owner)
        {
            Owner = owner;
            AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
        }

        protected SetupWizardViewModelBase Owner { get; private set; }

        protected ILoggerFacade AppLogger { get; private set; }

        public bool IsNextEnabled
        {
            get { return _isNextEnabled; }
            set
            {
                _isNextEnabled = value;
                OnPropertyChanged("IsNextEnabled");
            }
        }

        public bool IsBackEnabled
        {
            get { return _isBackEnabled; }
            set
            {
                _isBackEnabled = value;
                OnPropertyChanged("IsBackEnabled");
            }
        }

        public bool IsCancelEnabled
        {
            get { return _isCancelEnabled; }
            set
            {
                _isCancelEnabled = value;
                OnPropertyChanged("IsCancelEnabled");
            }
        }

        /// <summary>
        /// Whether the page's input lets the wizard move on.
        /// </summary>
        public abstract bool IsValid();

        /// <summary>
        /// Called each time the page is shown.
        /// </summary>
        public virtual void OnActivate()
        {
        }

        /// <summary>
        /// Called on every page when the wizard finishes.
        /// </summary>
        public virtual void OnFinish()
        {
        }
    }
}
