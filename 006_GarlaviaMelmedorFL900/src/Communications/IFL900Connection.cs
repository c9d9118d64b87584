/*
 * Contract for one live link to an FL900 logger: serial settings, whole-device operations such as
 * reading and writing the program template, file transfer, clock and status reads, and raw
 * register access by width. It also extends IInstrument, IDisposable and INotifyPropertyChanged,
 * so holders must dispose it and can bind to its property changes. Events report raw traffic sent
 * and received and the start, progress and completion of file transfers.
 */
using System;
using System.ComponentModel;
using System.IO;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.Infrastructure.Drivers;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.FileLog;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.Communications
{
    public interface IFL900Connection : IInstrument, IDisposable, INotifyPropertyChanged
    {
        ProtocolComparable Protocol { get; set; }
        BaudRateComparable BaudRate { get; set; }
        ParityComparable Parity { get; set; }
        Byte ModbusAddress { get; set; }
        Boolean BulkCommandMode { get; set; }

        NBLCustomSlaveID ReadInstrumentDescriptor();
        TProgramTemplate ReadProgramTemplate();
        /// <summary>
        /// instClock is nullable, so callers may pass null for it.
        /// </summary>
        void WriteProgramSettings(TProgramTemplate programTemplate, DateTime? instClock, string serverVerificationCode);

        /// <summary>
        /// Each file transfer has a file-name overload and a Stream overload for the same file
        /// number.
        /// </summary>
        void ReadFile(Int16 fileNumber, String fileName);
        void ReadFile(Int16 fileNumber, Stream stream);

        void WriteFile(Int16 fileNumber, String fileName);
        void WriteFile(Int16 fileNumber, Stream stream);

        CurrentStatus ReadCurrentStatus(TProgramTemplate programTemplate);

        /// <summary>
        /// Callers that omit the argument get a 60 second timeout.
        /// </summary>
        void EraseLoggedData(Int32 timeoutSeconds = 60);

        IFileBody GetSensorData(byte portNumber, Boolean applyCalibrations);

        DateTime ReadClock();
        void StartSensorDiagnostics(Int16 durationMinutes);

        /// <summary>
        /// Register access comes in 8, 16 and 32 bit widths, each addressed by a 16 bit register
        /// number.
        /// </summary>
        Byte ReadUInt8(UInt16 registerAddress);
        void WriteUInt8(UInt16 registerAddress, Byte value);

        UInt16 ReadUInt16(UInt16 registerAddress);
        void WriteUInt16(UInt16 registerAddress, UInt16 value);

        UInt32 ReadUInt32(UInt16 registerAddress);
        void WriteUInt32(UInt16 registerAddress, UInt32 value);

        UInt16 RunProgramSequence(UInt16 programSequenceCode, UInt16 programSequenceParameter, UInt16 programSequenceGetStatusCode,
                                  UInt16 programSequenceSuccessCode, UInt16 programSequenceFailedCode, UInt64 waitForResultTimeout, Boolean wakeController = false);

        /// <summary>
        /// Shorter overload without the status, success and failure codes that the first one takes.
        /// </summary>
        UInt16 RunProgramSequence(UInt16 programSequenceCode, UInt16 programSequenceParameter, UInt64 waitForResultTimeout, Boolean wakeController = false);

        #region Events

        event EventHandler<DataTransferEventArgs> DataReceived;

        event EventHandler<DataTransferEventArgs> DataSent;

        event EventHandler<FileTransferProgressEventArgs> FileTransferProgress;

        event EventHandler<EventArgs> FileTransferStarting;

        event EventHandler<FileTransferCompleteEventArgs> FileTransferCompleted;

        #endregion
    }
}
