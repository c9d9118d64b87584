using System;
using System.ComponentModel;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Implementation for FlumeCutthroat Primary Device Configuration View Model.
    /// </summary>
    public class FlumeCutthroatViewModel : PrimaryDeviceViewModelBase,
        IDataErrorInfo
    {
        /// <summary>
        /// Holds the cut-throat sizes supported.
        /// </summary>
        private readonly string[] _sizeList = new string[]
          {
              "18x1",
              "18x2",
              "18x4",
              "18x8",
              "36x2",
              "36x4",
              "36x8",
              "36x16",
              "54x3",
              "54x6",
              "54x12"
          };

        /// <summary>
        /// Holds the index to selected cut-throat 
        /// </summary>
        private int _prevSelectedIndex;

        #region Constructor

        /// <summary>
        /// Constructor 
        /// </summary>
        public FlumeCutthroatViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            // Starting at -1 makes the assignment below always differ from the current value, so
            // even index 0 runs the setter and writes its size into the settings.
            _prevSelectedIndex = -1;

            // Figure out the current value for selected index
            var selIndex = FindSelectedIndex(string.Format("{0}x{1}",
                FlowSettings.PrimaryDeviceArgumentValue2,
                FlowSettings.PrimaryDeviceArgumentValue1));

            // The lookup string is slot 2, then "x", then slot 1, so 36 and 8 give "36x8". A
            // stored pair with no listed entry falls back to "18x1", which then overwrites both
            // slots.
            SelectedIndex = selIndex == -1 ? 0 : selIndex;          // Set index
        }

        #endregion

        #region Specific Properties

        /// <summary>
        /// Property to set the selected cut-throat size index
        /// </summary>
        public int SelectedIndex
        {
            get { return _prevSelectedIndex; }
            set
            {
                // Re-selecting the same index writes nothing and raises no change.
                if (_prevSelectedIndex == value)
                {
                    // No change
                    return;
                }

                _prevSelectedIndex = value;

                // Store value in device settings
                string[] arr = _sizeList[_prevSelectedIndex].Split('x');

                // The part after the x goes to slot 1 and the part before it to slot 2, so "54x12"
                // stores 12 and 54. An index outside 0..10 throws when reading _sizeList.
                FlowSettings.PrimaryDeviceArgumentValue1 = Convert.ToSingle(arr[1]);
                FlowSettings.PrimaryDeviceArgumentValue2 = Convert.ToSingle(arr[0]);           

                OnPropertyChanged("SelectedIndex");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Locates the matching size index
        /// </summary>
        /// 
        /// <returns>
        /// Returns index to device type if found, otherwise -1
        /// </returns>
        private int FindSelectedIndex(string sizeValue)
        {
            // Only an exact string match counts; the first match is returned, otherwise -1.
            uint index = 0;

            foreach (var type in _sizeList)
            {
                if (type == sizeValue)
                {
                    return (int)index;
                }
                index++;
            }

            return -1;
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
            // Unit changes are passed on as a null name, so every bound field re-reads its stored
            // value, and the base class never receives the unit name itself.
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
        /// <param name="fieldName">The name of the property whose error message to get. </param>
        public string this[string fieldName]
        {
            // Nothing is validated here, because the setter only ever writes listed sizes.
            get
            {
                // No validation for these elements
                return null;
            }
        }

        #endregion

        #endregion
    }
}
