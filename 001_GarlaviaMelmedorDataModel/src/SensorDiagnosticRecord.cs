/*
 * Holds one sensor diagnostic entry, with Data and StandardTime kept as strings, an optional port,
 * and four unit selections for level, flow, velocity and temperature.
 */
using System;

namespace Garlavia.Melmedor.DataModel
{
    public class SensorDiagnosticRecord
    {
        /// <summary>
        /// Level, flow and velocity defaults match BaseMeasurementUnits, but temperature starts at
        /// Fahrenheit where that mapping gives Celsius.
        /// </summary>
        private MeasurementUnitType _levelIn = MeasurementUnitType.Inches;
        private MeasurementUnitType _flowIn = MeasurementUnitType.GallonsPerMinute;
        private MeasurementUnitType _velocityIn = MeasurementUnitType.FeetPerSecond;
        private MeasurementUnitType _temperatureIn = MeasurementUnitType.Fahrenheit;

        public SensorDiagnosticRecord()
        {
            Id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
        }
        public long Id { get; set; }
        public DateTime RecordTime { get; set; }
        public short InstrumentId { get; set; }
        public short Sensor { get; set; }
        public string Data { get; set; }
        public string StandardTime { get; set; }
        public int? PortNumber { get; set; }
        /// <summary>
        /// The unit properties only wrap their fields, so a new record reports these defaults until
        /// they are assigned.
        /// </summary>
        public MeasurementUnitType LevelIn { get { return _levelIn; } set { _levelIn = value; } }
        public MeasurementUnitType FlowIn { get { return _flowIn; } set { _flowIn = value; } }
        public MeasurementUnitType VelocityIn { get { return _velocityIn; } set { _velocityIn = value; } }
        public MeasurementUnitType TemperatureIn { get { return _temperatureIn; } set { _temperatureIn = value; } }
    }
}
