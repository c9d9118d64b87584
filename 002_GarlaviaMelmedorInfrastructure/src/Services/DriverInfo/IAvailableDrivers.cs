/*
 * Registry of driver descriptions, added one at a time, that also returns file filter strings
 * covering all drivers for site files and for exports.
 */
using System.Collections.Generic;

namespace Garlavia.Melmedor.Infrastructure.Services.DriverInfo
{
    public interface IAvailableDrivers
    {
        IList<IDriverInformation> DriverList { get; }
        void AddDriverInformation(IDriverInformation driverInfo);
        string GetSiteFileFiltersAllDrivers();
        string GetAllFSDATAExportFileFilters();
    }
}
