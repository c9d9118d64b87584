/*
 * Connection-settings view for the FL900, exported under a named IInstrumentConnectSettingsView
 * contract with NonShared creation, so each import gets a new instance. It creates and owns its
 * view model, and it turns the view model's SettingsChanged into a PropertyChanged for CanConnect,
 * which asks the view model each time. Dispose disposes that view model; the finalizer path does
 * not.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Garlavia.Melmedor.Infrastructure.Dialogs.ConnectInstrument;

namespace Garlavia.Melmedor.FL900.Dialogs.ConnectDialog
{
    [Export("Connect_FL900_Dialog_View", typeof(IInstrumentConnectSettingsView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ConnectFL900DialogView : UserControl, IInstrumentConnectSettingsView, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Equal to the export contract name in the attribute above; the two strings must stay the
        /// same.
        /// </summary>
        public const string ViewName = "Connect_FL900_Dialog_View";

        public ConnectFL900DialogView()
        {
            InitializeComponent();
            
            var vm = new ConnectFL900DialogViewModel();
            vm.SettingsChanged += OnSettingsChanged;

            DataContext = vm;
        }

        public ConnectFL900DialogViewModel ViewModel
        {
            get { return DataContext as ConnectFL900DialogViewModel; }
        }

        public bool CanConnect
        {
            // Expects DataContext still to be the view model set in the constructor; CanConnect is
            // computed on each read, not stored.
            get { return ViewModel.CanConnect(); }
        }

        private void OnSettingsChanged(object sender, EventArgs args)
        {
            // CanConnect has no setter, so bindings learn of a change only through this relay.
            OnPropertyChanged("CanConnect");
        }

        #region IDispose

        protected bool Disposed { get; set; }

        ~ConnectFL900DialogView()
        {
            Dispose(false);
        }

        /// <summary>
        /// Header needed to satisfy IDisposable interface
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose this view and the owned model
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    var viewModel = DataContext as ConnectFL900DialogViewModel;
                    if (viewModel != null)
                    {
                        // The view owns the view model it created, so it disposes it here.
                        viewModel.Dispose();
                    }
                }

                // There are no unmanaged resources to release, but
                // if we add them, they need to be released here.
            }

            // Set on both paths, so later Dispose calls do nothing.
            Disposed = true;
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
