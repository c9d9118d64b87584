namespace Garlavia.Melmedor.DataModel
{
    /// <summary>
    /// The outcome stored in SampleLogRecord.SampleTypeId, as the sample history report counts it:
    /// 0 for a successful sample and 1 for a failed one.
    /// </summary>
    public enum SampleTypeEnum
    {
        SampleSuccess = 0,
        SampleFail = 1
    }
}
