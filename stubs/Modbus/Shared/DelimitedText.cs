// Part of the replacement for the maker's instrument library MELMEDORModbus: the one rule both site files'
// delimited (CSV/TSV) export follows for a cell.
namespace Modbus
{
    internal static class DelimitedText
    {
        /// <summary>A cell that holds the delimiter (a long date-time, a decimal comma) is quoted, doubling its quotes.</summary>
        internal static string Cell(string value, string delimiter)
        {
            return delimiter.Length > 0 && value.Contains(delimiter) ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}
