/*
 * Exposes the San Dimas flume width as a free float stored in
 * FlowSettings.PrimaryDeviceArgumentValue1, unlike the fixed size lists of the other flume models,
 * and takes its validation message from FlowSettings.
 */
using Garlavia.Melmedor.FS950.Programming;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Flume San Dimas - dimensions are same as Parshall flume.
    /// </summary>
    public class FlumeSanDimasViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        public FlumeSanDimasViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
        }

        #region public properties
        /// <summary>
        /// Flume San Dimas size dimension feet
        /// </summary>
        public float WidthValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }
            set
            {
                // Written with no check here; a bad value is reported through the indexer below.
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("WidthValue");
            }
        }
        #endregion

        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "LevelUserUnit" ||
                propertyName == "VelocityUserUnit" ||
                propertyName == "FlowUserUnit")
            {
                // Unit changes raise null so every binding, including WidthValue, is re-read.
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

        public string this[string fieldName]  // indexer
        {
            get
            {
                string msg = null;
                switch (fieldName)
                {
                    case "WidthValue":
                        // The message comes from FlowSettings' own indexer for the backing
                        // argument name, and other field names get null, so renaming WidthValue
                        // means updating this case.
                        msg = FlowSettings["PrimaryDeviceArgumentValue1"];
                        break;
                }
                return msg;
            }
        }
        #endregion
    }
}
