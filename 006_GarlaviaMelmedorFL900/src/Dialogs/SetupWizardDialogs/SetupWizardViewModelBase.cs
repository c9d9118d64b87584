/*
 * Drives a paged setup wizard in which PageList and PageIndex select the page control shown.
 * Whenever the index changes, the page view model's change subscription moves to the new page,
 * which is then activated. The four commands are re-evaluated from that page's flags. Subclasses
 * fill PageList and may override OnNextCommand to reshape the list before the base advances. The
 * logger and FL900 connection come from the service locator at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs
{
    /// <summary>
    /// Base of the sensor setup wizards. It steps through PageList one page at a time; each page's
    /// view model decides whether Back, Next and Cancel are open and whether its input is valid.
    /// Finish is open on the last page and hands every page its OnFinish before the window closes.
    /// </summary>
    public abstract class SetupWizardViewModelBase : ViewModelBase
    {
        private List<UserControl> _pageList;
        private int _pageIndex;
        /// <summary>
        /// The view model whose PropertyChanged is hooked. It is kept apart from
        /// CurrentPageViewModel so the handler is removed from that same object after the index or
        /// list changes.
        /// </summary>
        private WizardPageViewModelBase _currentPageViewModel;
        private DelegateCommand _backCommand;
        private DelegateCommand _nextCommand;
        private DelegateCommand _cancelCommand;
        private DelegateCommand _finishCommand;

        protected SetupWizardViewModelBase(IProgrammingData programmingData, byte portNumber)
        {
            ProgrammingData = programmingData;
            PortNumber = portNumber;
            // Resolved from the service locator here, so the locator must be set up before any
            // wizard is built.
            AppLogger = ServiceLocator.Current.GetInstance<ILoggerFacade>();
            FL900Connection = ServiceLocator.Current.GetInstance<IFL900Connection>();
        }

        protected ILoggerFacade AppLogger { get; private set; }

        public IFL900Connection FL900Connection { get; private set; }

        public IProgrammingData ProgrammingData { get; private set; }

        public byte PortNumber { get; private set; }

        /// <summary>
        /// Set only by Finish; closing by Cancel leaves it false.
        /// </summary>
        public bool IsFinished { get; private set; }

        /// <summary>
        /// Setting the list shows its first page.
        /// </summary>
        public List<UserControl> PageList
        {
            get { return _pageList; }

            protected set
            {
                _pageList = value;
                // Goes through the PageIndex setter so the first page is hooked and activated. A
                // non-null list must not be empty, since CurrentPage then reads element 0.
                PageIndex = 0;
            }
        }

        public int PageIndex
        {
            get { return _pageIndex; }

            set
            {
                // Only the page shown opens or closes the buttons, so only its changes are followed.
                if (_currentPageViewModel != null)
                {
                    _currentPageViewModel.PropertyChanged -= OnPagePropertyChanged;
                }

                _pageIndex = value;
                // Read after _pageIndex changes, so it is the new page's view model.
                _currentPageViewModel = CurrentPageViewModel;
                OnPropertyChanged("PageIndex");
                OnPropertyChanged("CurrentPage");

                if (_currentPageViewModel != null)
                {
                    _currentPageViewModel.PropertyChanged += OnPagePropertyChanged;
                    // Runs each time a page is shown, also on return by Back.
                    _currentPageViewModel.OnActivate();
                }

                // Done after OnActivate, so flags that OnActivate sets count for the buttons.
                RaiseCommandsCanExecuteChanged();
            }
        }

        public UserControl CurrentPage
        {
            // No bounds check, so PageIndex must stay within 0 to Count - 1, which the Back and
            // Next conditions keep.
            get { return _pageList == null ? null : _pageList[_pageIndex]; }
        }

        private WizardPageViewModelBase CurrentPageViewModel
        {
            get { return CurrentPage == null ? null : CurrentPage.DataContext as WizardPageViewModelBase; }
        }

        private bool IsLastPage
        {
            // With 5 pages, only index 4 is last.
            get { return _pageList != null && _pageIndex == _pageList.Count - 1; }
        }

        public ICommand BackCommand
        {
            // Each command condition reads the current page's view model, so every page's
            // DataContext must be a WizardPageViewModelBase.
            get { return _backCommand ?? (_backCommand = new DelegateCommand(OnBackCommand, () => _pageIndex > 0 && CurrentPageViewModel.IsBackEnabled)); }
        }

        public ICommand NextCommand
        {
            // Next and Finish exclude each other on IsLastPage, and both need the page's
            // IsNextEnabled.
            get { return _nextCommand ?? (_nextCommand = new DelegateCommand(OnNextCommand, () => !IsLastPage && CurrentPageViewModel.IsNextEnabled)); }
        }

        public ICommand CancelCommand
        {
            // Closes without running any page's OnFinish.
            get { return _cancelCommand ?? (_cancelCommand = new DelegateCommand(DoCloseWindow, () => CurrentPageViewModel.IsCancelEnabled)); }
        }

        public ICommand FinishCommand
        {
            get { return _finishCommand ?? (_finishCommand = new DelegateCommand(OnFinishCommand, () => IsLastPage && CurrentPageViewModel.IsNextEnabled)); }
        }

        /// <summary>
        /// Lets the pages close the wizard window.
        /// </summary>
        public new void DoCloseWindow()
        {
            base.DoCloseWindow();
        }

        protected virtual void OnBackCommand()
        {
            PageIndex--;
        }

        /// <summary>
        /// Moves on only when the current page accepts its input.
        /// </summary>
        protected virtual void OnNextCommand()
        {
            // An invalid page keeps the index unchanged, and no message is shown here.
            if (CurrentPageViewModel.IsValid())
            {
                PageIndex++;
            }
        }

        private void OnFinishCommand()
        {
            // Only the last page is validated before finishing.
            if (!CurrentPageViewModel.IsValid())
            {
                return;
            }

            // Every page in the current PageList gets OnFinish in list order, visited or not;
            // pages removed from the list get none.
            foreach (var page in _pageList.Select(p => p.DataContext).OfType<WizardPageViewModelBase>())
            {
                page.OnFinish();
            }

            // Reached only if no OnFinish threw; a throw leaves IsFinished false and skips the
            // close below.
            IsFinished = true;
            DoCloseWindow();
        }

        private void OnPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the shown page refreshes all four buttons.
            RaiseCommandsCanExecuteChanged();
        }

        private void RaiseCommandsCanExecuteChanged()
        {
            ((DelegateCommand)BackCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)NextCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)CancelCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)FinishCommand).RaiseCanExecuteChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the view models of pages in the current PageList are disposed here.
            if (!Disposed && disposing && _pageList != null)
            {
                if (_currentPageViewModel != null)
                {
                    // Unhooked first so a disposing page raises no command refresh.
                    _currentPageViewModel.PropertyChanged -= OnPagePropertyChanged;
                }

                foreach (var page in _pageList.Select(p => p.DataContext).OfType<WizardPageViewModelBase>())
                {
                    page.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
