/*
 * Keeps the Parshall flume size limited to 24 fixed values and stores the chosen one in
 * FlowSettings.PrimaryDeviceArgumentValue1. The constructor locates the stored size in _sizeList
 * and assigns SelectedIndex, whose setter writes the entry back and raises a change. Unit changes
 * refresh all bindings.
 */
using System;
using Garlavia.Melmedor.FS950.Programming;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Flume Parshall size is fixed numbers and cannot take any other values.
    /// </summary>
    public class FlumeParshallViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        #region local variables

        // size feet list see MELMEDOR HLI section 8.4
        private readonly float[] _sizeList = new[] { 1f, 2f, 3f, 6f, 9f, 12f, 18f, 24f, 30f, 36f, 48f, 60f, 72f, 84f, 96f, 108f, 120f, 144f, 180f, 240f, 300f, 360f, 480f, 600f };
        /// <summary>
        /// Index into _sizeList, kept in step with the stored argument by the setter.
        /// </summary>
        private int _prevSelectedIndex;

        #endregion

        public FlumeParshallViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            // Set to -1 so the first SelectedIndex assignment is never treated as unchanged.
            _prevSelectedIndex = -1;

            var index = FindSelectedIndex(FlowSettings.PrimaryDeviceArgumentValue1);
            // If the stored size is unlisted, index 5 (size 12) is chosen and written back; a
            // stored 9 gives index 4.
            this.SelectedIndex = index == -1 ? 5 : index;
        }

        #region public properties
        /// <summary>
        /// Flume Parshall size dimension feet
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _prevSelectedIndex;
            }

            set
            {
                if (_prevSelectedIndex == value) return;
                _prevSelectedIndex = value;
                // Throws for an index outside 0 to 23.
                FlowSettings.PrimaryDeviceArgumentValue1 = _sizeList[_prevSelectedIndex];
                OnPropertyChanged("SelectedIndex");
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Compares each entry with sizeFt within 0.0001 and stops at the first match; for example,
        /// 2.00005 yields 1 and 2.5 yields -1.
        /// </summary>
        private int FindSelectedIndex(float sizeFt)
        {
            var index = 0;
            foreach (var t in _sizeList)
            {
                if (Math.Abs(t - sizeFt) > 0.0001f)
                {
                    index++;
                }
                else
                {
                    return index;
                }
            }

            return -1; // not found
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            // The three unit names are turned into a null name, which refreshes every bound
            // property.
            if (propertyName == "LevelUserUnit" ||
                propertyName == "VelocityUserUnit" ||
                propertyName == "FlowUserUnit")
            {
                base.OnPropertyChanged(null);
                return;
            }

            base.OnPropertyChanged(propertyName);
        }
        #endregion

        #region IDataErrorInfo members

        public string Error
        {
            get { return null; }
        }

        public string this[string fieldName]  // indexer
        {
            get
            {
                return null;
            }
        }
        #endregion
    }
}
