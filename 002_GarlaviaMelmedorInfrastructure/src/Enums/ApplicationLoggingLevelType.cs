namespace Garlavia.Melmedor.Infrastructure.Enums
{
    /// <summary>
    /// Choice between logging errors alone or also diagnostic messages.
    /// </summary>
    public enum ApplicationLoggingLevelType
    {
        LogErrorsOnly,
        LogErrorsAndDiagnostics,

        // The About view's names for the same two choices.
        FullLogging = LogErrorsOnly,
        OutageLogOnly = LogErrorsAndDiagnostics
    }

}
