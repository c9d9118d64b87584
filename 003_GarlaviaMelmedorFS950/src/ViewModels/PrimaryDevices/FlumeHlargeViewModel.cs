using System;
using System.ComponentModel;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Implementation for Flume Hlarge Primary Device Configuration View Model.
    /// </summary>
    public class FlumeHlargeViewModel : PrimaryDeviceViewModelBase,
        IDataErrorInfo
    {
        /// <summary>
        /// Holds the flume hlarge sizes supported. SAME AS BITMAP.
        /// </summary>
        private readonly float[] _sizeList = new float[]
          {
              3, 
              4
          };

        /// <summary>
        /// Holds the index to selected hlarge size
        /// </summary>
        private int _prevSelectedIndex;

        #region Constructor

        /// <summary>
        /// Constructor 
        /// </summary>
        public FlumeHlargeViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            // Starting at -1 makes the assignment below always differ from the current value, so
            // even index 0 runs the setter and writes its size into slot 1.
            _prevSelectedIndex = -1;

            // Figure out the current value for selected index
            var selIndex = FindSelectedIndex(FlowSettings.PrimaryDeviceArgumentValue1);

            // A stored size not in the list falls back to index 0, which is 3, and that value then
            // replaces the stored one.
            SelectedIndex = selIndex == -1 ? 0 : selIndex;          // Set index
        }

        #endregion

        #region Specific Properties

        /// <summary>
        /// Property to set the selected size index
        /// </summary>
        public int SelectedIndex
        {
            get { return _prevSelectedIndex; }
            set
            {
                if (_prevSelectedIndex == value)
                {
                    // No change
                    return;
                }

                // An index outside 0..1 throws when reading _sizeList.
                _prevSelectedIndex = value;

                // Store value in device settings
                FlowSettings.PrimaryDeviceArgumentValue1 = _sizeList[_prevSelectedIndex];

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
        private int FindSelectedIndex(float sizeFt)
        {
            uint index = 0;

            foreach (var size in _sizeList)
            {
                // Sizes match within 0.0001, so a stored float that differs only by rounding still
                // finds its entry; the first match wins.
                if (Math.Abs(size - sizeFt) > 0.0001f)
                {
                    index++;
                }
                else
                {
                    return (int)index;
                }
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
