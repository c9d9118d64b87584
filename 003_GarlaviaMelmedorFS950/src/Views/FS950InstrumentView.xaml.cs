namespace Garlavia.Melmedor.FS950.Views
{
    #region Using Directives

    using System;
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;
    using Garlavia.Melmedor.FS950;
    using Garlavia.Melmedor.FS950.ViewModels;
    using Garlavia.Melmedor.Infrastructure.Drivers;
    using Garlavia.Melmedor.Infrastructure.Properties;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.ServiceLocation;
    using TimeZone = Garlavia.Melmedor.FS950.TimeZone;

    #endregion

    [Export("FS950InstrumentView", typeof(IInstrumentView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class FS950InstrumentView : UserControl, IInstrumentView, IDisposable
    {
        /// <summary>
        /// The name of the View. This name is set in the Export attribute and name of the view should be as given below.
        /// </summary>
        public const string ViewName = "FS950InstrumentView";
        /// <summary>
        /// Holds the brace-free name last written to the column header. It starts empty, so the
        /// first non-empty logger time zone updates the header.
        /// </summary>
        private string timezoneName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the FS950InstrumentView class.
        /// </summary>
        [ImportingConstructor]
        public FS950InstrumentView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the ViewModel.
        /// </summary>
        [Import]
        public FS950InstrumentViewModel ViewModel
        {
            get { return this.DataContext as FS950InstrumentViewModel; }

            set 
            { 
                this.DataContext = value;
                if (value != null)
                {
                    // The subscription makes the time column header follow the viewmodel's
                    // LoggerStandardTime.
                    value.LoggerStandardTimePropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.value_LoggerStandardTimePropertyChanged);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether object is disposed or not.
        /// </summary>
        protected bool Disposed { get; set; }

        /// <summary>
        /// Destructor for the Control.
        /// </summary>
        ~FS950InstrumentView()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes the control.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This disposes of a Control.
        /// </summary>
        /// <param name="disposing">Indicates if the Garbage Collector is calling this destructor..</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    // Only the disposing path touches the viewmodel. During finalization it may
                    // already have been finalized.
                    if (this.ViewModel != null)
                    {
                        this.ViewModel.Dispose();
                        // Setting null also clears DataContext through the ViewModel setter.
                        this.ViewModel = null;
                    }
                }
            }

            this.Disposed = true;
        }

        /// <summary>
        /// This will occur anytime the control's IsVisible property changes.
        /// The control may become hidden or visible.
        /// </summary>
        /// <param name="sender">The object that send the message.</param>
        /// <param name="e">The event arguments.</param>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // ViewModel and InstrumentConnectionManager.Instrument must be set before visibility
            // changes, because none are null-checked here.
            this.ViewModel.IsViewVisible = this.IsVisible;
            // Cleared on every visibility change, whether the view is being shown or hidden.
            this.ViewModel.CurrentStatusRunning = false;

            // if this is not the active instrument
            if (this.ViewModel.InstrumentConnectionManager.Instrument.SiteId == null && !this.IsVisible)
            {
                // Cleared only while hiding and only when Instrument.SiteId is null, which the
                // comment above treats as not the active instrument.
                this.ViewModel.ProgrammingRead = false;
            }
        }

        private void value_LoggerStandardTimePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The brace-free forms are compared, so "(Pacific Standard Time)" and "Pacific
            // Standard Time" count as the same. A null LoggerStandardTime compares equal to the
            // initial empty name.
            if (TimeZone.RemoveBraces(this.timezoneName) != TimeZone.RemoveBraces(this.ViewModel.LoggerStandardTime) && e.PropertyName == "LoggerStandardTime")
            {
                this.timezoneName = TimeZone.RemoveBraces(this.ViewModel.LoggerStandardTime);
                
                // This needs column 0 to exist in CurrentStatus. The header reads "<Time resource>
                // (Pacific Standard Time)".
                CurrentStatus.Columns[0].Header = global::Garlavia.Melmedor.Infrastructure.Properties.Resources.FS950_Views_FS950InstrumentView_Time + " (" + timezoneName + ")";
            }
        }
    }
}
