/*
 * Maps a channel, given as an FS950 Modbus channel parameter, channel source and original channel
 * parameter, onto a single member of the Melmedor data model's channel enumeration, and throws
 * ArgumentOutOfRangeException for combinations it does not map. The extension method on
 * IChannelInformation checks for null and passes its three properties to the three-argument
 * overload. That overload decides in a fixed order: the Algorithm source first, then analog-input
 * originals through AnalogInputChannel, then FlowN originals, and finally a switch on the
 * parameter that usually picks a member by source. Port-numbered members are computed by
 * PortChannel, which adds an offset to the first port's member. Every method is static and depends
 * only on its arguments, so there is no shared state and no required call order.
 */
using System;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Converters
{
    /// <summary>
    /// Contains extension methods that can be used to convert the FS950.DataModel.ChannelType
    /// enumeration into the MELMEDOR.DataModel.ChannelType enumeration.
    /// This exists because temporarily we are using the BMP FS950.DataModel library, but this
    /// library uses it's own channel types, and we may need to covert from one to the other.
    /// </summary>
    public static class ChannelTypeConverters
    {
        /// <summary>
        /// Converts a Modbus.Garlavia.FS950.Enumerations.ChannelType to Garlavia.Melmedor.DataModel.ChannelType enum.
        /// </summary>
        public static Garlavia.Melmedor.DataModel.ChannelType GetChannelType(ChannelType channelParameter, ChannelSourceType channelSource, ChannelType channelParameterOriginal)
        {
            // The Algorithm source is settled entirely inside this branch. Only the five direction
            // parameters whose original parameter is FlowN, FlowNWest or FlowNEast are mapped, and
            // every other combination reaches the throw below. The analog-input and FlowN checks
            // of the else branch are never consulted for this source.
            if (channelSource == ChannelSourceType.Algorithm)
            {
                // Each case picks a member by the original parameter. A case whose original
                // matches none of its three checks breaks out of the switch, as does a parameter
                // with no case at all, and both end at the throw. For example, DirectionSW with
                // original FlowNWest gives FLOWDirAlgSOnNWest, while DirectionSW with original
                // Velocity throws.
                switch (channelParameter)
                {
                    // The three checks in this case and in the following cases are mutually
                    // exclusive, so their order does not change the result.
                    case ChannelType.DirectionNW:
                        if (channelParameterOriginal == ChannelType.FlowN)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgNOnNin;
                        if (channelParameterOriginal == ChannelType.FlowNWest)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgNOnNWest;
                        if (channelParameterOriginal == ChannelType.FlowNEast)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgNOnNEast;
                        // Breaking here rather than falling to another case means an unmatched
                        // original throws instead of being tried against a different direction.
                        break;
                    case ChannelType.DirectionSW:
                        if (channelParameterOriginal == ChannelType.FlowN)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgSOnNin;
                        if (channelParameterOriginal == ChannelType.FlowNWest)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgSOnNWest;
                        if (channelParameterOriginal == ChannelType.FlowNEast)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgSOnNEast;
                        break;
                    case ChannelType.DirectionME:
                        if (channelParameterOriginal == ChannelType.FlowN)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgEOnNin;
                        if (channelParameterOriginal == ChannelType.FlowNWest)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgEOnNWest;
                        if (channelParameterOriginal == ChannelType.FlowNEast)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgEOnNEast;
                        break;
                    case ChannelType.DirectionMW:
                        if (channelParameterOriginal == ChannelType.FlowN)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgWOnNin;
                        if (channelParameterOriginal == ChannelType.FlowNWest)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgWOnNWest;
                        if (channelParameterOriginal == ChannelType.FlowNEast)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgWOnNEast;
                        break;
                    // ResultantDir maps to the FLOWDirRes family rather than an FLOWDirAlg member,
                    // but otherwise follows the same three-way choice by original parameter.
                    case ChannelType.ResultantDir:
                        if (channelParameterOriginal == ChannelType.FlowN)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirResOnNin;
                        if (channelParameterOriginal == ChannelType.FlowNWest)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirResOnNWest;
                        if (channelParameterOriginal == ChannelType.FlowNEast)
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirResOnNEast;
                        break;
                }
                // Reached by every Algorithm combination that no case above returned, whether the
                // parameter or the original parameter was the one left unmatched.
                throw new ArgumentOutOfRangeException("channelInformation", string.Format("'{0}' is not a valid ChannelSource", channelSource));
            }
            else
            {
                // An analog input's channel is the data model's channel of that input for the
                // measurement the input is set to, whatever the source. Rain takes its case below.
                Garlavia.Melmedor.DataModel.ChannelType? analogChannel = AnalogInputChannel(channelParameter, channelParameterOriginal);
                // A non-null result ends the conversion here, before the source is looked at, so
                // an analog-input original overrides the port or stage the source would otherwise
                // select. For example, Level with original InternalAnalogInput and source Port2
                // gives InternalLevel, not the member PortChannel would give for Port2.
                if (analogChannel.HasValue)
                    return analogChannel.Value;
                // A FlowN original also bypasses the source. For these six direction parameters
                // the result is the algorithm member on Nin whatever the non-Algorithm source is,
                // so DirectionNW with source Raw and original FlowN gives FLOWDirAlgNOnNin rather
                // than FLOWDirTNWErrOnRaw.
                if (channelParameterOriginal == ChannelType.FlowN)
                {
                    switch (channelParameter)
                    {
                        case ChannelType.DirectionNW:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgNOnNin;
                        case ChannelType.DirectionSW:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgSOnNin;
                        case ChannelType.DirectionME:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgEOnNin;
                        case ChannelType.DirectionMW:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgWOnNin;
                        case ChannelType.ResultantDir:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirResOnNin;
                        // DirectionNE has no case in the Algorithm branch either, so with source
                        // Algorithm it throws even when the original is FlowN; it is mapped only
                        // on this non-Algorithm FlowN path.
                        case ChannelType.DirectionNE:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirAlgNEOnNin;
                        // Any other parameter with a FlowN original falls through to the switch
                        // below and is mapped by parameter and source, as if the original were
                        // anything else.
                        default:
                            break;
                    }
                }
            }
            // This switch is reached only when the source is not Algorithm and the analog-input and FlowN branches
            // above did not return. Most parameters map by processing stage: Raw to "OnRaw",
            // LowPass to "OnCorr", ZeroOffset to "OnZero" and Calibration to "OnCal". Any other
            // source throws, apart from the exceptions noted at ChannelOff, FlowComp and Velocity.
            switch (channelParameter)
            {
                // ChannelOff maps to Off for every source that reaches this switch, including None
                // and the ports, which most other cases reject.
                case ChannelType.ChannelOff:
                    return Garlavia.Melmedor.DataModel.ChannelType.Off;
                // From here to FlowStdInvalid, apart from FlowComp and Velocity, every case has
                // the same four stage branches. A stage added to ChannelSourceType must get a
                // branch in each of them, or that stage throws for all of them.
                case ChannelType.DirectionME:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTMErrOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTMErrOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTMErrOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTMErrOnCal;
                        default:
                            // Algorithm never reaches this default, since that source has already
                            // returned or thrown in the first branch. The sources that can reach
                            // it are None, the ports and any others outside the four stages.
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                // DirectionNW, DirectionSW, DirectionME and DirectionMW reach their cases here
                // only when the original is not FlowN; with FlowN they have already returned
                // algorithm members above.
                case ChannelType.DirectionNW:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTNWErrOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTNWErrOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTNWErrOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTNWErrOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.DirectionSW:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTSWErrOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTSWErrOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTSWErrOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTSWErrOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.DirectionMW:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTMWErrOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTMWErrOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTMWErrOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirTMWErrOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                // DirectionInvalid, DirectionLeft, DirectionRight, DirectionUpstream and
                // DirectionDownstream have no analog-input or FlowN mapping. Their conversion
                // therefore depends only on the stage source, whatever the original parameter is,
                // and only source Algorithm makes them throw earlier.
                case ChannelType.DirectionInvalid:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirInvOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirInvOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirInvOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirInvOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.DirectionLeft:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirLeftOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirLeftOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirLeftOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirLeftOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.DirectionRight:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirRightOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirRightOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirRightOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirRightOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.DirectionUpstream:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirUpstreamOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirUpstreamOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirUpstreamOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirUpstreamOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.DirectionDownstream:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirDownstreamOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirDownstreamOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirDownstreamOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirDownstreamOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                // FlowComp tests only for Raw, which gives FLOWFlowCompTC. Every other source that
                // reaches here, whether LowPass, ZeroOffset, Calibration, None or a port, gives
                // FLOWFlowCompDyn, so this case never throws.
                case ChannelType.FlowComp:
                    if (channelSource == ChannelSourceType.Raw)
                    {
                        return Garlavia.Melmedor.DataModel.ChannelType.FLOWFlowCompTC;
                    }
                    else
                    {
                        return Garlavia.Melmedor.DataModel.ChannelType.FLOWFlowCompDyn;
                    }
                case ChannelType.IndicatorVeness:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWQualVnessOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWQualVnessOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWQualVnessOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWQualVnessOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.IndicatorTurbulence:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWQualTurbOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWQualTurbOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWQualTurbOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWQualTurbOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.MeasurementRate:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWRateOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWRateOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWRateOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWRateOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.WFlow:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWWFlowOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWWFlowOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWWFlowOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWWFlowOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                // VelocityNorth, VelocityEast and VelocityWest accept only the four stages, unlike
                // Velocity, so a port source for these components throws.
                case ChannelType.VelocityNorth:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelNOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelNOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelNOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelNOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.VelocityEast:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelEOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelEOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelEOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelEOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                // Velocity is the one parameter that combines both schemes: the stage sources give
                // FLOWVel members and the ports give per-port Velocity members.
                case ChannelType.Velocity:
                    switch (channelSource)
                    {
                        // None is grouped with Raw, so a velocity with no source is treated as the
                        // raw velocity. In the four-stage cases of this switch None throws
                        // instead.
                        case ChannelSourceType.None:
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelOnRaw;
                        // A port source reaches here only when AnalogInputChannel returned null,
                        // meaning the original was not a mapped analog input. Port3, for example,
                        // becomes Velocity1 offset by two through PortChannel.
                        case ChannelSourceType.Port1:
                        case ChannelSourceType.Port2:
                        case ChannelSourceType.Port3:
                        case ChannelSourceType.Port4:
                            return PortChannel(Garlavia.Melmedor.DataModel.ChannelType.Velocity1, channelSource);
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.VelocityWest:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelWOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelWOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelWOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelWOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                // ResultantDir with a FlowN original never reaches this case, because it has
                // already returned FLOWDirResOnNin above; here it covers the other originals with
                // the four stage sources.
                case ChannelType.ResultantDir:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirResOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirResOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirResOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWDirResOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.VelocityInvalid:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelInvOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelInvOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelInvOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWVelInvOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                case ChannelType.FlowStdInvalid:
                    switch (channelSource)
                    {
                        case ChannelSourceType.Raw:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWFlowInvStdOnRaw;
                        case ChannelSourceType.LowPass:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWFlowInvStdOnCorr;
                        case ChannelSourceType.ZeroOffset:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWFlowInvStdOnZero;
                        case ChannelSourceType.Calibration:
                            return Garlavia.Melmedor.DataModel.ChannelType.FLOWFlowInvStdOnCal;
                        default:
                            throw new ArgumentOutOfRangeException("channelSource");
                    }
                // A sensor's own channels on Port1..Port4, and the logger's own channels (source None).
                case ChannelType.Level:
                    // Level, Flow and pH accept only Port1 to Port4, because PortChannel throws
                    // for None, Raw and the stage sources. For example, Flow with source Port4
                    // gives Flow1 plus three.
                    return PortChannel(Garlavia.Melmedor.DataModel.ChannelType.Level1, channelSource);
                case ChannelType.Flow:
                    return PortChannel(Garlavia.Melmedor.DataModel.ChannelType.Flow1, channelSource);
                case ChannelType.Temperature:
                    // Temperature is the only port parameter that also accepts None, which selects
                    // the cabinet temperature instead of a port member.
                    if (channelSource == ChannelSourceType.None)
                        return Garlavia.Melmedor.DataModel.ChannelType.CabinetTemperature;
                    return PortChannel(Garlavia.Melmedor.DataModel.ChannelType.Temperature1, channelSource);
                case ChannelType.pH:
                    return PortChannel(Garlavia.Melmedor.DataModel.ChannelType.PH1, channelSource);
                // PowerSupply, Battery and Rain ignore both the source and the original parameter,
                // so any source that reaches here yields the same member.
                case ChannelType.PowerSupply:
                    return Garlavia.Melmedor.DataModel.ChannelType.PowerSupply;
                case ChannelType.Battery:
                    return Garlavia.Melmedor.DataModel.ChannelType.MemoryBattery;
                case ChannelType.Rain:
                    return Garlavia.Melmedor.DataModel.ChannelType.Rain1;
                // Any parameter without a case here, such as DirectionNE outside FlowN, is rejected.
                default:
                    // Also reached by parameters that only AnalogInputChannel maps. VolumeCalc,
                    // for example, throws here whenever its original is not the internal analog
                    // input.
                    throw new ArgumentOutOfRangeException("value");
            }
        }

        /// <summary>
        /// The member of a port's channel: the port's first member plus the port number minus one.
        /// </summary>
        private static Garlavia.Melmedor.DataModel.ChannelType PortChannel(Garlavia.Melmedor.DataModel.ChannelType first, ChannelSourceType port)
        {
            // The range test relies on the ordering of the ports' underlying values. Any source
            // whose value lies outside Port1 to Port4 throws, and this is how Level, Flow and pH
            // reject non-port sources.
            if (port < ChannelSourceType.Port1 || port > ChannelSourceType.Port4)
                throw new ArgumentOutOfRangeException("channelSource");
            // Subtracting two ChannelSourceType values gives their underlying integer difference,
            // which is then added to first. If the ports and the target's port members are
            // consecutive, Port3 with Level1 gives Level1 plus two. Enum addition is not
            // range-checked, so the sum is returned whether or not it names a defined member.
            return first + (port - ChannelSourceType.Port1);
        }

        /// <summary>
        /// The channel of an analog input (the original channel) for the measurement it is set to: the internal
        /// input's Internal* channels, IO9000 input A's and B's lettered channels; null for any other pair.
        /// </summary>
        private static Garlavia.Melmedor.DataModel.ChannelType? AnalogInputChannel(ChannelType channelParameter, ChannelType analogInput)
        {
            // The outer switch is on the original parameter, which says which input the channel
            // came from, and the inner switch is on the measured quantity. A pair unmatched at
            // either level breaks out to the final return null.
            switch (analogInput)
            {
                // Only the internal input maps VolumeCalc. For the GpIo inputs, VolumeCalc, like
                // any other unlisted measurement, gives null and conversion continues in
                // GetChannelType.
                case ChannelType.InternalAnalogInput:
                    switch (channelParameter)
                    {
                        case ChannelType.Level:
                            return Garlavia.Melmedor.DataModel.ChannelType.InternalLevel;
                        case ChannelType.Velocity:
                            return Garlavia.Melmedor.DataModel.ChannelType.InternalVelocity;
                        case ChannelType.Flow:
                            return Garlavia.Melmedor.DataModel.ChannelType.InternalFlow;
                        case ChannelType.Temperature:
                            return Garlavia.Melmedor.DataModel.ChannelType.InternalTemperature;
                        case ChannelType.VolumeCalc:
                            return Garlavia.Melmedor.DataModel.ChannelType.InternalVolume;
                    }
                    break;
                case ChannelType.GpIoAnalogInput0:
                case ChannelType.GpIoAnalogInput1:
                    // Input B's channel is the member after input A's (LevelA, LevelB, VelocityA, ...).
                    var inputB = analogInput == ChannelType.GpIoAnalogInput1 ? 1 : 0;
                    // For example, Temperature on GpIoAnalogInput1 gives TemperatureA plus one,
                    // and on GpIoAnalogInput0 gives TemperatureA itself. The sum is not checked
                    // against the defined members.
                    switch (channelParameter)
                    {
                        case ChannelType.Level:
                            return Garlavia.Melmedor.DataModel.ChannelType.LevelA + inputB;
                        case ChannelType.Velocity:
                            return Garlavia.Melmedor.DataModel.ChannelType.VelocityA + inputB;
                        case ChannelType.Flow:
                            return Garlavia.Melmedor.DataModel.ChannelType.FlowA + inputB;
                        case ChannelType.Temperature:
                            return Garlavia.Melmedor.DataModel.ChannelType.TemperatureA + inputB;
                    }
                    break;
            }
            // Null tells GetChannelType to carry on with its FlowN and per-parameter checks; it
            // never signals an error here.
            return null;
        }

        /// <summary>
        /// Converts the specified channel parameter into the corresponding Garlavia.Melmedor.DataModel.ChannelType enum.
        /// </summary>
        /// <param name="channelInformation">Channel information.</param>
        public static Garlavia.Melmedor.DataModel.ChannelType GetChannelType(this IChannelInformation channelInformation)
        {
            // The null check runs before any property is read, so a null receiver of this
            // extension method throws ArgumentNullException instead of NullReferenceException.
            if (channelInformation == null)
            {
                throw new ArgumentNullException("channelInformation");
            }
            // Each property is read once and passed in the order parameter, source, original. All
            // mapping and every other exception come from the three-argument overload.
            return GetChannelType(channelInformation.ChannelParameter, channelInformation.ChannelSource, channelInformation.ChannelParameterOriginal);
        }
    }
}
