using System.ComponentModel;

namespace Garlavia.Melmedor.Infrastructure.ViewModels
{
    /// <summary>
    /// Base of the selector view models and their tree nodes: property change notification, and
    /// whether they are shown in a designer, where they skip their services. They keep their own
    /// disposal.
    /// </summary>
    public abstract class RootViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsInDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
