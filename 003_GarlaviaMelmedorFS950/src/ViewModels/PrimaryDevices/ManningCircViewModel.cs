/*
 * Binds the circular-channel Manning inputs to primary-device argument slots in FlowSettings:
 * diameter to argument 1, slope to 4 and roughness to 5. Setters write straight through and
 * notify, while the validation text for each property is fetched from FlowSettings by the matching
 * argument name.
 */
using Garlavia.Melmedor.FS950.Programming;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class ManningCircViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        public ManningCircViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
        }

        #region public properties
        /// <summary>
        /// Manning circular diameter
        /// </summary>
        public float DiameterValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }
            set
            {
                // No range check here; an invalid diameter shows up only through the indexer
                // below.
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("DiameterValue");
            }
        }

        /// <summary>
        /// Manning circular slope
        /// </summary>
        public float SlopeValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue4; }
            set
            {
                // Slope uses argument 4 here, as in the other Manning shapes, so this view leaves
                // arguments 2 and 3 untouched.
                FlowSettings.PrimaryDeviceArgumentValue4 = value;
                OnPropertyChanged("SlopeValue");
            }
        }

        /// <summary>
        /// Manning circular roughness value
        /// </summary>
        public float RoughnessValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue5; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue5 = value;
                OnPropertyChanged("RoughnessValue");
            }
        }
        #endregion

        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "LevelUserUnit" ||
                propertyName == "VelocityUserUnit" ||
                propertyName == "FlowUserUnit" )
            {
                // A unit change raises null, which refreshes all three values at once.
                base.OnPropertyChanged(null);
                return;
            }

            base.OnPropertyChanged(propertyName);
        }

        #region IDataErrorInfo members

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// The case labels must match the bound property names, and each maps to the same argument
        /// its property uses; unknown names yield null.
        /// </summary>
        public string this[string fieldName]  // indexer
        {
            get
            {
                string msg = null;
                switch (fieldName)
                {
                    case "DiameterValue":
                        msg = FlowSettings["PrimaryDeviceArgumentValue1"];
                        break;
                    case "SlopeValue":
                        msg = FlowSettings["PrimaryDeviceArgumentValue4"];
                        break;
                    case "RoughnessValue":
                        msg = FlowSettings["PrimaryDeviceArgumentValue5"];
                        break;

                }
                return msg;
            }
        }
        #endregion
    }
}
