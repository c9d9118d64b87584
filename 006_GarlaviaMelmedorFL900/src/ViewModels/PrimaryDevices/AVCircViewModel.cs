using System.ComponentModel;
using Garlavia.Melmedor.FL900.Programming;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Allows the user to view and edit parameter settings for an AVCirc primary device.
    /// </summary>
    public class AVCircViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        public AVCircViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
        }

        /// <summary>
        /// The diameter for an AV circular channel.
        /// </summary>
        public float DiameterValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }

            set
            {
                // The diameter is stored in the first primary-device argument slot. The indexer
                // below must look up that same slot, or the field would show the wrong error.
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("DiameterValue");
            }
        }

        /// <summary>
        /// A mechanism to force all parameters to refresh when the units are changed.
        /// </summary>
        /// <param name="propertyName"></param>
        protected override void OnPropertyChanged(string propertyName)
        {
            // Unit names are matched by exact string. A unit change alters how every shown value
            // reads, so each bound field must re-read and re-validate.
            if (propertyName == "LevelUserUnit" || propertyName == "VelocityUserUnit" || propertyName == "FlowUserUnit")
            {
                base.OnPropertyChanged(null); // forces all parameters to be notified
            }
            else
            {
                base.OnPropertyChanged(propertyName);
            }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        /// <returns>
        /// An error message indicating what is wrong with this object. The default is an empty string ("").
        /// </returns>
        public string Error
        {
            // Only per-field errors are reported, through the indexer.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <returns>
        /// The error message for the property. The default is an empty string ("").
        /// </returns>
        /// <param name="fieldName">The name of the property whose error message to get. </param>
        public string this[string fieldName]
        {
            get
            {
                // Any other field name leaves null, which WPF binding treats as no error.
                string result = null;

                if (fieldName == "DiameterValue")
                {
                    result = FlowSettings["PrimaryDeviceArgumentValue1"];
                }

                return result;
            }
        }

        #endregion
    }
}
