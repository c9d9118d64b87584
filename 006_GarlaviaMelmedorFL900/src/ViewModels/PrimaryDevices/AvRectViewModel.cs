using System.ComponentModel;
using Garlavia.Melmedor.FL900.Programming;
using Infralution.Localization.Wpf;


namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Allows the user to view and edit parameter settings for an AVRect primary device.
    /// </summary>
    public class AvRectViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        public AvRectViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {

        }

        /// <summary>
        /// The width of the AV Rectangular channel.
        /// </summary>
        public float WidthValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }

            set
            {
                // Width uses argument slot 1 and height uses slot 2. The indexer must map each
                // property to the same slot, or one field would show the other's error.
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("WidthValue");
            }
        }

        /// <summary>
        /// The height of the AV Rectangular channel.
        /// </summary>
        public float HeightValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue2; }

            set
            {
                FlowSettings.PrimaryDeviceArgumentValue2 = value;
                OnPropertyChanged("HeightValue");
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
                // Any name other than the two mapped ones leaves null, which WPF binding reads as
                // no error. The two checks can never both match, so their order does not matter.
                string result = null;

                if (fieldName == "WidthValue")
                {
                    result = FlowSettings["PrimaryDeviceArgumentValue1"];
                }

                if (fieldName == "HeightValue")
                {
                    result = FlowSettings["PrimaryDeviceArgumentValue2"];
                }

                return result;
            }
        }

        #endregion
    }
}
