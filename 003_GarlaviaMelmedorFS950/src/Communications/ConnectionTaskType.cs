/*
 * Steps a logger connection can be busy with; None is 0 and the rest count up from 1 in
 * declaration order.
 */
namespace Garlavia.Melmedor.FS950.Communications
{
    public enum ConnectionTaskType
    {
        None = 0,
        ReadingLoggerProgramSettings,
        WritingFirmwareToLogger,
        RebootingLogger,
        ValidatingLoggerFirmware,
        WritingLoggerProgramSettings,
        InstrumentDescriptorRead,
        RestoringFactoryDefaults
    }
}
