/*
 * Presents an NBLCustomSlaveID record of identity and status fields as read-only bindable
 * properties, almost all of which forward straight to the wrapped object. The only state kept
 * locally is a list of 16 realtime timestamps, taken from the wrapped object by OnSourceChanged.
 * Construction, Clear, Copy and SetSource, each of which resets or replaces the wrapped object,
 * all end in OnSourceChanged. It refreshes that list and raises a single all-properties
 * notification, since the forwarding getters cannot notify on their own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Modbus.Garlavia.NBL;
using static Modbus.Garlavia.NBL.TNBLSensorTypes;

namespace Garlavia.Melmedor.FL900.Programming
{
    public class InstrumentDescriptor : INotifyPropertyChanged
    {
        /// <summary>
        /// Not readonly, because SetSource replaces it and Copy passes it by reference.
        /// </summary>
        private NBLCustomSlaveID _source;
        /// <summary>
        /// Fixed at 16 entries. OnSourceChanged overwrites entries by index and never adds or
        /// removes any.
        /// </summary>
        private readonly List<DateTime> _realtimeTimestamps;

        public InstrumentDescriptor(NBLCustomSlaveID source)
        {
            if (source == null)
            {
                throw new ArgumentException("source must be an instance of 'Modbus.Garlavia.NBL.NBLCustomSlaveID'");
            }

            _source = source;
            _realtimeTimestamps = new List<DateTime>();
            // Pre-filling is needed because OnSourceChanged assigns by index, which throws
            // ArgumentOutOfRangeException on an empty list.
            for (var i = 0; i < 16; ++i)
            {
                _realtimeTimestamps.Add(DateTime.MinValue);
            }

            // Loads the timestamps from the source right away, so they are valid before any caller
            // reads them.
            OnSourceChanged();
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Mark as OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify the changes.
        /// </summary>
        /// <param name="propertyName">Changed property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local snapshot keeps the event from losing its last handler between the null
            // test and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #endregion

        public NBLCustomSlaveID Source
        {
            get { return _source; }
            private set { _source = value; }
        }

        public byte BroadcastSlaveAddress
        {
            get { return Source.BroadcastSlaveAddress; }
        }

        public byte FunctionCode
        {
            get { return Source.FunctionCode; }
        }

        public byte ResponseFormatVersion
        {
            get { return Source.ResponseFormatVersion; }
        }

        public byte ManufactureId
        {
            get { return Source.ManufactureID; }
        }

        public ushort InstrumentId
        {
            get { return Source.InstrumentID; }
        }

        public float AppFirmwareVersion
        {
            get { return Source.AppFirmwareVersion; }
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
            get { return Source.DeviceMaxResponseTime; }
        }

        public string SerialNumber
        {
            get { return Source.SerialNumber; }
        }

        public string SiteId
        {
            get { return Source.SiteID; }
        }

        public byte SlaveAddress
        {
            get { return Source.SlaveAddress; }
        }

        public string ServerVerificationCode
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
            get { return Source.AlarmClearStatusRegister; }
        }

        public NBLTimeZones.TimeZoneID TimeZoneId
        {
            // A raw value with no matching TimeZoneID member still casts and comes back as an
            // unnamed enum value. The same holds for ModelType and PowerSupplyStatus below.
            get { return (NBLTimeZones.TimeZoneID)Source.TimeZoneID; }
        }

        public sbyte NetworkSignalStrength
        {
            get { return Source.NetworkSignalStrength; }
        }

        public byte NetworkSignalQuality
        {
            get { return Source.NetworkSignalQuality; }
        }

        public IList<DateTime> RealtimeTimestamps
        {
            // Callers get a read-only wrapper over the live list, not a copy, so a view they hold
            // sees later refreshes.
            get { return _realtimeTimestamps.AsReadOnly(); }
        }

        public eModemType ModemType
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
            get { return Source.RainSupported; }
        }

        public eModelType ModelType
        {
            get { return (eModelType)Source.ModelType; }
        }

        public ePowerSupplyStatus PowerSupplyStatus
        {
            get { return (ePowerSupplyStatus)Source.PowerSupplyStatus; }
        }

        public float PercentDataLogUsed
        {
            get { return Source.PctDataLogUsed; }
        }

        public float PowerSupplyVoltage
        {
            get { return Source.PowerSupplyVoltage; }
        }

        public void Clear()
        {
            // The wrapped object is reset in place, then the cached timestamps and bindings are
            // refreshed from it.
            Source.Clear();
            OnSourceChanged();
        }

        public void Copy(InstrumentDescriptor source)
        {
            // The field is passed by ref, so CopyTo may fill the existing instance or replace it.
            // Either way, OnSourceChanged then re-reads the timestamps from whatever _source now
            // holds.
            source.Source.CopyTo(ref this._source);
            OnSourceChanged();
        }

        public void SetSource(NBLCustomSlaveID source)
        {
            Source = source;
            // Assigns through the private setter, then refreshes so bindings pick up the new
            // object's values.
            OnSourceChanged();
        }

        private void OnSourceChanged()
        {
            for (var i = 0; i < 16; ++i)
            {
                // Slot i of RealtimeTimestamps always holds the result of GetRealtimeDataTime(i),
                // for i from 0 to 15.
                _realtimeTimestamps[i] = Source.GetRealtimeDataTime(i);
            }

            // An empty name signals that all properties changed, which covers every forwarding
            // getter at once.
            OnPropertyChanged("");
        }

        public TNBLSensorTypes.eSensorTypeID GetSensorType(byte portNumber)
        {
            return Source.GetSensorType(portNumber);
        }
    }
}
