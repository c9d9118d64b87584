/*
 * Binds two float dimensions, DiameterValue and HeightValue, to argument slots 1 and 2 of the
 * inherited FlowSettings object, raising a change notification after each write. Error checking
 * follows that mapping: the IDataErrorInfo indexer translates a property name to its slot name and
 * returns FlowSettings' text for that slot. The whole-object Error is always null.
 */
using System.ComponentModel;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.PrimaryDevice;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
    public class AvUshapedViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        #region Constructor

        public AvUshapedViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber) { }

        #endregion

        #region Public Properties

        public float DiameterValue
        {
            get
            {
                return FlowSettings.PrimaryDeviceArgumentValue1;
            }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("DiameterValue");
            }
        }

        public float HeightValue
        {
            get
            {
                return FlowSettings.PrimaryDeviceArgumentValue2;
            }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue2 = value;
                OnPropertyChanged("HeightValue");
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// A unit change is widened to a null name, the INotifyPropertyChanged signal for all
        /// properties, so both dimensions refresh. Other names pass through as they are.
        /// </summary>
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

        public string Error
        {
            get { return null; }
        }

        public string this[string fieldName]
        {
            get
            {
                string result = null;

                // Names outside the two cases leave result null, which IDataErrorInfo reads as no
                // error for that field.
                switch (fieldName)
                {
                    case "DiameterValue":
                        result = FlowSettings["PrimaryDeviceArgumentValue1"];
                        break;
                    case "HeightValue":
                        result = FlowSettings["PrimaryDeviceArgumentValue2"];
                        break;
                }

                return result;
            }
        }

        #endregion

    }
}
