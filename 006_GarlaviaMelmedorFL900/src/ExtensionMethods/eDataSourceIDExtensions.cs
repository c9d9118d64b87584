using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.ExtensionMethods
{
    public static class eDataSourceIDExtensions
    {
        /// <summary>
        /// Localized name of a data source: the logger itself or one of the four sensor ports. Any other source gets the "invalid" text.
        /// </summary>
        public static string GetName(this TNBLDataSource.eDataSourceID e)
        {
            switch (e)
            {
                case TNBLDataSource.eDataSourceID.eDSID_Int:
                    return Resources.FL900_ExtensionMethods_eDataSourceIDExtensions_LoggerName;
                case TNBLDataSource.eDataSourceID.eDSID_ExtDSID1:
                    return Resources.FL900_ExtensionMethods_eDataSourceIDExtensions_Port1Name;
                case TNBLDataSource.eDataSourceID.eDSID_ExtDSID2:
                    return Resources.FL900_ExtensionMethods_eDataSourceIDExtensions_Port2Name;
                case TNBLDataSource.eDataSourceID.eDSID_ExtDSID3:
                    return Resources.FL900_ExtensionMethods_eDataSourceIDExtensions_Port3Name;
                case TNBLDataSource.eDataSourceID.eDSID_ExtDSID4:
                    return Resources.FL900_ExtensionMethods_eDataSourceIDExtensions_Port4Name;
                default:
                    return Resources.FL900_ExtensionMethods_eDataSourceIDExtensions_InvalidName;
            }
        }

        /// <summary>
        /// The data source as the port number it stands for (the logger itself is 0).
        /// </summary>
        public static byte ToByte(this TNBLDataSource.eDataSourceID e)
        {
            return (byte)e;
        }
    }
}
