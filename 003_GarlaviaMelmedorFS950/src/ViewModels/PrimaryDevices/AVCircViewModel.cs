/*
 * Exposes the first primary-device argument, held in the inherited FlowSettings, as a bindable
 * DiameterValue. It reports that value's validation message through IDataErrorInfo, reading the
 * message that FlowSettings keeps for the stored field name.
 */
using Microsoft.Practices.ServiceLocation;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.FS950.Comparables;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.FS950.Converters;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class AVCircViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        public AVCircViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            
        }
        #region public properties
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
        #endregion
        #region FlowPrimaryDeviceViewModelBase overrides
        /// <summary>
        /// A unit change is forwarded with a null property name. By the INotifyPropertyChanged
        /// convention this marks every property as changed, so each bound field re-queries the
        /// indexer.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "LevelUserUnit" || propertyName=="VelocityUserUnit" || propertyName=="FlowUserUnit") // update error categories when any unit changes because all units are checked during validation
                base.OnPropertyChanged(null);
            else
                base.OnPropertyChanged(propertyName);
        }
        #endregion
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Maps the bound name DiameterValue to the stored field name. Any other field returns
        /// null, meaning no error.
        /// </summary>
        public string this[string fieldName]
        {
            get
            {
                if (fieldName == "DiameterValue")
                {
                    return FlowSettings["PrimaryDeviceArgumentValue1"];
                }

                return null;

            }
        }
    }
}
