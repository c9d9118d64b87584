/*
 * Defines the operations and connection settings for a link to an FS950 instrument, and adds
 * disposal and property change notification to IInstrument. Most operations return void and hand
 * their outcome to a completion status object typed by the payload they produce, such as
 * ClearDataPayload or CurrentStatusPayload. Download, factory reset and firmware update also take
 * an IProgress reporter, each with its own progress type. The earlier methods take the
 * ICompletionStatus interface and the later ones take the concrete CompletionStatus class, so
 * callers must supply the matching kind. Reading the instrument descriptor and the program
 * template is also offered in a form that returns the value directly.
 */
using System;
using System.ComponentModel;
using Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs;
using Garlavia.Melmedor.FS950.ClearData;
using Garlavia.Melmedor.FS950.Communications.Payloads;
using Garlavia.Melmedor.FS950.Communications.Progress;
using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.DataFiles;
using Garlavia.Melmedor.FS950.DownloadData;
using Garlavia.Melmedor.FS950.FirmwareUpdate;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.Communications;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.ProgramSettings;

namespace Garlavia.Melmedor.FS950.Communications
{
    public interface IFS950Connection : IInstrument, IDisposable, INotifyPropertyChanged
    {
         void ClearData(ClearDataType clearDataType, ICompletionStatus<ClearDataPayload> completionStatus);
         /// <summary>
         /// The DownloadType chooses between downloading everything and only what is new since the
         /// last download, and progress is reported as FileTransferProgress.
         /// </summary>
         void DownloadData(DownloadType downloadType,
                           ICompletionStatus<DownloadDataPayload> completionStatus,
                           Infrastructure.Communications.IProgress<FileTransferProgress> progressStatus);
         void ReadCurrentStatus(ICompletionStatus<CurrentStatusPayload> completionStatus);
         void ReadInstrumentDescriptor(ICompletionStatus<ReadInstrumentDescriptorPayload> completionStatus);
         void ReadProgramTemplate(ICompletionStatus<ReadProgramTemplatePayload> completionStatus);
         void ReadGeneralSettings(ICompletionStatus<ReadGeneralSettingsPayload> completionStatus);
         void ReadMfgSettings(ICompletionStatus<ReadMfgSettingsPayload> completionStatus);
         void RestoreFactoryDefaults(ICompletionStatus<FS950ConnectionPayloadBase> completionStatus,
                                     Infrastructure.Communications.IProgress<RestoreFactoryDefaultsProgress> progressStatus);
         void RebootLogger(ICompletionStatus<FS950ConnectionPayloadBase> completionStatus);
         /// <summary>
         /// The flag states whether sampler settings are to be restored as part of the update.
         /// </summary>
         void UpdateFirmware(FirmwareFile firmwareFile,
                              bool areSamplerSettingsToBeRestored,
                             ICompletionStatus<FS950ConnectionPayloadBase> completionStatus,
                             Infrastructure.Communications.IProgress<UpdateFirmwareProgress> progressStatus);

        /// <summary>
        /// Protocol, baud rate and parity use comparable wrapper types, while the Modbus address is
        /// a single byte, so it can hold only 0 to 255.
        /// </summary>
        FS950.Comparables.ProtocolComparable Protocol { get; set; }
        FS950.Comparables.BaudRateComparable BaudRate { get; set; }
        FS950.Comparables.ParityComparable Parity { get; set; }
        byte ModbusAddress { get; set; }
        bool BulkCommandMode { get; set; }

        /// <summary>
        /// These overloads of the callback reads return the descriptor and the template directly
        /// instead of passing a payload.
        /// </summary>
        FS950.Programming.InstrumentDescriptor ReadInstrumentDescriptor();
        ProgramSettings ReadProgramTemplate();

        void GetSensorData(byte portNumber, bool checkSensorType, SensorType sensorType, bool applyCalibrations,
            CompletionStatus<ReadSensorDiagnosticPayload> completionStatus);

        void StartSensorDiagnostics(short durationMinutes, CompletionStatus<FS950ConnectionPayloadBase> completionStatus);
        void SendTimeToInstrument(DateTime dt, CompletionStatus<FS950ConnectionPayloadBase> completionStatus);

        //sets
        void WriteProgramSettingsToInstrument(FS950.Programming.IProgrammingData programmingData, CompletionStatus<FS950ConnectionPayloadBase> completionStatus);

        //Bubbler methods
        void BubblerProgramCodeSequence(int portNumber, CompletionStatus<FS950ConnectionPayloadBase> completionStatus);
        /// <summary>
        /// Besides the completion status, the method hands back a message through the out
        /// parameter, and the language requires it to assign that parameter before returning.
        /// </summary>
        void BubblerManualPurge(int portNumber, CompletionStatus<ReadSensorDiagnosticPayload> completionStatus, out string msg);
        void GetBubblerUncallibratedLevelData(byte portNumber, bool checkSensorType, SensorType sensorType, bool applyCalibrations,
            CompletionStatus<ReadSensorDiagnosticPayload> completionStatus);

    }
}
