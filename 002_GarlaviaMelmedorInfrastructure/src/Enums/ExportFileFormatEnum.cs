/*
 * Lists the export file formats: comma-separated or tab-separated values.
 */
namespace Garlavia.Melmedor.Infrastructure.Enums
{
    public enum ExportFileFormatEnum
    {
        Csv,
        Tab
    }
}
