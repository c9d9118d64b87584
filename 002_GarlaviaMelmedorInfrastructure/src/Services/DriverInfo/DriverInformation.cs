/*
 * Settable description of one instrument driver: its type name and image, the names of its views,
 * its file filters and flags for which views it supports.
 */
#region using
using System.Windows.Controls;
#endregion

namespace Garlavia.Melmedor.Infrastructure.Services.DriverInfo
{
	public class DriverInformation : IDriverInformation
	{
		public string DriverName
		{ get; set; }

		public string DefaultView
		{ get; set; }

		public string ProgramEditorViewName
		{ get; set; }

		public string ConnectDialogViewName
		{ get; set; }

		public string InstrumentViewName
		{ get; set; }

		public string InstrumentToolsViewName
		{ get; set; }

		public string ImportFromUsbViewName
		{ get; set; }

		public string InstrumentTypeName
		{ get; set; }

		public Image InstrumentImage
		{ get; set; }

		/// <summary>
		/// This filter is pipe-joined with other drivers' non-empty filters into one string; an
		/// empty string leaves this driver out.
		/// </summary>
		public string SiteFileFilter
		{ get; set; }

		public string ExportToFSDATAFileFilter
		{ get; set; }

		public bool IsInstrumentViewSupported
		{ get; set; }

		public bool IsProgramEditorViewSupported
		{ get; set; }

		public bool IsImportFromUsbViewSupported
		{ get; set; }
	}
}
