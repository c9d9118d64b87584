/*
 * Edits the one argument of a non-contracted rectangular weir, its crest length, stored as
 * PrimaryDeviceArgumentValue1 of the port's FlowSettings, and takes its error text from
 * FlowSettings.
 */
using System.ComponentModel;

using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class WeirNonContractedRectViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        #region  Constructors (1)

        public WeirNonContractedRectViewModel( IProgrammingData programmingData , int portNumber )
            : base( programmingData , portNumber )
        {
        }
        #endregion  Constructors

        #region  Properties (1)

        /// <summary>
        /// Reads and writes argument 1 directly, with no conversion between the user and base
        /// units.
        /// </summary>
        public float CrestLenValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged( "CrestLenValue" );
            }
        }

        #endregion  Properties

        #region  Methods (1)

        /// <summary>
        /// A user-unit change raises a single null-name notification, so bindings refresh every
        /// property at once.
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
        /// Only CrestLenValue is checked, through FlowSettings' error for argument 1; any other
        /// field returns null.
        /// </summary>
        public string this[string fieldName]
        {
            get
            {
                string error = null;

                if ( fieldName == "CrestLenValue" )
                {
                    error = FlowSettings[ "PrimaryDeviceArgumentValue1" ];
                }

                return error;
            }
        }

        #endregion
    }
}
