/*
 * Exposes a single float width, stored in argument slot 1 of the inherited FlowSettings object,
 * for binding and validation. The setter writes the slot and then notifies, and the IDataErrorInfo
 * indexer returns FlowSettings' error text for that slot.
 */
using System.ComponentModel;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.PrimaryDevice;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
    public class FlumeSanDimasViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        #region Constructor

        public FlumeSanDimasViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber) { }

        #endregion

        #region Public Properties

        public float WidthValue
        {
            get
            {
                return FlowSettings.PrimaryDeviceArgumentValue1;
            }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("WidthValue");
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Passing null for any of the three unit names marks all properties as changed under the
        /// INotifyPropertyChanged convention, so WidthValue is read again too.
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

                // Any other field name returns null, which counts as no error.
                if (fieldName == "WidthValue")
                {
                    result = FlowSettings["PrimaryDeviceArgumentValue1"];
                }

                return result;
            }
        }

        #endregion

    }
}
