/*
 * Declares the dialogs the FS950 module can show, each taking an owner object as its first
 * argument. Most return nothing. A few return a bool, or pass values back through ref parameters,
 * so the caller can act on what the user chose. The calculator dialogs for levels, site
 * multipliers, coefficients and sensor heights all take only the SensorPortManager of the port
 * being worked on. The program and setup dialogs take the IProgrammingData they work with, and
 * ShowProgramFS950Dialog also takes the live IFS950Connection.
 */
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FS950.Communications;
using Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.RebootLogger;
using Garlavia.Melmedor.FS950.ViewModels;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Dialogs
{
    public interface IFS950DialogService
    {
        void ShowClearDataDialog(object owner);
        void ShowDownloadDialog(object owner, bool allowFileOpen);
        void ShowFirmwareUpdateDialog(object owner);
        void ShowRestoreFactoryDefaultsDialog(object owner);
        void ShowAddChannelAlarmDialog(object owner,IProgrammingData programmingData,ProgramAlarmsViewModel programAlarmsViewModel);
        void ShowAddSystemAlarmDialog(object owner, IProgrammingData programmingData, ProgramAlarmsViewModel programAlarmsViewModel);
        void ShowModemInfoDialog(object owner);
        /// <summary>
        /// Receives the port number and sensor type of the port being set up, together with the
        /// programming data, and returns a bool to the caller.
        /// </summary>
        bool ShowSetupWizardDialog(object owner, IProgrammingData programmingData, byte portNumber, Modbus.Garlavia.FS950.Enumerations.SensorType sensorType);
        /// <summary>
        /// The three units are passed by ref, so the caller's variables hold whatever the dialog
        /// writes back, alongside the returned bool.
        /// </summary>
        bool ShowProgramUnitsDialog(object owner, ref UnitType levelUnit, ref UnitType velocityUnit, ref UnitType flowUnit);
        bool ShowProgramFS950Dialog(object owner, IFS950Connection fs950Connection, IProgrammingData programmingData);
        void ShowFloDarSiteMultCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowFloDarSensorHeightCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowFloDarSurchargeLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowUS9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowSensorDiagnosticDialog(object owner, SensorDiagnosticRecord sensorDiagnosticRecord);
        /// <summary>
        /// Returns nothing, so the choice comes back only through the ref flag. Because ref needs a
        /// definitely assigned variable, the caller must set useExisting before calling.
        /// </summary>
        void ShowProgramSensorMismatchDialog(object owner, ref bool useExisting);
        void ShowStartPurgeDialog(object owner, SensorPortManager sensorPortManager);
        void ShowAV9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowAV9000SiteMultCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowFloToteLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowFloToteSiteCoefCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowFloDarLevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);
        void ShowBL9000LevelCalCalcDialog(object owner, SensorPortManager sensorPortManager);
    }
}
