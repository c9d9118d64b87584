/*
 * Maps each channel type to a MeasurementUnitType by kind of quantity, ignoring port: velocities,
 * levels and distances, flows, voltages, temperatures, pH, redox, dissolved oxygen and counters.
 * ChannelPropertiesRecord.BaseUnitId calls it on every read and casts the result to short. Types
 * not listed fall through to None.
 */
namespace Garlavia.Melmedor.DataModel.Converters
{
    public static class BaseMeasurementUnits
    {
        /// <summary>
        /// A stateless lookup, so the same channel type yields the same unit; it covers the
        /// VelocityIn, LevelIn, FlowIn, TemperatureIn and Internal types that the port mapping
        /// returns -1 for.
        /// </summary>
        public static MeasurementUnitType GetBaseMeasurementUnitType (ChannelType channelType)
        {
            switch (channelType)
            {
                case ChannelType.Velocity1:
                case ChannelType.Velocity2:
                case ChannelType.Velocity3:
                case ChannelType.Velocity4:
                case ChannelType.SurchargeVelocity1:
                case ChannelType.SurchargeVelocity2:
                case ChannelType.SurchargeVelocity3:
                case ChannelType.SurchargeVelocity4:
                case ChannelType.SurfaceVelocity1:
                case ChannelType.SurfaceVelocity2:
                case ChannelType.SurfaceVelocity3:
                case ChannelType.SurfaceVelocity4:
                case ChannelType.MeanVelocity1:
                case ChannelType.MeanVelocity2:
                case ChannelType.MeanVelocity3:
                case ChannelType.MeanVelocity4:
                case ChannelType.PointVelocity1:
                case ChannelType.PointVelocity2:
                case ChannelType.PointVelocity3:
                case ChannelType.PointVelocity4:
                case ChannelType.RawVelocity1:
                case ChannelType.RawVelocity2:
                case ChannelType.RawVelocity3:
                case ChannelType.RawVelocity4:
                case ChannelType.VelocityA:
                case ChannelType.VelocityB:
				case ChannelType.VelocityIn:
				case ChannelType.InternalVelocity:
				// Every velocity variant, suffixed 1 to 4, A and B, In and Internal, maps to
				// FeetPerSecond.
				return MeasurementUnitType.FeetPerSecond;
                case ChannelType.Level1:
                case ChannelType.Level2:
                case ChannelType.Level3:
                case ChannelType.Level4:
				case ChannelType.SurchargeLevel1:
				case ChannelType.SurchargeLevel2:
				case ChannelType.SurchargeLevel3:
				case ChannelType.SurchargeLevel4:
				case ChannelType.Distance1:
				case ChannelType.Distance2:
                case ChannelType.Distance3:
                case ChannelType.Distance4:
                case ChannelType.MinimumDistance1:
                case ChannelType.MinimumDistance2:
                case ChannelType.MinimumDistance3:
                case ChannelType.MinimumDistance4:
                case ChannelType.MaximumDistance1:
                case ChannelType.MaximumDistance2:
                case ChannelType.MaximumDistance3:
                case ChannelType.MaximumDistance4:
                case ChannelType.Rain1:
                case ChannelType.Rain2:
                case ChannelType.Rain3:
                case ChannelType.Rain4:
                case ChannelType.RawLevel1:
                case ChannelType.RawLevel2:
                case ChannelType.RawLevel3:
                case ChannelType.RawLevel4:
                case ChannelType.LevelA:
                case ChannelType.LevelB:
                case ChannelType.LevelIn:
                case ChannelType.InternalLevel:
					// Rain channels share Inches with levels and distances, so Rain2 and Level2
					// get the same unit.
					return MeasurementUnitType.Inches;
                case ChannelType.Flow1:
                case ChannelType.Flow2:
                case ChannelType.Flow3:
                case ChannelType.Flow4:
                case ChannelType.FlowA:
                case ChannelType.FlowB:
				case ChannelType.FlowIn:
				case ChannelType.InternalFlow:
				return MeasurementUnitType.GallonsPerMinute;
                case ChannelType.PowerSupply:
                case ChannelType.MemoryBattery:
				case ChannelType.Input1:
				case ChannelType.Input2:
				case ChannelType.Input3:
				case ChannelType.Input4:
				case ChannelType.Input5:
				case ChannelType.Input6:
				case ChannelType.Input7:
                case ChannelType.Power9xx1:
                case ChannelType.Power9xx2:
                case ChannelType.Power9xx3:
                case ChannelType.Power9xx4:
					// Volts covers both the supply readings and the generic Input1 to Input7
					// channels, so an Input channel's value is given a voltage unit.
					return MeasurementUnitType.Volts;
                case ChannelType.Temperature1:
                case ChannelType.Temperature2:
                case ChannelType.Temperature3:
                case ChannelType.Temperature4:
                case ChannelType.ProcessTemperature:
                case ChannelType.RefrigeratorTemperature:
                case ChannelType.DissolvedOxygenTemperature:
                case ChannelType.ConductivityTemperature:
                case ChannelType.CabinetTemperature:
                case ChannelType.TemperatureA:
                case ChannelType.TemperatureB:
				case ChannelType.TemperatureIn:
				case ChannelType.InternalTemperature:
				// Every temperature channel maps to Celsius here, while SensorDiagnosticRecord
				// starts its TemperatureIn at Fahrenheit.
				return MeasurementUnitType.Celsius;
                case ChannelType.PH1:
                case ChannelType.PH2:
                case ChannelType.PH3:
                case ChannelType.PH4:
					// Only PH1 to PH4 map to PH; the PHOrp channels, including PHOrpA and PHOrpB,
					// are not listed and fall to None.
					return MeasurementUnitType.PH;
                case ChannelType.OxidationReductionPotential:
					// Redox potential and dissolved oxygen each have a single channel type, so
					// each gets its own return.
					return MeasurementUnitType.Millivolts;
                case ChannelType.DissolvedOxygen:
					return MeasurementUnitType.MilligramsPerLiter;
                case ChannelType.ModemSignalStrength:
                case ChannelType.ModemSignalQuality:
                case ChannelType.DistanceReadingCount1:
                case ChannelType.DistanceReadingCount2:
                case ChannelType.DistanceReadingCount3:
                case ChannelType.DistanceReadingCount4:
                case ChannelType.NOS1:
                case ChannelType.NOS2:
                case ChannelType.NOS3:
                case ChannelType.NOS4:
					// Counts covers the modem signal channels, the distance reading counts and the
					// NOS channels.
					return MeasurementUnitType.Counts;
                default:
					// None is returned for every other type, e.g. Gain1, Quality1, Bins1,
					// Conductivity1 and InputChannelA1, so callers get a unit value rather than an
					// exception.
					return MeasurementUnitType.None;
            }
        }
    }
}
