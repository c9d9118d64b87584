/*
 * Wraps an instrument descriptor read over Modbus and exposes its identity, firmware, network and
 * status values as read-only properties that forward to the current source. The wrapper keeps one
 * piece of state of its own: a list of last-measurement timestamps, sized once from the first
 * source's RealtimeDataTimeCount. Every path that installs or resets a source ends in
 * OnSourceChanged. Those paths are the constructor, Clear, Copy and SetSource. OnSourceChanged
 * refreshes the timestamp list from the source and raises a single change notification, so bound
 * views reread the properties.
 */
using Modbus.Garlavia;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.InstrumentDescriptor;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.Programming
{
    public class InstrumentDescriptor : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Current descriptor that every forwarding property reads. Copy and SetSource replace it,
        /// and Clear resets it in place.
        /// </summary>
        private IInstrumentDescriptor _source;

        /// <summary>
        /// Holds copies of the source's LastMeasurementTimestamps. Its length is fixed in the
        /// constructor and never changes afterwards.
        /// </summary>
        private readonly List<DateTime> _realtimeTimestamps;

        #endregion

        #region Constructor

        public InstrumentDescriptor(IInstrumentDescriptor source)
        {
            if (source == null)
            {
                throw new ArgumentException(
                    "source must be an instance of 'Modbus.Garlavia.FS950.InstrumentDescriptor'");
            }

            _source = source;
            // The list is pre-filled with DateTime.MinValue so it has one slot per
            // RealtimeDataTimeCount, because OnSourceChanged writes by index and cannot grow it. A
            // count of zero leaves it empty.
            _realtimeTimestamps = new List<DateTime>();

            for (var i = 0; i < source.RealtimeDataTimeCount; i++)
            {
                _realtimeTimestamps.Add(DateTime.MinValue);
            }

            // Copies the first source's timestamps into the slots just created and notifies any
            // listener attached so far.
            OnSourceChanged();
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler == null)
            {
                return;
            }

            var args = new PropertyChangedEventArgs(propertyName);
            handler(this, args);
        }

        #endregion

        #region Modbus Properties

        public IInstrumentDescriptor Source
        {
            get { return _source; }
            private set { _source = value; }
        }

        public byte BroadcastSlaveAddress
        {
            get { return Source.SlaveAddress; }
        }

        public byte FunctionCode
        {
            get { return Source.FunctionCode; }
        }

        public byte ResponseFormatVersion
        {
            get { return Source.Version; }
        }

        public ManufacturerIdType ManufactureId
        {
            get { return Source.ManufacturerId; }
        }

        public InstrumentIdType InstrumentId
        {
            get { return Source.InstrumentId; }
        }

        public float AppFirmwareVersion
        {
            get { return Source.ApplicationFirmwareVersion; }
        }

        public float BootFirmwareVersion
        {
            get { return Source.BootFirmwareVersion; }
        }

        public byte ProgramTemplateVersion
        {
            get { return Source.ProgramTemplateVersion; }
        }

        public ushort DeviceBufferSize
        {
            get { return Source.DeviceBufferSize; }
        }

        public ushort DeviceMaxResponseTime
        {
            get { return Source.DeviceBufferSize; }
        }

        public string SerialNumber
        {
            get { return Source.SerialNumber; }
        }

        public string SiteId
        {
            get { return Source.SiteId; }
        }

        public byte SlaveAddress
        {
            get { return Source.SlaveAddress; }
        }

        /// <summary>
        /// UpperByte and LowerByte are plain settable bytes kept only on this wrapper. They are not
        /// read from or written to Source and raise no PropertyChanged.
        /// </summary>
        public byte UpperByte { get; set; }

        public byte LowerByte { get; set; }

        public byte[] ServerVerificationCode
        {
            get { return Source.ServerVerificationCode; }
        }

        public uint TransactionField
        {
            get { return Source.TransactionField; }
        }

        public uint AlarmSetStatusRegister
        {
            get { return Source.AlarmSetStatusRegister; }
        }

        public uint AlarmClearStatusRegister
        {
            get { return 0; }
        }

        public TimeZoneType TimeZoneId
        {
            get { return Source.TimeZoneId; }
        }

        public sbyte NetworkSignalStrength
        {
            get { return Source.NetworkSignalStrength; }
        }

        public byte NetworkSignalQuality
        {
            get { return Source.NetworkSignalQuality; }
        }

        /// <summary>
        /// Returns a read-only view over the live list, so a caller holding it sees the values that
        /// later OnSourceChanged calls write.
        /// </summary>
        public IList<DateTime> RealtimeTimestamps
        {
            get { return _realtimeTimestamps.AsReadOnly(); }
        }

        public ModemType ModemType
        {
            get { return Source.ModemType; }
        }

        public ushort StatusField
        {
            get { return Source.StatusField; }
        }

        public bool SensorConfigurationError
        {
            get { return Source.SensorConfigurationError; }
        }

        public bool RainSupported
        {
            get { return Source.IsRainConnectorDetected; }
        }

        public ModelType ModelType
        {
            get { return (ModelType)(byte)Source.ModemType; }
        }

        public PowerSupplyStatusType PowerSupplyStatus
        {
            get { return Source.PowerSupplyStatus; }
        }

        public float PercentDataLogUsed
        {
            get { return Source.DataLogPercentFull; }
        }

        public float PowerSupplyVoltage
        {
            get { return Source.PowerSupplyVoltage; }
        }

        #endregion

        #region Methods

        public void Clear()
        {
            // Resets the wrapped object in place, then refreshes the timestamps from its cleared
            // state.
            Source.Clear();
            OnSourceChanged();
        }

        public void Copy(InstrumentDescriptor source)
        {
            // clone starts null and is passed by ref so CopyTo can assign it. Whatever it holds
            // afterwards replaces _source.
            Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor clone = null;
            source.Source.CopyTo(ref clone);
            _source = clone;
            OnSourceChanged();
        }

        public void SetSource(IInstrumentDescriptor source)
        {
            Source = source;
            OnSourceChanged();
        }

        /// <summary>
        /// Loops over the new source's RealtimeDataTimeCount but writes into a list sized by the
        /// first source. A later source with a higher count makes the indexer throw
        /// ArgumentOutOfRangeException, and a lower count leaves the trailing slots with their old
        /// values.
        /// </summary>
        private void OnSourceChanged()
        {
            for (var i = 0; i < Source.RealtimeDataTimeCount; i++)
            {
                _realtimeTimestamps[i] = Source.LastMeasurementTimestamps[i];
            }

            // One notification with an empty name after the timestamps are copied, rather than one
            // per property.
            OnPropertyChanged("");
        }

        public SensorType GetSensorType(byte portNumber)
        {
            // Ports are numbered from 1, so port 1 reads PortSensors[0] and port 3 reads
            // PortSensors[2]. Port 0 gives index -1 and the lookup throws.
            return Source.PortSensors[portNumber - 1];
        }

        #endregion
    }
}
