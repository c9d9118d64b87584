namespace Garlavia.Melmedor.DataModel
{
    /// <summary>
    /// The outcome stored in SampleLogRecord.SampleTypeId; the FL1500 loader stores 1 for a
    /// successful sample and 0 for a failed one.
    /// </summary>
    public enum SampleTypeEnum
    {
        SampleFail = 0,
        SampleSuccess = 1
    }
}
