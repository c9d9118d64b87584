/*
 * Describes one instrument driver: its name, instrument type and image, the view names it provides
 * for each part of the application, and its site and export file filters.
 */
using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Services.DriverInfo
{
    public interface IDriverInformation
    {
        string DriverName { get; }
        string DefaultView { get; set; }
        string ProgramEditorViewName { get; }
        string ConnectDialogViewName { get; }
        string InstrumentViewName { get; set; }
        string InstrumentToolsViewName { get; set; }
        string ImportFromUsbViewName { get; set; }
        string InstrumentTypeName { get; }
        Image InstrumentImage { get; set; }
        string SiteFileFilter { get; }
        string ExportToFSDATAFileFilter { get; }
        /// <summary>
        /// Only some view names have setters, so only those can change after the object is built.
        /// </summary>
        bool IsInstrumentViewSupported { get; }
        bool IsProgramEditorViewSupported { get; }
        bool IsImportFromUsbViewSupported { get; }
    }
}
