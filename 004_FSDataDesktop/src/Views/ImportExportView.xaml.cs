using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Linq;
using System.Windows;
using Garlavia.Melmedor.Infrastructure.Regions;
using Garlavia.Melmedor.Infrastructure.Services.DriverInfo;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop.Views
{
    [Export]
    public partial class ImportExportView : UserControl
    {
        public ImportExportView()
        {
            InitializeComponent();
            // The region host's own Loaded makes its region first (a parent's Loaded comes before its
            // children's), so the view is loaded once the region exists.
            ImportExportContent.Loaded += OnLoaded;
        }

        /// <summary>
        /// Shows the import-from-USB view of the first driver that offers one.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var driver = ServiceLocator.Current.GetInstance<IAvailableDrivers>().DriverList.FirstOrDefault(d => d.IsImportFromUsbViewSupported);
            if (driver != null)
            {
                RegionHelper.LoadView(ImportExportWindowRegionNames.MainContentRegion, driver.ImportFromUsbViewName);
            }
        }
    }
}
