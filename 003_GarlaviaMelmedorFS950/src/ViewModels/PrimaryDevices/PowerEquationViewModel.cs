using System.ComponentModel;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Implementation for Power-Equation Primary Device Configuration View Model.
    /// </summary>
    public class PowerEquationViewModel : PrimaryDeviceViewModelBase,
        IDataErrorInfo
    {
        #region Constructor

        /// <summary>
        /// Constructor 
        /// </summary>
        public PowerEquationViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
        }

        #endregion

        #region Specific Properties

        /// <summary>
        /// Property to set CoEfficient A 
        /// </summary>
        public float CoEfficientA
        {
            // Coefficient A is stored in argument slot 1 and B in slot 2. The error indexer below
            // uses the same slot names, so both places must change together.
            get { return FlowSettings.PrimaryDeviceArgumentValue1; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue1 = value;
                OnPropertyChanged("CoEfficientA");
            }
        }

        /// <summary>
        /// Property to set CoEfficient-B 
        /// </summary>
        public float CoEfficientB
        {
            get { return FlowSettings.PrimaryDeviceArgumentValue2; }
            set
            {
                FlowSettings.PrimaryDeviceArgumentValue2 = value;
                OnPropertyChanged("CoEfficientB");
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

                // Field names map to the setting names that the FlowSettings error indexer
                // validates. An unknown name leaves null, meaning no error.
                if (fieldName == "CoEfficientA")
                {
                    error = FlowSettings["PrimaryDeviceArgumentValue1"];
                }

                if (fieldName == "CoEfficientB")
                {
                    error = FlowSettings["PrimaryDeviceArgumentValue2"];
                }

                // Not others to check
                return error;
            }
        }

        #endregion

        #endregion
    }
}
