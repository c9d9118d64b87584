using System;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
using Garlavia.Melmedor.Infrastructure.ViewModels;

namespace Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector
{
    /// <summary>
    /// The time range a view shows: a kind of range and its start and end. Choosing a kind other
    /// than None or Custom moves start and end to that range. Earliest and Latest bound the data
    /// available. The owner passes changes on to the current selections.
    /// </summary>
    public class TimeRangeSelectorViewModel : ViewModelBase
    {
        private TimeRangeEnum _rangeEnum;
        private DateTime _rangeStart;
        private DateTime _rangeEnd;
        private DateTime? _earliest;
        private DateTime? _latest;

        public TimeRangeSelectorViewModel()
        {
            var today = DateTime.Now.DayContaining();
            _rangeStart = today.Item1;
            _rangeEnd = today.Item2;
        }

        public TimeRangeEnum RangeEnum
        {
            get { return _rangeEnum; }
            set
            {
                if (_rangeEnum == value)
                {
                    return;
                }

                _rangeEnum = value;
                OnPropertyChanged("RangeEnum");

                if (value != TimeRangeEnum.None && value != TimeRangeEnum.Custom)
                {
                    var range = value.TimeRange();
                    RangeStart = range.Item1;
                    RangeEnd = range.Item2;
                }
            }
        }

        public DateTime RangeStart
        {
            get { return _rangeStart; }
            set
            {
                if (_rangeStart == value)
                {
                    return;
                }

                _rangeStart = value;
                OnPropertyChanged("RangeStart");
            }
        }

        public DateTime RangeEnd
        {
            get { return _rangeEnd; }
            set
            {
                if (_rangeEnd == value)
                {
                    return;
                }

                _rangeEnd = value;
                OnPropertyChanged("RangeEnd");
            }
        }

        /// <summary>
        /// Time of the earliest data, if any.
        /// </summary>
        public DateTime? Earliest
        {
            get { return _earliest; }
            set
            {
                _earliest = value;
                OnPropertyChanged("Earliest");
            }
        }

        /// <summary>
        /// Time of the latest data, if any.
        /// </summary>
        public DateTime? Latest
        {
            get { return _latest; }
            set
            {
                _latest = value;
                OnPropertyChanged("Latest");
            }
        }

        /// <summary>
        /// Starts from the range the current selections hold for the context; a missing start or
        /// end is the start or end of today.
        /// </summary>
        public void Initialize(ICurrentSelectionsManager currentSelectionsManager, CurrentSelectionsContextsEnum context)
        {
            var timeRange = currentSelectionsManager.TimeRanges[context];
            var today = DateTime.Now.DayContaining();

            _rangeEnum = timeRange.RangeEnum;
            OnPropertyChanged("RangeEnum");
            RangeStart = timeRange.RangeStart ?? today.Item1;
            RangeEnd = timeRange.RangeEnd ?? today.Item2;
        }
    }
}
