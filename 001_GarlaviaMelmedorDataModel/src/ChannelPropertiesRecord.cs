/*
 * Describes one channel's properties and keeps its port tied to its channel type. Assigning
 * ChannelTypeId recomputes PortNumber through the static GetMeasurementPortNumber, while
 * BaseUnitId is looked up from BaseMeasurementUnits on every read. MeasurementDataRecord reuses
 * the same static mapping, so both record kinds agree on which port a channel type belongs to.
 * DisplayUnitId is stored independently of both.
 */
using System;
using Garlavia.Melmedor.DataModel.Converters;

namespace Garlavia.Melmedor.DataModel
{
    public class ChannelPropertiesRecord
    {
        /// <summary>
        /// Backing field for ChannelTypeId; it holds the raw short and is cast to ChannelType only
        /// when ports or units are derived, so values naming no enum member are kept as given.
        /// </summary>
        private short _channelTypeId;

        public ChannelPropertiesRecord()
        {
            // BitConverter reads the first eight bytes of a new Guid, giving a random 64-bit value
            // that may be negative; the public setter lets a caller replace it.
            Id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
        }

        public long Id { get; set; }
        public short ChannelTypeId
        {
            get { return _channelTypeId; }
            set
            {
                // The early return skips recomputing PortNumber when nothing changes. On a new
                // record _channelTypeId is already 0, so assigning 0 returns here and PortNumber
                // keeps its default 0 instead of the mapped value.
                if (_channelTypeId == value) return;

                _channelTypeId = value;
                // PortNumber has a private setter, so this line is where it changes; e.g. setting
                // Flow2 gives 2, and setting VelocityIn, which the switch does not list, gives -1.
                PortNumber = GetMeasurementPortNumber((ChannelType)_channelTypeId);
            }
        }
        public short BaseUnitId
        {
            // Computed on each read rather than stored, so it follows the current ChannelTypeId;
            // channel types without a unit mapping yield the short value of
            // MeasurementUnitType.None.
            get { return (short)BaseMeasurementUnits.GetBaseMeasurementUnitType((ChannelType)ChannelTypeId); }
        }
        /// <summary>
        /// Settable freely; nothing in this class ties it to BaseUnitId or converts between the
        /// two.
        /// </summary>
        public short DisplayUnitId { get; set; }
        public short PortNumber { get; private set; }
        /// <summary>
        /// Maps a channel type to its port: 0 for channels without a 1 to 4 suffix, 1 to 4 for
        /// channels with that suffix, and -1 for any type no case lists.
        /// </summary>
        public static short GetMeasurementPortNumber(ChannelType channelTypeId)
        {
            // -1 is the result for unlisted types, including VelocityIn, LevelIn, FlowIn,
            // TemperatureIn and the Internal types, and for any short cast to ChannelType that
            // names no member.
            short port = -1;
            switch (channelTypeId)
            {
                case ChannelType.PowerSupply:
                case ChannelType.MemoryBattery:
                case ChannelType.ModemSignalStrength:
                case ChannelType.ModemSignalQuality:
                // Rain1 falls under port 0 here, while Rain2, Rain3 and Rain4 map to ports 2, 3
                // and 4.
                case ChannelType.Rain1:
                case ChannelType.ProcessTemperature:
                case ChannelType.Input1:
                case ChannelType.Input2:
                case ChannelType.Input3:
                case ChannelType.Input4:
                case ChannelType.Input5:
                case ChannelType.Input6:
                case ChannelType.Input7:
                case ChannelType.OxidationReductionPotential:
                case ChannelType.RefrigeratorTemperature:
                case ChannelType.DissolvedOxygen:
                case ChannelType.DissolvedOxygenTemperature:
                case ChannelType.ConductivityTemperature:
                case ChannelType.CabinetTemperature:
                    // Port 0 covers channels such as PowerSupply, MemoryBattery, the modem
                    // channels and Input1 to Input7, plus Rain1.
                    port = 0;
                    break;
                case ChannelType.Level1:
                case ChannelType.Velocity1:
                case ChannelType.Flow1:
                case ChannelType.Temperature1:
                case ChannelType.SurchargeLevel1:
                case ChannelType.SurchargeVelocity1:
                case ChannelType.SurfaceVelocity1:
                case ChannelType.MeanVelocity1:
                case ChannelType.Conductivity1:
                case ChannelType.Distance1:
                case ChannelType.MinimumDistance1:
                case ChannelType.MaximumDistance1:
                case ChannelType.DistanceReadingCount1:
                case ChannelType.NOS1:
                case ChannelType.PMR1:
                case ChannelType.PH1:
                case ChannelType.Gain1:
                case ChannelType.MeasurementFlag1:
                case ChannelType.PointVelocity1:
                case ChannelType.RawLevel1:
                case ChannelType.PHOrp1:
                case ChannelType.InputChannelA1:
                case ChannelType.InputChannelB1:
                case ChannelType.InputChannelC1:
                case ChannelType.InputChannelD1:
                case ChannelType.InputChannelE1:
                case ChannelType.InputChannelF1:
                case ChannelType.InputChannelG1:
                case ChannelType.Power9xx1:
                case ChannelType.RawVelocity1:
                case ChannelType.BestScale1:
                case ChannelType.Quality1:
                case ChannelType.Bins1:
                    // Suffix-1 channels, including InputChannelA1 to InputChannelG1, all map to
                    // port 1; ports 2, 3 and 4 follow the same pattern.
                    port = 1;
                    break;
                case ChannelType.Level2:
                case ChannelType.Velocity2:
                case ChannelType.Flow2:
                case ChannelType.Temperature2:
                case ChannelType.SurchargeLevel2:
                case ChannelType.SurchargeVelocity2:
                case ChannelType.SurfaceVelocity2:
                case ChannelType.MeanVelocity2:
                case ChannelType.Conductivity2:
                case ChannelType.Distance2:
                case ChannelType.MinimumDistance2:
                case ChannelType.MaximumDistance2:
                case ChannelType.DistanceReadingCount2:
                case ChannelType.NOS2:
                case ChannelType.PMR2:
                case ChannelType.Rain2:
                case ChannelType.PH2:
                case ChannelType.Gain2:
                case ChannelType.MeasurementFlag2:
                case ChannelType.PointVelocity2:
                case ChannelType.RawLevel2:
                case ChannelType.PHOrp2:
                case ChannelType.InputChannelA2:
                case ChannelType.InputChannelB2:
                case ChannelType.InputChannelC2:
                case ChannelType.InputChannelD2:
                case ChannelType.InputChannelE2:
                case ChannelType.InputChannelF2:
                case ChannelType.InputChannelG2:
                case ChannelType.Power9xx2:
                case ChannelType.RawVelocity2:
                case ChannelType.BestScale2:
                case ChannelType.Quality2:
                case ChannelType.Bins2:
                    port = 2;
                    break;
                case ChannelType.Level3:
                case ChannelType.Velocity3:
                case ChannelType.Flow3:
                case ChannelType.Temperature3:
                case ChannelType.SurchargeLevel3:
                case ChannelType.SurchargeVelocity3:
                case ChannelType.SurfaceVelocity3:
                case ChannelType.MeanVelocity3:
                case ChannelType.Conductivity3:
                case ChannelType.Distance3:
                case ChannelType.MinimumDistance3:
                case ChannelType.MaximumDistance3:
                case ChannelType.DistanceReadingCount3:
                case ChannelType.NOS3:
                case ChannelType.PMR3:
                case ChannelType.Rain3:
                case ChannelType.PH3:
                case ChannelType.Gain3:
                case ChannelType.MeasurementFlag3:
                case ChannelType.PointVelocity3:
                case ChannelType.RawLevel3:
                case ChannelType.PHOrp3:
                case ChannelType.InputChannelA3:
                case ChannelType.InputChannelB3:
                case ChannelType.InputChannelC3:
                case ChannelType.InputChannelD3:
                case ChannelType.InputChannelE3:
                case ChannelType.InputChannelF3:
                case ChannelType.InputChannelG3:
                case ChannelType.Power9xx3:
                case ChannelType.RawVelocity3:
                case ChannelType.BestScale3:
                case ChannelType.Quality3:
                case ChannelType.Bins3:
                // Channels with suffix A share port 3 with the suffix-3 channels, so LevelA and
                // Level3 both return 3.
                case ChannelType.LevelA:
                case ChannelType.VelocityA:
                case ChannelType.FlowA:
                case ChannelType.TemperatureA:
                case ChannelType.PHOrpA:
                    port = 3;
                    break;
                case ChannelType.Level4:
                case ChannelType.Velocity4:
                case ChannelType.Flow4:
                case ChannelType.Temperature4:
                case ChannelType.SurchargeLevel4:
                case ChannelType.SurchargeVelocity4:
                case ChannelType.SurfaceVelocity4:
                case ChannelType.MeanVelocity4:
                case ChannelType.Conductivity4:
                case ChannelType.Distance4:
                case ChannelType.MinimumDistance4:
                case ChannelType.MaximumDistance4:
                case ChannelType.DistanceReadingCount4:
                case ChannelType.NOS4:
                case ChannelType.PMR4:
                case ChannelType.Rain4:
                case ChannelType.PH4:
                case ChannelType.Gain4:
                case ChannelType.MeasurementFlag4:
                case ChannelType.PointVelocity4:
                case ChannelType.RawLevel4:
                case ChannelType.PHOrp4:
                case ChannelType.InputChannelA4:
                case ChannelType.InputChannelB4:
                case ChannelType.InputChannelC4:
                case ChannelType.InputChannelD4:
                case ChannelType.InputChannelE4:
                case ChannelType.InputChannelF4:
                case ChannelType.InputChannelG4:
                case ChannelType.Power9xx4:
                case ChannelType.RawVelocity4:
                case ChannelType.BestScale4:
                case ChannelType.Quality4:
                case ChannelType.Bins4:
                // Suffix B channels likewise share port 4, e.g. FlowB returns 4.
                case ChannelType.LevelB:
                case ChannelType.VelocityB:
                case ChannelType.FlowB:
                case ChannelType.TemperatureB:
                case ChannelType.PHOrpB:
                    port = 4;
                    break;
            }

            // Callers store this short directly, so a -1 result ends up in PortNumber as it is.
            return port;
        }
    }
}
