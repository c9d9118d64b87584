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
        Busy,
        Downloading,
        BulkCommandMode,
        ReadsSuspended,
        ConnectedButRecordingLog,
        Fault,

        // The drivers start in NotConnected and Connect() starts only from Disconnected: they are
        // one state, as are the other names the drivers and views compare with. The drivers report a
        // connected instrument that is free as Connected, which the dialogs wait for as Idle, and some
        // calculators (and the FL900 firmware dialog's busy flag) as Closed or Down.
        Connected = Idle,
        NotConnected = Disconnected,
        Disconnect = Disconnected,
        Offline = Disconnected,
        NoInstrument = Disconnected,
        NoSerialPortAvailable = Disconnected,
        Closed = Idle,
        Down = Idle,
        Online = Connected,
        Ok = Connected,
        Configuration = Connected,
        Failed = Fault
    }
}
