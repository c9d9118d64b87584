/*
 * Firmware update step names; None is zero and the default value.
 */
namespace Garlavia.Melmedor.FL900.FirmwareUpdate
{
    public enum FirmwareUpdateTaskType
    {
        None,

        ReadingLoggerProgramSettings,
        WritingFirmwareToLogger,
        RebootingLogger,
        ValidatingLoggerFirmware,
        WritingLoggerProgramSettings
    }
}
