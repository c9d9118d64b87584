/*
 * Edits a V-notch weir whose only argument, PrimaryDeviceArgumentValue1, is an angle chosen by
 * index from a fixed list of six. The constructor matches the stored angle with a 0.0001
 * tolerance, falls back to index 4 (the 90 entry) when nothing matches, and writes the chosen
 * angle back through SelectedIndex.
 */
using System;
using System.ComponentModel;

using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class WeirVNotchViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Starts at -1 so that the constructor's assignment always writes an angle from the list
        /// into FlowSettings.
        /// </summary>
        private int _prevSelectedIndex;

        private readonly float[] _sizeList =
        {
           22.5f
           , 30f
           , 45f
           , 60f
           , 90f
           , 120f
        };

        #region  Constructors (1)

        /// <summary>
        /// A stored 60 matches index 3 and is written back unchanged; a stored 75 matches nothing,
        /// so index 4 is chosen and the argument becomes 90.
        /// </summary>
        public WeirVNotchViewModel( IProgrammingData programmingData , int portNumber )
            : base( programmingData , portNumber )
        {
            _prevSelectedIndex = -1;
            int selectedIndex = FindSelectedIndex( FlowSettings.PrimaryDeviceArgumentValue1 );
            if ( selectedIndex == -1 )
            {
                selectedIndex = 4; /* 90 Degrees */
            }
            SelectedIndex = selectedIndex;
        }
        #endregion  Constructors

        #region  Properties (1)

        /// <summary>
        /// The selected index of the angle, 22.5, 30, 45, 60, 90,120
        /// </summary>
        public int SelectedIndex
        {
            get { return _prevSelectedIndex; }
            // value must be 0 to 5; the angle at that index is written to argument 1 only when the
            // index actually changes.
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
        /// Linear search that returns the first index whose entry is within 0.0001 of the given
        /// value; for example, 120.00005 gives 5 and 100 gives -1.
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
                    return (int)count;
                }
            }

            return -1;
        }

        /// <summary>
        /// Unit changes raised by the base class become a full refresh with a null name.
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
        /// Always null, because the angle can only be one of the list entries.
        /// </summary>
        public string this[string fieldName] { get { return null; } }

        #endregion
    }
}
