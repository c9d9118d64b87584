/*
 * Exposes the California pipe diameter as a free float in
 * FlowSettings.PrimaryDeviceArgumentValue1, with validation text taken from FlowSettings for that
 * argument and a full refresh on unit changes.
 */
using Garlavia.Melmedor.FS950.Programming;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class NozzleCaliforniaViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        public NozzleCaliforniaViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
        }

        #region public properties
        /// <summary>
        /// Metric California Pipe Method Selection
        /// </summary>
        public float DiameterValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }
            set
            {
                // Written without checks; FlowSettings supplies any error through the indexer.
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("DiameterValue");
            }
        }
        #endregion

        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "LevelUserUnit" ||
                propertyName == "VelocityUserUnit" ||
                propertyName == "FlowUserUnit" )
            {
                // Null in place of the unit name refreshes every binding, including DiameterValue.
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
                // Only DiameterValue has a message source; any other field returns null.
                switch (fieldName)
                {
                    case "DiameterValue":
                        msg = FlowSettings["PrimaryDeviceArgumentValue1"];
                        break;
                }
                return msg;
            }
        }
        #endregion
    }
}
