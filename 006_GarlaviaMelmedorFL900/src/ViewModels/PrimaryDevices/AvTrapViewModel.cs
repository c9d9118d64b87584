/*
 * Exposes three float dimensions of a primary device as bindable properties. Each one reads and
 * writes one of the first three argument slots of the FlowSettings object inherited from the base
 * view model. Setters store the value first and then raise a change notification under the
 * property's own name. Validation uses the same mapping: the IDataErrorInfo indexer turns a
 * property name into the matching slot name and returns whatever error text FlowSettings gives for
 * that slot.
 */
using System.ComponentModel;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.PrimaryDevice;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
    public class AvTrapViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        #region Constructor

        public AvTrapViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber) { }

        #endregion

        #region Public Properties

        /// <summary>
        /// Stored in argument slot 1. The indexer below checks the same slot, so a change of slot
        /// or name here must be matched in its switch.
        /// </summary>
        public float BottomWidthValue
        {
            get
            {
                return FlowSettings.PrimaryDeviceArgumentValue1;
            }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("BottomWidthValue");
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

        public float TopWidthValue
        {
            get
            {
                return FlowSettings.PrimaryDeviceArgumentValue3;
            }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue3 = value;
                OnPropertyChanged("TopWidthValue");
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// When one of the three unit names arrives, null is passed on instead. Under the
        /// INotifyPropertyChanged convention, null marks every property as changed, so the
        /// dimension bindings are read again even though their own names were not raised. Any other
        /// name is forwarded unchanged.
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

                switch (fieldName)
                {
                    case "BottomWidthValue":
                        result = FlowSettings["PrimaryDeviceArgumentValue1"];
                        break;
                    case "HeightValue":
                        result = FlowSettings["PrimaryDeviceArgumentValue2"];
                        break;
                    case "TopWidthValue":
                        result = FlowSettings["PrimaryDeviceArgumentValue3"];
                        break;
                }

                return result;
            }
        }

        #endregion

    }
}
