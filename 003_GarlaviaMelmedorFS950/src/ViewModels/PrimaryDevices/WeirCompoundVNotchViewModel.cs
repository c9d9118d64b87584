/*
 * Edits a compound V-notch weir whose four arguments live in the port's FlowSettings: argument 1
 * is the notch angle and argument 4 is a full or contracted flag, both chosen by list index, while
 * arguments 2 and 3 are the free height and crest length values. The constructor matches the
 * stored values against the fixed lists, falls back to defaults when no entry matches, and writes
 * the chosen entries back through the index setters.
 */
using System;
using System.ComponentModel;

using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class WeirCompoundVNotchViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        #region  Constructors (1)

        /// <summary>
        /// The backing indexes start at -1, so the first setter call always passes its change check
        /// and writes the list entry back. For example, a stored 45 matches index 2 and 45 is
        /// written again, while a stored 50 matches nothing, falls back to index 4 and replaces the
        /// argument with 90.
        /// </summary>
        public WeirCompoundVNotchViewModel( IProgrammingData programmingData , int portNumber )
            : base( programmingData , portNumber )
        {
            _prevAngleSelectedIndex = -1;
            int selectedAngleIndex = FindAngleSelectedIndex( FlowSettings.PrimaryDeviceArgumentValue1 );
            if ( selectedAngleIndex == -1 )
            {
                selectedAngleIndex = 4; /* 90 Degrees */
            }
            AngleSelectedIndex = selectedAngleIndex;

            // Argument 4 is 0 for full and 1 for contracted; a value matching neither falls back
            // to index 0, so it becomes 0.
            _prevContractedSelectedIndex = -1;
            int selectedIndex = FindSelectedIndex( FlowSettings.PrimaryDeviceArgumentValue4 );
            if ( selectedIndex == -1 )
            {
                selectedIndex = 0; /* Full */
            }
            ContractedSelectedIndex = selectedIndex;
        }

        #endregion  Constructors

        #region  Properties (4)

        /// <summary>
        /// value must be an index into _sizeListAngle, 0 to 5; the setter stores the angle at that
        /// index, not the index itself.
        /// </summary>
        public int AngleSelectedIndex
        {
            get { return _prevAngleSelectedIndex; }
            set
            {
                if ( _prevAngleSelectedIndex != value )
                {
                    _prevAngleSelectedIndex = value;
                    _portInfo.FlowSettings.PrimaryDeviceArgumentValue1 = _sizeListAngle[ _prevAngleSelectedIndex ];
                    OnPropertyChanged( "AngleSelectedIndex" );
                }
            }
        }

        /// <summary>
        /// Height is argument 2 and crest length is argument 3; both are free values checked by
        /// FlowSettings through the indexer below.
        /// </summary>
        public float HeightValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue2; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue2 = value;
                OnPropertyChanged( "HeightValue" );
            }
        }

        public float CrestLenValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue3; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue3 = value;
                OnPropertyChanged( "CrestLenValue" );
            }
        }

        /// <summary>
        /// Writes 0 or 1 into argument 4 from _sizeListContracted; value must be 0 or 1.
        /// </summary>
        public int ContractedSelectedIndex
        {
            get { return _prevContractedSelectedIndex; }
            set
            {
                if ( _prevContractedSelectedIndex != value )
                {
                    _prevContractedSelectedIndex = value;
                    _portInfo.FlowSettings.PrimaryDeviceArgumentValue4 = _sizeListContracted[ _prevContractedSelectedIndex ];
                    OnPropertyChanged( "ContractedSelectedIndex" );
                }
            }
        }

        #endregion  Properties

        #region  Methods (3)

        /// <summary>
        /// Scans the list from the start and returns the position of the first entry within 0.0001
        /// of sizeFt, or -1 if none matches. For example, 22.50005 returns 0.
        /// </summary>
        private int FindAngleSelectedIndex( float sizeFt )
        {
            int count = 0;

            foreach ( float itemft in _sizeListAngle )
            {
                if ( Math.Abs( itemft - sizeFt ) > 0.0001f )
                {
                    count++;
                }
                else
                {
                    return count;
                }
            }

            return -1;
        }

        /// <summary>
        /// Uses the same tolerant search over the two-entry full and contracted list, so 1.0
        /// returns 1 and 0.5 returns -1.
        /// </summary>
        private int FindSelectedIndex( float sizeFt )
        {
            int count = 0;

            foreach ( float itemft in _sizeListContracted )
            {
                if ( Math.Abs( itemft - sizeFt ) > 0.0001f )
                {
                    count++;
                }
                else
                {
                    return count;
                }
            }

            return -1;
        }

        /// <summary>
        /// Unit changes from the base class are widened to a full refresh.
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
        /// Only HeightValue and CrestLenValue are validated; the two index properties can only hold
        /// list entries and always report no error.
        /// </summary>
        public string this[string fieldName]
        {
            get
            {
                string error = null;

                switch ( fieldName )
                {
                    case "HeightValue" :
                        error = FlowSettings[ "PrimaryDeviceArgumentValue2" ];
                        break;
                    case "CrestLenValue" :
                        error = FlowSettings[ "PrimaryDeviceArgumentValue3" ];
                        break;
                }

                return error;
            }
        }

        #endregion

        #region  Fields (4)

        /// <summary>
        /// These backing indexes hold the current list positions; -1 appears only before the
        /// constructor assigns them.
        /// </summary>
        private int _prevAngleSelectedIndex;
        private int _prevContractedSelectedIndex;

        /// <summary>
        /// The constructor's default, index 4, is the 90 entry.
        /// </summary>
        private readonly float[] _sizeListAngle =
        {
           22.5f
           , 30f
           , 45f
           , 60f
           , 90f
           , 120f
        };

        private readonly float[] _sizeListContracted = { 0f , 1f }; // Full, Contracted 

        #endregion
    }
}
