/*
 * Binds the crest length of a non-contracted rectangular weir to the flow settings' first
 * primary-device argument, and gets its validation message from the flow settings' indexer under
 * that argument's name via IDataErrorInfo.
 */
using Garlavia.Melmedor.FL900.Programming;
using System.ComponentModel;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices {
   public class WeirNonContractedRectViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo {

      public WeirNonContractedRectViewModel (IProgrammingData programmingData, int portNumber)
         : base(programmingData, portNumber) { }

      public float CrestLenValue {
         get {return FlowSettings.PrimaryDeviceArgumentValue1;}
         set {
            FlowSettings.PrimaryDeviceArgumentValue1 = value;
            OnPropertyChanged("CrestLenValue");
         }
      }
      
      protected override void OnPropertyChanged (string propertyName) {
         // Level, velocity or flow unit changes are raised as a null name, conventionally all
         // properties changed, so bindings re-read values shown in those units.
         if (propertyName == "LevelUserUnit" || propertyName == "VelocityUserUnit" || propertyName == "FlowUserUnit") {
            base.OnPropertyChanged(null); 
            return;
         }

         base.OnPropertyChanged(propertyName);
      }

      #region IDataErrorInfo Members

      public string Error {
         get {return null;}
      } // property Error

      public string this[string fieldName] {
         get {
            string result = null;

            // Other field names get null, which IDataErrorInfo treats as valid.
            if (fieldName == "CrestLenValue") {
               result = FlowSettings["PrimaryDeviceArgumentValue1"];
            }

            return result;
         } // get
      } // this

      #endregion

      } // class WeirNonContractedRectViewModel
}
