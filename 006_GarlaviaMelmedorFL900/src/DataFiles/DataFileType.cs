/*
 * File extension constants written without a leading dot, so any file name or filter built from
 * them needs the dot added.
 */
namespace Garlavia.Melmedor.FL900.DataFiles
{
    public static class DataFileType
    {
        #region Constants

        public const string FileExtensionFL9PRG = "fl9prg";
        public const string FileExtensionFL9 = "fl9";
        public const string FileExtensionSDF = "sdf";
        public const string FileExtensionBIN = "bin";

        #endregion
    }
}
