// Replaces the instrument (the logger on the serial line) that the maker's library MELMEDORModbus talks to:
// the plumbing by which an opened port reaches an in-process simulated logger. Each non-abstract class
// deriving from SimulatedDevice in this assembly is one simulated logger, listed as one port.
namespace MELMEDORModbus.Simulation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Modbus;

    /// <summary>A logger answering on one port. It keeps a clock and a file store by file number.</summary>
    public abstract class SimulatedDevice
    {
        private readonly object sync = new object();
        private TimeSpan clockOffset = TimeSpan.Zero;
        private DateTime backOnlineUtc = DateTime.MinValue;
        private Timer rebootTimer;

        protected SimulatedDevice(string portName, string description)
        {
            this.PortName = portName;
            this.Description = description;
            this.IsUsbSerial = true;
            this.Files = new Dictionary<ushort, byte[]>();
        }

        /// <summary>Raised when the device drops the link (reboot).</summary>
        public event EventHandler Disconnected;

        public string PortName { get; private set; }
        public string Description { get; private set; }
        public bool IsUsbSerial { get; protected set; }

        /// <summary>False while the device is rebooting: its port is gone and it does not answer.</summary>
        public bool Present
        {
            get { return DateTime.UtcNow >= this.backOnlineUtc; }
        }

        /// <summary>Lock held by the masters around every request, so the device state is used by one caller at a time.</summary>
        public object SyncRoot
        {
            get { return this.sync; }
        }

        /// <summary>The stored files by file number.</summary>
        protected Dictionary<ushort, byte[]> Files { get; private set; }

        /// <summary>The device clock (UTC), running from the time it was last set.</summary>
        public DateTime Now
        {
            get { return DateTime.UtcNow + this.clockOffset; }
        }

        public virtual void SetClock(DateTime utc)
        {
            this.clockOffset = utc - DateTime.UtcNow;
        }

        /// <summary>Returns the file, or null when the device has no file of that number.</summary>
        public virtual byte[] ReadFile(ushort fileNumber)
        {
            byte[] data;
            return this.Files.TryGetValue(fileNumber, out data) ? data : null;
        }

        /// <summary>Stores the file; false when the device does not take a file of that number.</summary>
        public virtual bool WriteFile(ushort fileNumber, byte[] data)
        {
            this.Files[fileNumber] = data;
            return true;
        }

        /// <summary>Starts or polls a program sequence.</summary>
        public virtual ModbusErrors.ModbusErrorCodes RunProgramSequence(ushort code, ushort parameter, out ushort result)
        {
            result = 0;
            return ModbusErrors.ModbusErrorCodes.ILLEGALFUNCTION;
        }

        /// <summary>Holding registers (16-bit words); null when the range is not mapped.</summary>
        public virtual ushort[] ReadHoldingRegisters(ushort start, ushort count)
        {
            return null;
        }

        /// <summary>Writes holding registers; false when the range is not mapped.</summary>
        public virtual bool WriteHoldingRegisters(ushort start, ushort[] values)
        {
            return false;
        }

        /// <summary>Drops the link now and comes back after the given time, as a logger restarting.</summary>
        protected void Reboot(TimeSpan downTime)
        {
            this.backOnlineUtc = DateTime.UtcNow + downTime;
            this.Disconnected?.Invoke(this, EventArgs.Empty);
            SimulatedPorts.RaisePortListChanged();
            this.rebootTimer?.Dispose();
            this.rebootTimer = new Timer(_ => SimulatedPorts.RaisePortListChanged(), null, downTime, Timeout.InfiniteTimeSpan);
            this.OnRebooted();
        }

        /// <summary>Called when a reboot starts, to reset the state that a restart clears.</summary>
        protected virtual void OnRebooted()
        {
        }
    }

    /// <summary>The simulated loggers of this assembly, one port each.</summary>
    public static class SimulatedPorts
    {
        private static readonly Lazy<List<SimulatedDevice>> devices = new Lazy<List<SimulatedDevice>>(
            () => typeof(SimulatedDevice).Assembly.GetTypes()
                      .Where(t => !t.IsAbstract && typeof(SimulatedDevice).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                      .OrderBy(t => t.FullName)
                      .Select(t => (SimulatedDevice)Activator.CreateInstance(t))
                      .ToList());

        public static event EventHandler PortListChanged;

        public static IEnumerable<SimulatedDevice> Devices
        {
            get { return devices.Value; }
        }

        public static SimulatedDevice Find(string portName)
        {
            return devices.Value.FirstOrDefault(d => string.Equals(d.PortName, portName, StringComparison.OrdinalIgnoreCase));
        }

        internal static void RaisePortListChanged()
        {
            PortListChanged?.Invoke(null, EventArgs.Empty);
        }
    }
}
