using System;
using System.Windows;
using System.Windows.Controls;

using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.FS950.Programming;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Properties;

using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Prism.Commands;
using Modbus.Garlavia.FS950.Enumerations;

using Garlavia.Melmedor.Infrastructure;
using System.Windows.Controls.Primitives;

namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSettingsDialogs
{
    /// <summary>
    /// BL9000 ProgramSettingsDialogView user control. The dialog view has the
    /// visuals and bindings for the BL9000 dialog. 
    /// </summary>
    public partial class BL9000ProgramSettingsDialogView : UserControl, IDisposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="programmingData">IProgrammingData</param>
        /// <param name="portNumber">The current port number</param>
        public BL9000ProgramSettingsDialogView(IProgrammingData programmingData, byte portNumber)
        {
            InitializeComponent();

            // Create a model to be used for the data context
            DataContext = new BL9000ProgramSettingsDialogViewModel(programmingData, portNumber);
        }

        /// <summary>
        /// Gets or sets whether this object has been disposed.
        /// </summary>
        protected bool Disposed { get; set; }

        /// <summary>
        /// A destructor
        /// </summary>
        ~BL9000ProgramSettingsDialogView()
        {
            // The finalizer passes false, so the DataContext is never touched from the finalizer
            // thread. Only an explicit Dispose releases the view model.
            Dispose(false);
        }

        /// <summary>
        /// Dispose the object from code - this sets a flag that reports
        /// the object has been disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; 
        /// false to release only unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // This disposes whatever DataContext holds at that moment, if it is
                    // IDisposable. That is not necessarily the model set in the constructor.
                    var programSettingsDialog = DataContext as IDisposable;
                    if (programSettingsDialog != null)
                        programSettingsDialog.Dispose();
                }
            }
            // The flag is set on both paths, so after a finalizer or explicit call any later call
            // does nothing.
            Disposed = true;
        }
    }
}
