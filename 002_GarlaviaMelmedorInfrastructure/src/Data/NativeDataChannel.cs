/*
 * A channel whose kind is one of the predefined native channel types. Channel type, data channel
 * kind, names and base units are all read from the wrapped NativeDataChannelType. Only the display
 * units are held per instance, and changes to them are announced through PropertyChanged.
 */
using System;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;

namespace Garlavia.Melmedor.Infrastructure.Data
{
    /// <summary>
    ///     Defines a native data channel.
    /// </summary>
    public sealed class NativeDataChannel : DataChannel
    {
        /// <summary>
        /// Backing field for DisplayUnits, which the constructor starts at the channel type's base
        /// units.
        /// </summary>
        private MeasurementUnitType _displayUnits;

        // native channel types are pre-defined, and may not be changed.
        public NativeDataChannelType NativeDataChannelType { get; private set; }

        public override ChannelType ChannelType
        {
            get { return NativeDataChannelType.ChannelType; }
        }

        public override DataChannelTypes DataChannelType
        {
            get { return NativeDataChannelType.DataChannelType; }
        }

        public override String FullName
        {
            get { return NativeDataChannelType.FullName; }
        }

        public override String ShortName
        {
            get { return NativeDataChannelType.ShortName; }
        }

        public override MeasurementUnitType BaseUnits
        {
            get { return NativeDataChannelType.BaseUnits; }
        }

        public override MeasurementUnitType DisplayUnits
        {
            get { return _displayUnits; }
            set
            {
                _displayUnits = value;
                // Raised on every assignment, even when the new value equals the old one.
                OnPropertyChanged("DisplayUnits");
            }
        }

        public NativeDataChannel(Site site, NativeDataChannelType nativeDataChannelType)
        {
            if (site == null)
            {
                throw new ArgumentNullException("site");
            }

            if (nativeDataChannelType == null)
            {
                throw new ArgumentNullException("nativeDataChannelType");
            }

            // Order matters: BaseUnits reads NativeDataChannelType, so it must be assigned before
            // the DisplayUnits line below, which would otherwise hit a null reference.
            Site = site;
            NativeDataChannelType = nativeDataChannelType;
            DisplayUnits = BaseUnits;
        }
    }
}
