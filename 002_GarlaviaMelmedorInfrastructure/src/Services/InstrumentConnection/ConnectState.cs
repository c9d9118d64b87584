namespace Garlavia.Melmedor.Infrastructure.Services.InstrumentConnection
{
    /// <summary>
    /// Idle and Busy apply to a connected instrument; Connecting and Disconnecting are transitions.
    /// </summary>
    public enum ConnectState
    {
        Disconnected,
        Connecting,
        Disconnecting,
        Idle,
        Busy
    }
}
