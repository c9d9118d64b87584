/*
 * Contract for opening the FL900 dialogs, so callers request each window through one interface.
 * Every method takes an owner object first; the other arguments carry the data the dialog works
 * on, mostly programming data, a connection, or a single sensor port's manager.
 */
using Garlavia.Melmedor.FL900.Communications;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.DataModel;
using static Modbus.Garlavia.NBL.TNBLSensorTypes;

namespace Garlavia.Melmedor.FL900.Dialogs
{
    public interface IFL900DialogService
    {
        void ShowAddChannelAlarmDialog(object owner, IProgrammingData programmingData);

        bool ShowSetupWizardDialog(object owner, IProgrammingData programmingData, byte portNumber, eSensorTypeID sensorType);

        /// <summary>
        /// Each unit ID is passed by ref, so the dialog can replace the caller's level, velocity
        /// and flow units in place while also returning a bool.
        /// </summary>
        bool ShowProgramUnitsDialog(object owner,
                                    ref Modbus.Garlavia.NBL.TNBLUnits.eNBLUnitID levelUnit,
                                    ref Modbus.Garlavia.NBL.TNBLUnits.eNBLUnitID velocityUnit,
                                    ref Modbus.Garlavia.NBL.TNBLUnits.eNBLUnitID flowUnit);

        bool ShowProgramFL900Dialog(object owner, IFL900Connection fl900Connection, IProgrammingData programmingData);

        /// <summary>
        /// These calculator dialogs each take only the SensorPortManager of one port.
        /// </summary>
        void ShowFloDarSiteMultCalcDialog(object owner, SensorPortManager sensorPortManager);

        void ShowFloDarSensorHeightCalcDialog(object owner, SensorPortManager sensorPortManager);

        void ShowFloDarLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);

        void ShowFloDarSurchargeLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);

        void ShowAV9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);

        void ShowAV9000SiteMultCalcDialog(object owner, SensorPortManager sensorPortManager);

        void ShowUS9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);

        void ShowFloToteLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowFloToteSiteCoefCalcDialog(object owner, SensorPortManager sensorPortManager);

        void ShowDownloadDialog(object owner, bool allowFileOpen);

        void ShowClearDataDialog(object owner);

        void ShowRestoreFactoryDefaultsDialog(object owner);

        void ShowFirmwareUpdateDialog(object owner);

        void ShowModemInfoDialog(object owner);

        /// <summary>
        /// useExisting is passed by ref, so the dialog can change the caller's value directly.
        /// </summary>
        void ShowProgramSensorMismatchDialog(object owner, ref bool useExisting);

        void ShowSensorDiagnosticDialog(object owner, SensorDiagnosticRecord sensorDiagnosticRecord);

        /// <summary>
        /// Takes a file name rather than a connection or data object.
        /// </summary>
        void ShowModemIOViewerDialog(object owner, string fileName);
    }
}
