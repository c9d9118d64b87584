using System;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Comparables;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using System.Collections.Generic;
using System.Linq;

namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    // Used to hold the channel unit of friendly+actual, plus a list of possible unit comparables
    // And a BaseUnit to fall back on
    public class ChannelNodeViewModel : NodeViewModelBase
    {
        #region Construction
        
        /// <summary>
        /// Channels pass false for lazy loading, so they never hold the placeholder child. The
        /// selected unit starts as the channel's base unit.
        /// </summary>
        public ChannelNodeViewModel(ChannelType channelType, SiteNodeViewModel parentSite, Action<NodeEventType, NodeViewModelBase> nodeEventHandler)
            : base(parentSite, false, nodeEventHandler)
        {
            ChannelType = channelType;
            ShowCheckbox = true;
            BaseUnit = new MeasurementUnitTypeComparable(channelType.GetBaseUnit());
            // Kept as the raw unit rather than the comparable, so SelectedUnit can find the
            // matching entry in UnitList.
            _selectedUnitType = BaseUnit.MeasurementUnit;
        }

        #endregion Construction

        #region Public Properties

        // The channel type represented by this node.
        public ChannelType ChannelType { get; private set; }

        // Our short name (like CommName)
        private string _channelShortName;

        public string ChannelShortName
        {
            get
            {
                // Null and empty both count as not fetched yet, so an empty short name is fetched
                // again on every read.
                if ( string.IsNullOrEmpty( _channelShortName ) )
                    _channelShortName = ChannelType.GetShortName();

                return _channelShortName;
            }
        }

        // Our full name (like CommProductName)
        private string _channelFullName;

        public string ChannelFullName
        {
            get
            {
                if ( string.IsNullOrEmpty( _channelFullName ) )
                    _channelFullName = ChannelType.GetFullName();

                return _channelFullName;
            }
        }

        // Holds all of the UnitOfMeasure, descr, friendly names
        private List<MeasurementUnitTypeComparable> _unitList;

        // A list of possible units for this channel
        public List<MeasurementUnitTypeComparable> UnitList
        {
            get
            {
                // Built once on first read. Later changes to GetUnitList are not picked up.
                if (_unitList == null)
                {
                    _unitList = new List<MeasurementUnitTypeComparable>();
                    var unitTypes = ChannelType.GetUnitList();
                    foreach (var units in unitTypes)
                    {
                        _unitList.Add(new MeasurementUnitTypeComparable(units));
                    }
                }
                return _unitList;
            }
        }

        // The base unit for this channel in case there is no unitType selected
        public MeasurementUnitTypeComparable BaseUnit { get; private set; }

        /// <summary>
        /// The unit selected from list
        /// </summary>
        private MeasurementUnitType _selectedUnitType;

        /// <summary>
        /// Get just the "MeasurementComparableItem" for the selected UnitType
        /// Even if CheckState is set False the value is retained within the _selectedUnitType
        /// </summary>
        public MeasurementUnitTypeComparable SelectedUnit
        {
            get
            {
                // Gives null when the stored unit, including the base unit, has no entry in
                // UnitList.
                var value = UnitList.Where(x => x.MeasurementUnit == _selectedUnitType).FirstOrDefault();
                return value;
            }
            set
            {
                // Assigning null keeps the previous unit but still raises the change, so bound
                // views read the kept unit back.
                if (value != null)
                    _selectedUnitType = value.MeasurementUnit;

                OnPropertyChanged("SelectedUnit");
            }
        }

  


        #endregion Public Properties

    }
}
