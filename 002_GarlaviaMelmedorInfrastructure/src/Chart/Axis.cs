/*
 * Holds three ranges for a chart axis: an allowable range that bounds what may be shown, an
 * auto-scale range supplied by the caller, and the display range currently in view, raising
 * PropertyChanged on each change. The setters are linked: setting an allowable bound resets the
 * matching display bound to it and turns AutoScale off when it no longer equals the auto-scale
 * bound, while turning AutoScale on copies the auto-scale range into the allowable range.
 * SaveState and RestoreState snapshot and reapply all of these, and Swap exchanges them between
 * two axes.
 */
using System.ComponentModel;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    public class Axis<T> : INotifyPropertyChanged
    {
        private bool _autoScale;
        private T _minimumAllowableDisplayValue;
        private T _maximumAllowableDisplayValue;
        private T _minimumAutoScaleDisplayValue;
        private T _maximumAutoScaleDisplayValue;
        private T _minimumDisplayValue;
        private T _maximumDisplayValue;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// For a non-nullable T such as double this is always false, since such a value is never
        /// null; it matters for nullable types such as DateTime?.
        /// </summary>
        public bool IsAllowableRangeNull { get { return (MinimumAllowableDisplayValue == null) || (MaximumAllowableDisplayValue == null); } }

        public bool AutoScale
        {
            get { return _autoScale; }
            set
            {
                _autoScale = value;
                // The allowable setters then find their values equal to the auto-scale ones, so
                // AutoScale stays on; as a side effect the display range also moves to the
                // auto-scale range.
                if (value)
                {
                    MinimumAllowableDisplayValue = MinimumAutoScaleDisplayValue;
                    MaximumAllowableDisplayValue = MaximumAutoScaleDisplayValue;
                }
                OnPropertyChanged("AutoScale");
            }
        }

        /// <summary>
        /// Relies on T.Equals, so the range counts as maximized only on exact equality; AxisDouble
        /// overrides this with a tolerance of 0.0001.
        /// </summary>
        public virtual bool IsMaximized { get { return MinimumAllowableDisplayValue.Equals(MinimumDisplayValue) && MaximumAllowableDisplayValue.Equals(MaximumDisplayValue); } }

        public T MinimumAllowableDisplayValue
        {
            get { return _minimumAllowableDisplayValue; }
            set
            {
                _minimumAllowableDisplayValue = value;
                // Both bounds are announced because a validation rule can involve both;
                // AxisDouble's error indexer reports on either name when the minimum exceeds the
                // maximum.
                OnPropertyChanged("MinimumAllowableDisplayValue");
                OnPropertyChanged("MaximumAllowableDisplayValue");
                OnPropertyChanged("IsAllowableRangeNull");
                // Example: with auto-scale minimum 0, setting the allowable minimum to 10 turns
                // AutoScale off, and the next line makes MinimumDisplayValue 10 as well.
                if (!object.Equals(MinimumAllowableDisplayValue, MinimumAutoScaleDisplayValue))
                {
                    AutoScale = false;
                }
                // Any narrower display minimum is discarded here, so a caller that wants to keep a
                // view must set display values after the allowable ones.
                MinimumDisplayValue = MinimumAllowableDisplayValue;
            }
        }

        public T MaximumAllowableDisplayValue
        {
            get { return _maximumAllowableDisplayValue; }
            set
            {
                _maximumAllowableDisplayValue = value;
                OnPropertyChanged("MaximumAllowableDisplayValue");
                OnPropertyChanged("MinimumAllowableDisplayValue");
                OnPropertyChanged("IsAllowableRangeNull");
                if (!object.Equals(MaximumAllowableDisplayValue, MaximumAutoScaleDisplayValue))
                {
                    AutoScale = false;
                }
                MaximumDisplayValue = MaximumAllowableDisplayValue;
            }
        }

        public T MinimumAutoScaleDisplayValue
        {
            get { return _minimumAutoScaleDisplayValue; }
            set
            {
                _minimumAutoScaleDisplayValue = value;
                OnPropertyChanged("MinimumAutoScaleDisplayValue");
            }
        }

        public T MaximumAutoScaleDisplayValue
        {
            get { return _maximumAutoScaleDisplayValue; }
            set
            {
                _maximumAutoScaleDisplayValue = value;
                OnPropertyChanged("MaximumAutoScaleDisplayValue");
            }
        }

        public T MinimumDisplayValue
        {
            get { return _minimumDisplayValue; }
            set
            {
                _minimumDisplayValue = value;
                OnPropertyChanged("MinimumDisplayValue");
            }
        }

        public T MaximumDisplayValue
        {
            get { return _maximumDisplayValue; }
            set
            {
                _maximumDisplayValue = value;
                OnPropertyChanged("MaximumDisplayValue");
            }
        }

        /// <summary>
        /// Set by SaveState and never cleared, so RestoreState can be repeated against the same
        /// snapshot.
        /// </summary>
        private bool IsSaved { get; set; }

        private bool SavedAutoScale { get; set; }

        private T SavedMinimumAllowableDisplayValue { get; set; }

        private T SavedMaximumAllowableDisplayValue { get; set; }

        private T SavedMinimumAutoScaleDisplayValue { get; set; }

        private T SavedMaximumAutoScaleDisplayValue { get; set; }

        private T SavedMinimumDisplayValue { get; set; }

        private T SavedMaximumDisplayValue { get; set; }

        /// <summary>
        /// The auto-scale values are left untouched, so if they differ from default(T) the
        /// allowable setters switch AutoScale off.
        /// </summary>
        public virtual void Clear()
        {
            MinimumAllowableDisplayValue = default(T);
            MaximumAllowableDisplayValue = default(T);
            MinimumDisplayValue = default(T);
            MaximumDisplayValue = default(T);
        }

        /// <summary>
        /// Afterwards both display bounds equal the allowable ones, so the base IsMaximized holds.
        /// </summary>
        public void Maximize()
        {
            MinimumDisplayValue = MinimumAllowableDisplayValue;
            MaximumDisplayValue = MaximumAllowableDisplayValue;
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Restores the auto-scale range first, so AutoScale and the allowable setters that follow
        /// work with the saved auto-scale values, not with a range computed since the save.
        /// </summary>
        public virtual void RestoreState()
        {
            if (!IsSaved)
            {
                throw new System.Exception("A restore was attempted, but state information has not been saved.");
            }
            this.MinimumAutoScaleDisplayValue = SavedMinimumAutoScaleDisplayValue;
            this.MaximumAutoScaleDisplayValue = SavedMaximumAutoScaleDisplayValue;
            this.AutoScale = SavedAutoScale;
            this.MinimumAllowableDisplayValue = SavedMinimumAllowableDisplayValue;
            this.MaximumAllowableDisplayValue = SavedMaximumAllowableDisplayValue;
            this.MinimumDisplayValue = SavedMinimumDisplayValue;
            this.MaximumDisplayValue = SavedMaximumDisplayValue;
        }

        /// <summary>
        /// Captures AutoScale and all three ranges; a second call overwrites the previous snapshot.
        /// </summary>
        public virtual void SaveState()
        {
            this.IsSaved = true;
            SavedAutoScale = this.AutoScale;
            SavedMinimumAllowableDisplayValue = this.MinimumAllowableDisplayValue;
            SavedMaximumAllowableDisplayValue = this.MaximumAllowableDisplayValue;
            SavedMinimumAutoScaleDisplayValue = this.MinimumAutoScaleDisplayValue;
            SavedMaximumAutoScaleDisplayValue = this.MaximumAutoScaleDisplayValue;
            SavedMinimumDisplayValue = this.MinimumDisplayValue;
            SavedMaximumDisplayValue = this.MaximumDisplayValue;
        }

        /// <summary>
        /// Order matters on both sides: allowable bounds first, then auto-scale bounds and
        /// AutoScale, and display bounds last, because each allowable setter, including those run
        /// when AutoScale becomes true, overwrites the display bound. If the incoming AutoScale is
        /// true, the allowable range ends up equal to the incoming auto-scale range.
        /// </summary>
        public virtual void Swap(Axis<T> swap)
        {
            T tempMinAllowable = MinimumAllowableDisplayValue;
            T tempMaxAllowable = MaximumAllowableDisplayValue;
            T tempMinAutoScale = MinimumAutoScaleDisplayValue;
            T tempMaxAutoScale = MaximumAutoScaleDisplayValue;
            T tempMinDisplay = MinimumDisplayValue;
            T tempMaxDisplay = MaximumDisplayValue;
            bool tempAutoScale = AutoScale;

            this.MinimumAllowableDisplayValue = swap.MinimumAllowableDisplayValue;
            this.MaximumAllowableDisplayValue = swap.MaximumAllowableDisplayValue;
            this.MinimumAutoScaleDisplayValue = swap.MinimumAutoScaleDisplayValue;
            this.MaximumAutoScaleDisplayValue = swap.MaximumAutoScaleDisplayValue;
            this.AutoScale = swap.AutoScale;
            this.MinimumDisplayValue = swap.MinimumDisplayValue;
            this.MaximumDisplayValue = swap.MaximumDisplayValue;

            swap.MinimumAllowableDisplayValue = tempMinAllowable;
            swap.MaximumAllowableDisplayValue = tempMaxAllowable;
            swap.MinimumAutoScaleDisplayValue = tempMinAutoScale;
            swap.MaximumAutoScaleDisplayValue = tempMaxAutoScale;
            swap.AutoScale = tempAutoScale;
            swap.MinimumDisplayValue = tempMinDisplay;
            swap.MaximumDisplayValue = tempMaxDisplay;
        }
    }
}
