/*
 * Maps the trapezoidal-channel Manning inputs to FlowSettings arguments: top width 1, height 2,
 * bottom width 3, slope 4 and roughness 5. Each setter stores its value unchecked and raises its
 * own name. The indexer hands back FlowSettings' validation message for the matching argument, and
 * a change of units refreshes every binding.
 */
using Garlavia.Melmedor.FS950.Programming;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class ManningTrapViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        public ManningTrapViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
        }

        #region public properties

        /// <summary>
        /// Manning trapezoidal bottom width
        /// </summary>
        public float BottomWidthValue
        {
            // Bottom width is the only Manning value in this folder kept in argument 3.
            get { return FlowSettings.PrimaryDeviceArgumentValue3; }
            set
            {
                // No check here; a bad value is reported through the indexer.
                FlowSettings.PrimaryDeviceArgumentValue3 = value;
                OnPropertyChanged("BottomWidthValue");
            }
        }

        /// <summary>
        /// Manning trapezoidal height
        /// </summary>
        public float HeightValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue2; }
            set
            {
                // Height in argument 2 matches the rectangle and U-shape models.
                FlowSettings.PrimaryDeviceArgumentValue2 = value;
                OnPropertyChanged("HeightValue");
            }
        }

        /// <summary>
        /// Manning trapezoidal top width
        /// </summary>
        public float TopWidthValue
        {
            // Top width, not bottom width, occupies argument 1, the slot the other shapes use for
            // diameter or width.
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("TopWidthValue");
            }
        }

        /// <summary>
        /// Manning trapezoidal slope
        /// </summary>
        public float SlopeValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue4; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue4 = value;
                OnPropertyChanged("SlopeValue");
            }
        }

        /// <summary>
        /// Manning trapezoidal roughness value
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
                // Raising null instead of the unit name asks bindings to re-read all five values.
                base.OnPropertyChanged(null);
                return;
            }

            base.OnPropertyChanged(propertyName);
        }

        #region IDataErrorInfo members

        /// <summary>
        /// No whole-object error is reported.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string fieldName]  // indexer
        {
            get
            {
                string msg = null;
                // Each case must name the same argument as its property's getter and setter, for
                // example TopWidthValue and PrimaryDeviceArgumentValue1; any other field name
                // returns null.
                switch (fieldName)
                {
                    case "BottomWidthValue":
                        msg = FlowSettings["PrimaryDeviceArgumentValue3"];
                        break;
                    case "HeightValue":
                        msg = FlowSettings["PrimaryDeviceArgumentValue2"];
                        break;
                    case "TopWidthValue":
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
