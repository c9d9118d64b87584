using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Text;

namespace Garlavia.Melmedor.Infrastructure.Services.DriverInfo
{
	/// <summary>
	/// Shared, so drivers added through AddDriverInformation are seen by every importer of
	/// IAvailableDrivers.
	/// </summary>
	[Export(typeof(IAvailableDrivers))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class AvailableDrivers : IAvailableDrivers
	{
		private readonly List<IDriverInformation> _driverList = new List<IDriverInformation>();

		public IList<IDriverInformation> DriverList
		{
			get
			{
				// A read-only wrapper over the live list: callers cannot add to it, but later
				// additions show through.
				return _driverList.AsReadOnly();
			}
		}

		/// <summary>
		/// Kept in the order added; duplicates are not checked.
		/// </summary>
		public void AddDriverInformation(IDriverInformation driverInfo)
		{
			_driverList.Add(driverInfo);
		}

		/// <summary>
		/// Get a string with all the file filters
		/// </summary>
		public string GetSiteFileFiltersAllDrivers()
		{
			StringBuilder sb = new StringBuilder();

			// Drivers with an empty filter are skipped and the rest are joined with '|'. For
			// example "X files|*.x" and "Y files|*.y" give "X files|*.x|Y files|*.y".
			foreach (
				var driverInformation in
					DriverList.Where(
						driverInformation => driverInformation.SiteFileFilter != string.Empty))
			{
				// add a filter seperator if we are not empty
				if (sb.Length > 0)
				{
					sb.Append('|');
				}
				sb.Append(driverInformation.SiteFileFilter);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Return a string containing all the filters for exporting to FSDATA.
		/// </summary>
		public string GetAllFSDATAExportFileFilters()
		{
			StringBuilder fileFilters = new StringBuilder();

			// Same joining rules as the site file filters.
			foreach(
				var driverInformation in
					DriverList.Where(driverInformation => driverInformation.ExportToFSDATAFileFilter != string.Empty))
			{
				// add a filter seperator if we are not empty
				if (fileFilters.Length > 0)
				{
					fileFilters.Append('|');
				}

				fileFilters.Append(driverInformation.ExportToFSDATAFileFilter);
			}

			return fileFilters.ToString();
		}
	}
}
