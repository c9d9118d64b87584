/*
 * Binds the crest length of a contracted rectangular weir to the first primary-device argument in
 * the flow settings, and reports its validation message through IDataErrorInfo by asking the flow
 * settings' indexer.
 */
using System.ComponentModel;

using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices {
   public class WeirContractedRectViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo {

      public WeirContractedRectViewModel (IProgrammingData programmingData, int portNumber)
         : base(programmingData, portNumber) { }

      public float CrestLenValue {
         get {return FlowSettings.PrimaryDeviceArgumentValue1;}
         set {
            FlowSettings.PrimaryDeviceArgumentValue1 = value;
            OnPropertyChanged("CrestLenValue");
         }
      }

      protected override void OnPropertyChanged (string propertyName) {
         // A unit change is widened to a null name, the usual all-properties-changed signal, so
         // values shown in those units refresh.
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

            // Only the crest length is checked; any other name returns null, meaning no error.
            if (fieldName == "CrestLenValue") {
               result = FlowSettings["PrimaryDeviceArgumentValue1"];
            }

            return result;
         } // get
      } // this

      #endregion

      } // class WeirContractedRectViewModel
}
