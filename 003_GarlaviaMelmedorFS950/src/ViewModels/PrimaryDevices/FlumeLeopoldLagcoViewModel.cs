/*
 * Restricts the Leopold-Lagco flume size to a fixed list of 19 values and keeps
 * FlowSettings.PrimaryDeviceArgumentValue1 equal to the chosen entry. The constructor maps the
 * stored size to a list position, and the SelectedIndex setter writes that entry back and raises
 * the change.
 */
using System;
using Garlavia.Melmedor.FS950.Programming;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Leopold Lagco size flume is fixed numbers and cannot take any other values.
    /// </summary>
    public class FlumeLeopoldLagcoViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        #region local variables

        //  size feet list see Multichannnel HLI section 8.4
        private readonly float[] _sizeList = new[] { 4f, 6f, 8f, 10f, 12f, 15f, 18f, 20f, 21f, 24f, 27f, 30f, 36f, 42f, 48f, 54f, 60f, 66f, 72f };
        private int _prevSelectedIndex;

        #endregion

        public FlumeLeopoldLagcoViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            // Starting at -1 keeps the setter's equal-value guard from skipping the first
            // assignment, so the size is always written back here.
            _prevSelectedIndex = -1;

            var index = FindSelectedIndex(FlowSettings.PrimaryDeviceArgumentValue1);
            // An unlisted stored size falls back to index 4, so a stored 13 is replaced by 12.
            this.SelectedIndex = index == -1 ? 4 : index;
        }

        #region public properties
        /// <summary>
        /// Flume Leopold Lagco size dimension feet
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
                // Valid indexes are 0 to 18; anything else throws at this array access.
                FlowSettings.PrimaryDeviceArgumentValue1 = _sizeList[_prevSelectedIndex];
                OnPropertyChanged("SelectedIndex");
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Returns the first position within 0.0001 of sizeFt, so float drift such as 12.00001
        /// still yields 4; returns -1 if no entry is that close.
        /// </summary>
        private int FindSelectedIndex(float sizeFt)
        {
            uint index = 0;
            foreach (var t in _sizeList)
            {
                if (Math.Abs(t - sizeFt) > 0.0001f)
                {
                    index++;
                }
                else
                {
                    return (int)index;
                }
            }

            return -1; // not found
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            // A unit change raises null instead, which under the INotifyPropertyChanged convention
            // refreshes every binding.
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
