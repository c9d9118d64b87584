/*
 * The static constructor builds one NativeDataChannelType for each ChannelType value, once per
 * process. It indexes these instances both by numeric id and by enum value. Each instance derives
 * its full name, short name and base units from its channel type through extension and converter
 * helpers, so only the channel type and kind are stored.
 */
using System;
using System.Collections.Generic;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace Garlavia.Melmedor.Infrastructure.Data
{
    /// <summary>
    ///     Provides information on channel types.
    /// </summary>
    public class NativeDataChannelType
    {
        /// <summary>
        /// Keyed by the channel type's value cast to Int16; the static constructor is the only code
        /// that fills it.
        /// </summary>
        public static IDictionary<Int16, NativeDataChannelType> AllNativeDataChannelTypeIds { get; private set; }

        public static IDictionary<ChannelType, NativeDataChannelType> AllNativeDataChannelTypes { get; private set; }

        /// <summary>
        /// The channel type is a native data channel.
        /// </summary>
        public ChannelType ChannelType { get; private set; }

        /// <summary>
        /// The type of data channel (e.g. Native)
        /// </summary>
        public DataChannelTypes DataChannelType { get; set; }

        public String FullName { get { return ChannelType.GetFullName(); } }

        public Int64 Id { get; private set; }

        public String ShortName { get { return ChannelType.GetShortName(); } }

        public MeasurementUnitType BaseUnits { get { return BaseMeasurementUnits.GetBaseMeasurementUnitType(ChannelType); } }

        public MeasurementUnitType DisplayUnits { get; set; }

        static NativeDataChannelType()
        {
            AllNativeDataChannelTypeIds = new Dictionary<short, NativeDataChannelType>();
            AllNativeDataChannelTypes = new Dictionary<ChannelType, NativeDataChannelType>();

            // Enum.GetValues lists every defined value; two enum names sharing one value would
            // make Add throw on the duplicate key and fail type initialization.
            foreach (ChannelType channelType in Enum.GetValues(typeof(ChannelType)))
            {
                var nativeDataChannelType = new NativeDataChannelType(channelType);
                AllNativeDataChannelTypeIds.Add((Int16)channelType, nativeDataChannelType);
                AllNativeDataChannelTypes.Add(channelType, nativeDataChannelType);
            }
        }

        /// <summary>
        /// Public, so instances can also be made outside the static tables; such instances are not
        /// added to either dictionary.
        /// </summary>
        public NativeDataChannelType( ChannelType channelType)
        {
            DataChannelType = DataChannelTypes.Native;
            ChannelType = channelType;

            // Id mirrors the enum's integer value, so for values within Int16 range it equals the
            // key used in AllNativeDataChannelTypeIds.
            Id = (int)ChannelType;
        }
    }
}
