/*
 * Limits the Kennison nozzle size to a ten-entry list whose first two entries are both 6. The
 * choice is stored as a pair: the size in argument 1 of the port's flow settings, and a flag in
 * argument 2 that tells the two 6 entries apart. The constructor rebuilds the index from both
 * arguments, and the SelectedIndex setter writes both back.
 */
using System;
using Garlavia.Melmedor.FS950.Programming;
using System.ComponentModel;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class NozzleKennisonViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo
    {
        private readonly float[] _sizeList = new[]
        {
        6f, 
            // well actually zero for this formula
        6f, 8f, 10f, 12f, 16f, 20f, 24f, 30f, 36f
        };

        /// <summary>
        /// Index 0 to 9 once constructed; -1 before.
        /// </summary>
        private int _prevSelectedIndex;

        public NozzleKennisonViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            // -1 makes the constructor's assignment pass the setter's same-value check, so both
            // arguments are rewritten.
            _prevSelectedIndex = -1;

            var index = FindSelectedIndex(_portInfo.FlowSettings.PrimaryDeviceArgumentValue1);
            // A stored 6 reopens as index 0, or as index 1 when argument 2 holds 0.
            if (index == 0 && _portInfo.FlowSettings.PrimaryDeviceArgumentValue2 == 0) index = 1;
            // Any other unlisted size falls back to index 1.
            this.SelectedIndex = index == -1 ? 1 : index;
        }

        #region public properties
        /// <summary>
        /// Metric Kennison Nozzle Method Selection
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
                _portInfo.FlowSettings.PrimaryDeviceArgumentValue1 = _sizeList[_prevSelectedIndex];       // index 0 and 1 are the same.
                // Round trip: index 0 stores 6 with flag 1, and index 1 stores 6 with flag 0, so
                // on reopening the search finds 0 and the constructor moves it to 1. Index 3
                // stores 10 with flag 0.
                _portInfo.FlowSettings.PrimaryDeviceArgumentValue2 = (_prevSelectedIndex != 0) ? 0 : 1;    // 0 = change size1 for size1 = 0, 1 = nochange      for size1 = 0 wich is 10 inch standard
                OnPropertyChanged("SelectedIndex");
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Returns the first entry within 0.0001, so a stored 6 always gives 0, never 1.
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
            if (propertyName == "LevelUserUnit" ||
                propertyName == "VelocityUserUnit" ||
                propertyName == "FlowUserUnit")
            {
                // Unit changes raise null so every binding is refreshed.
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
