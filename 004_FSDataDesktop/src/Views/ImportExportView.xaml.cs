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
