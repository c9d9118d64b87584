// Replaces the root of the FL1500 side of the maker's instrument library MELMEDORModbus
// (namespace Modbus.Garlavia.FS950), which is not available. Written from the callers in module 003.
namespace Modbus.Garlavia.FS950
{
    using System;

    public class DataChangedEventArgs : EventArgs
    {
        public DataChangedEventArgs(string dataName)
        {
            this.DataName = dataName;
        }

        public string DataName { get; private set; }
    }

    /// <summary>What a logged channel measures and where it comes from.</summary>
    public interface IChannelInformation
    {
        Enumerations.ChannelSourceType ChannelSource { get; }
        Enumerations.ChannelType ChannelParameter { get; }
        Enumerations.ChannelType ChannelParameterOriginal { get; }
    }

    public static class Y2KTime
    {
        /// <summary>The logger's time origin, 2000-01-01 00:00:00.</summary>
        public static DateTime Y2K
        {
            get { return new DateTime(2000, 1, 1, 0, 0, 0); }
        }

        public static uint SecondsFromTime(DateTime time)
        {
            return time <= Y2K ? 0 : (uint)(time - Y2K).TotalSeconds;
        }
    }

    public static class FS950_RegisterInfo
    {
        /// <summary>Number of realtime channel values (floats) from register 40004.</summary>
        public static int RealtimeChannelDataCount
        {
            get { return 32; }
        }
    }
}
