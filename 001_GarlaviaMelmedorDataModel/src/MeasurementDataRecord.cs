/*
 * Holds one timestamped data value; assigning ChannelTypeId derives PortNumber via
 * ChannelPropertiesRecord.GetMeasurementPortNumber, with the same early return on an unchanged
 * value.
 */
using System;

namespace Garlavia.Melmedor.DataModel
{
    public class MeasurementDataRecord
    {
        private short _channelTypeId;

        /// <summary>
        /// Unlike the other records, this class has no constructor to set Id, so it stays 0 until
        /// assigned.
        /// </summary>
        public long Id { get; set; }

        public short ChannelTypeId
        {
            get { return _channelTypeId; }
            set
            {
                if (_channelTypeId == value) return;

                _channelTypeId = value;
                PortNumber = ChannelPropertiesRecord.GetMeasurementPortNumber((ChannelType)_channelTypeId);
            }
        }

        public DateTime InstrumentTime { get; set; }

        public double? DataValue { get; set; }

        public short PortNumber { get; private set; }

        public string TimeZoneID { get; set; }
    }
}
