/*
 * Maps three float dimensions (throat width, channel width and throat length) onto argument slots
 * 1, 2 and 3 of the FlowSettings object shared through the base class. Each setter writes its slot
 * and then notifies under its own property name. The IDataErrorInfo indexer validates by asking
 * FlowSettings for the error text of the same slot, so property-to-slot pairs must stay aligned in
 * both places. Unit changes are turned into a refresh of every binding.
 */
using System.ComponentModel;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.PrimaryDevice;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
    public class FlumeBritRectViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        #region Constructor

        public FlumeBritRectViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber) { }

        #endregion

        #region Public Properties

        public float ThroatWidthValue
        {
            get
            {
                return FlowSettings.PrimaryDeviceArgumentValue1;
            }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("ThroatWidthValue");
            }
        }

        public float ChannelWidthValue
        {
            get
            {
                return FlowSettings.PrimaryDeviceArgumentValue2;
            }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue2 = value;
                OnPropertyChanged("ChannelWidthValue");
            }
        }

        /// <summary>
        /// Slot 3 is used only by this property in this class. For example, a binding that
        /// validates ThroatLengthValue ends up calling FlowSettings["PrimaryDeviceArgumentValue3"].
        /// </summary>
        public float ThroatLengthValue
        {
            get
            {
                return FlowSettings.PrimaryDeviceArgumentValue3;
            }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue3 = value;
                OnPropertyChanged("ThroatLengthValue");
            }
        }

        #endregion

        #region Protected Methods

        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "LevelUserUnit" || propertyName == "VelocityUserUnit" || propertyName == "FlowUserUnit")
            {
                base.OnPropertyChanged(null);
                return;
            }

            base.OnPropertyChanged(propertyName);
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Always null, so no error is reported for the object as a whole; per-field messages come
        /// only from the indexer.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string fieldName]
        {
            get
            {
                string result = null;

                // Unknown field names match no case and return null, meaning no error for that
                // field.
                switch (fieldName)
                {
                    case "ThroatWidthValue":
                        result = FlowSettings["PrimaryDeviceArgumentValue1"];
                        break;
                    case "ChannelWidthValue":
                        result = FlowSettings["PrimaryDeviceArgumentValue2"];
                        break;
                    case "ThroatLengthValue":
                        result = FlowSettings["PrimaryDeviceArgumentValue3"];
                        break;
                }

                return result;
            }
        }

        #endregion

    }
}
