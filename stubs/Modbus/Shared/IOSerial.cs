// Replaces the serial transport of the maker's instrument library MELMEDORModbus (IODevice.IOSerial),
// which is not available. Written from its callers: the port list holds the simulated loggers of this
// library (MELMEDORModbus.Simulation), and opening a port attaches the simulated logger listed on it.
namespace IODevice
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELMEDORModbus.Simulation;

    public static class IOSerial
    {
        public enum eParity
        {
            None = 0, ParityNone = 0, pNone = 0,
            Odd = 1, ParityOdd = 1, pOdd = 1,
            Even = 2, ParityEven = 2, pEven = 2,
        }

        public enum eStopBits
        {
            s1 = 1, StopBits1 = 1,
            s2 = 2, StopBits2 = 2,
        }

        /// <summary>A port the program can open.</summary>
        public class TPortInfo
        {
            public string PortName { get; set; }
            public string DeviceDesc { get; set; }
            public bool IsUSBSER { get; set; }
        }

        /// <summary>
        /// Serial settings, the port list and the open port. Opening a port attaches the device that
        /// answers on it; the Modbus master talks to that device.
        /// </summary>
        public class TIOSerial : IDisposable
        {
            public event EventHandler OnConnectedChangeEvent;
            public event EventHandler OnPortListChangedEvent;
            public event Action<object, int, string> OnCommReceiveEvent;
            public event Action<object, int, string> OnCommTransmitEvent;

            public TIOSerial()
            {
                SimulatedPorts.PortListChanged += this.RaisePortListChanged;
            }

            public string SerialPortName { get; set; }
            public int SerialBaudRate { get; set; }
            public eParity SerialParity { get; set; }
            public eStopBits SerialStopBits { get; set; }
            public int SerialDataBits { get; set; }
            public bool SerialDtrEnable { get; set; }
            public bool SerialRtsEnable { get; set; }
            public bool SerialDiscardNull { get; set; }
            public uint ReadTimeout { get; set; }
            public uint WriteTimeout { get; set; }
            public int NumRetries { get; set; }

            /// <summary>The device answering on the open port; null while closed.</summary>
            public SimulatedDevice Device { get; private set; }

            public bool Connected
            {
                get { return this.Device != null; }
            }

            public List<TPortInfo> PortList
            {
                get
                {
                    return SimulatedPorts.Devices
                        .Where(d => d.Present)
                        .Select(d => new TPortInfo { PortName = d.PortName, DeviceDesc = d.Description, IsUSBSER = d.IsUsbSerial })
                        .ToList();
                }
            }

            public bool SerialOpen()
            {
                if (this.Device != null)
                {
                    return true;
                }

                SimulatedDevice device = SimulatedPorts.Find(this.SerialPortName);
                if (device == null || !device.Present)
                {
                    return false;
                }

                this.Device = device;
                device.Disconnected += this.OnDeviceDisconnected;
                this.RaiseConnectedChanged();
                return true;
            }

            public void SerialClose()
            {
                SimulatedDevice device = this.Device;
                if (device == null)
                {
                    return;
                }

                device.Disconnected -= this.OnDeviceDisconnected;
                this.Device = null;
                this.RaiseConnectedChanged();
            }

            public void Dispose()
            {
                this.SerialClose();
                SimulatedPorts.PortListChanged -= this.RaisePortListChanged;
            }

            /// <summary>Counts a request and its reply for the traffic events.</summary>
            internal void ReportTraffic(int sent, int received, string what)
            {
                this.OnCommTransmitEvent?.Invoke(this, sent, what);
                this.OnCommReceiveEvent?.Invoke(this, received, what);
            }

            private void OnDeviceDisconnected(object sender, EventArgs e)
            {
                // The device dropped the link (reboot): the port closes as a USB port would.
                this.SerialClose();
            }

            private void RaiseConnectedChanged()
            {
                this.OnConnectedChangeEvent?.Invoke(this, EventArgs.Empty);
            }

            private void RaisePortListChanged(object sender, EventArgs e)
            {
                this.OnPortListChangedEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
