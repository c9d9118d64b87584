/*
 * Two distinct string constants, one named for installation and one for editor use of programming
 * data.
 */
namespace Garlavia.Melmedor.FL900.Programming
{
    public static class ProgrammingDataType
    {
        public const string Installation = "FL900ProgrammingDataInstallation";
        public const string Editor = "FL900ProgrammingDataEditor";
    }
}
