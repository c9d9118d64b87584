/*
 * Bundles the communications port, protocol, baud rate and parity chosen for a connection into one
 * object whose values are fixed at construction, since every setter is private.
 */
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.Infrastructure.Comparables;
using Garlavia.Melmedor.PrimaryDevice;

namespace Garlavia.Melmedor.FL900.Programming {
    public class ConnectSettings {
        #region C-Tor
        /// <summary>
        /// The arguments are stored as given; none is checked for null.
        /// </summary>
        public ConnectSettings(CommunicationsPortComparable communicationsPort,
                               ProtocolComparable protocol,
                               BaudRateComparable baudRate,
                               ParityComparable parity)
        {
            CommunicationsPort = communicationsPort;
            Protocol = protocol;
            BaudRate = baudRate;
            Parity = parity;
        }
        #endregion

        #region Public Properties
        public CommunicationsPortComparable CommunicationsPort { get; private set; }
        public ProtocolComparable Protocol { get; private set; }
        public BaudRateComparable BaudRate { get; private set; }
        public ParityComparable Parity { get; private set; }
        #endregion
    }
}
