/*
 * Holds the file extension strings, written without a leading dot, that are used for data files.
 */
namespace Garlavia.Melmedor.FS950.DataFiles
{
    public static class DataFileType
    {
        //Extension for the Logger SFC file
        public const string FileExtensionFS9 = "fl1";
        public const string FileExtensionFS9PRG = "fl1prg";
        public const string FileExtensionSDF = "sdf";
        public const string FileExtensionBIN = "bin";
    }
}
