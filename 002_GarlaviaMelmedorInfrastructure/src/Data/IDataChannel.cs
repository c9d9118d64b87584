/*
 * Describes a data channel that views can sort and bind to. It compares with other channels,
 * raises property change notices, and carries its site, channel type and units.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.Data
{
    public enum DataChannelTypes
    {
        Native,
        Virtual
    }

    public interface IDataChannel : IComparable<IDataChannel>, INotifyPropertyChanged
    {
        long Id { get; }
        DataChannelTypes DataChannelType { get; }
        ChannelType ChannelType { get; }
        string FullName { get; }
        bool IsRainChannel { get; }
        Site Site { get; }
        string ShortName { get; }
        MeasurementUnitType BaseUnits { get; }
        /// <summary>
        /// The only settable member, so display units can change while BaseUnits stays fixed.
        /// </summary>
        MeasurementUnitType DisplayUnits { get; set; }


    }

}
