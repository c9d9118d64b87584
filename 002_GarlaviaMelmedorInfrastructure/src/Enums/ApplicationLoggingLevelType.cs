namespace Garlavia.Melmedor.Infrastructure.Enums
{
    /// <summary>
    /// Choice between logging errors alone or also diagnostic messages.
    /// </summary>
    public enum ApplicationLoggingLevelType
    {
        LogErrorsOnly,
        LogErrorsAndDiagnostics
    }

}
