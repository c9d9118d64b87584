using System.ComponentModel;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Implementation for Trap Primary Device Configuration View Model.
    /// </summary>
    public class AvTrapViewModel : PrimaryDeviceViewModelBase,
        IDataErrorInfo
    {
        #region Constructor

        /// <summary>
        /// Constructor 
        /// </summary>
        public AvTrapViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
        }

        #endregion

        #region Specific Properties

        /// <summary>
        /// Property to set Trap Width - Bottom
        /// </summary>
        public float BottomWidthValue
        {
            // Bottom width is stored in argument slot 3, height in slot 2 and top width in slot 1.
            // The error indexer maps the same slots, so a change to this layout must be made in
            // both places.
            get { return FlowSettings.PrimaryDeviceArgumentValue3; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue3 = value;
                OnPropertyChanged("BottomWidthValue");
            }
        }

        /// <summary>
        /// Property to set Trap Height
        /// </summary>
        public float HeightValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue2; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue2 = value;
                OnPropertyChanged("HeightValue");
            }
        }

        /// <summary>
        /// Property to set Trap Width - Top
        /// </summary>
        public float TopWidthValue
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("TopWidthValue");
            }
        }

        #endregion

        #region IPrimaryDevice Overrides

        /// <summary>
        /// OnPropertyChanged virtual method tap.
        /// </summary>
        /// 
        /// <param name="propertyName">
        /// Property Name.
        /// </param>
        protected override void OnPropertyChanged(string propertyName)
        {
            // Unit changes are passed on as a null name, which tells WPF bindings that every
            // property changed so each field re-reads its stored value. The base class never
            // receives the unit name itself.
            if (propertyName == "LevelUserUnit" ||
                propertyName == "VelocityUserUnit" ||
                propertyName == "FlowUserUnit")
            {
                // Override base class reaction to change in units to preserve the entered values.
                base.OnPropertyChanged(null);
            }
            else
            {
                base.OnPropertyChanged(propertyName);
            }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        /// 
        /// <returns>
        /// An error message indicating what is wrong with this object. The default is an empty string ("").
        /// </returns>
        public string Error
        {
            get
            {
                // No object-level error is ever reported; only per-field validation applies.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// 
        /// <returns>
        /// The error message for the property. The default is an empty string ("").
        /// </returns>
        /// 
        /// <param name="fieldName">The name of the property whose error message to get. </param>
        public string this[string fieldName]
        {
            get
            {
                string error = null;

                // Each field name is translated to the setting name that the FlowSettings error
                // indexer validates. An unknown name matches no case and returns null, meaning no
                // error.
                switch (fieldName)
                {
                    case "BottomWidthValue":
                        error = FlowSettings["PrimaryDeviceArgumentValue3"];
                        break;
                    case "HeightValue":
                        error = FlowSettings["PrimaryDeviceArgumentValue2"];
                        break;
                    case "TopWidthValue":
                        error = FlowSettings["PrimaryDeviceArgumentValue1"];
                        break;
                }

                // Not others to check
                return error;
            }
        }

        #endregion

        #endregion
    }
}
