/*
 * Edits a device whose only argument, PrimaryDeviceArgumentValue1, must be one of five fixed
 * sizes, chosen by list index. The constructor matches the stored value against the list with a
 * small tolerance, falls back to the first entry, and writes the chosen size back through
 * SelectedIndex.
 */
using System;
using System.ComponentModel;

using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class WeirThelMarViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Starts at -1 so that the constructor's first assignment always passes the change check
        /// and writes the size back.
        /// </summary>
        private int _prevSelectedIndex;

        /// <summary>
        /// SelectedIndex indexes into this list, so the valid indexes are 0 to 4.
        /// </summary>
        private readonly float[] _sizeList =
        {
           6f
           , 8f
           , 10f
           , 12f
           , 15f
        };

        #region  Constructors (1)

        /// <summary>
        /// A stored 10 matches index 2 and is written again; a stored 7 matches nothing and is
        /// replaced by 6, the entry at index 0.
        /// </summary>
        public WeirThelMarViewModel( IProgrammingData programmingData , int portNumber )
            : base( programmingData , portNumber )
        {
            _prevSelectedIndex = -1;
            int selectedIndex = FindSelectedIndex( FlowSettings.PrimaryDeviceArgumentValue1 );
            if ( selectedIndex == -1 )
            {
                selectedIndex = 0;
            }
            SelectedIndex = selectedIndex;
        }

        #endregion  Constructors

        #region  Properties (1)

        /// <summary>
        /// value must be 0 to 4; setting the current index again does nothing and raises no
        /// notification.
        /// </summary>
        public int SelectedIndex
        {
            get { return _prevSelectedIndex; }
            set
            {
                if ( _prevSelectedIndex != value )
                {
                    _prevSelectedIndex = value;
                    FlowSettings.PrimaryDeviceArgumentValue1 = _sizeList[ _prevSelectedIndex ];
                    OnPropertyChanged( "SelectedIndex" );
                }
            }
        }

        #endregion  Properties

        #region  Methods (2)

        /// <summary>
        /// Returns the first position whose entry is within 0.0001 of sizeFt, or -1 when none is;
        /// the unsigned counter never goes past 5, so the cast to int cannot overflow.
        /// </summary>
        private int FindSelectedIndex( float sizeFt )
        {
            uint count = 0;

            foreach ( float itemft in _sizeList )
            {
                if ( Math.Abs( itemft - sizeFt ) > 0.0001f )
                {
                    count++;
                }
                else
                {
                    return (int) count;
                }
            }

            return -1;
        }

        /// <summary>
        /// A user-unit change turns into a null-name notification, so every binding is refreshed.
        /// </summary>
        protected override void OnPropertyChanged( string propertyName )
        {
            if ( propertyName == "LevelUserUnit" ||
                 propertyName == "VelocityUserUnit" ||
                 propertyName == "FlowUserUnit" )
            {
                // property changed for all
                base.OnPropertyChanged( null );
            }
            else
            {
                base.OnPropertyChanged( propertyName );
            }
        }

        #endregion

        #region IDataErrorInfo Members

        public string Error { get { return null; } }

        /// <summary>
        /// No field is validated, because the only editable value is a list index.
        /// </summary>
        public string this[string fieldName] { get { return null; } }

        #endregion
    }
}
