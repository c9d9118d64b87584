/*
 * Holds the time range chosen for one context value: a range kind plus optional start and end
 * dates. Each setter, on a real change, publishes a CurrentSelectionChangedEvent that names the
 * owning manager as source and carries the old value, the new value and the context. Initialize is
 * called by the manager whenever its site is set, and it derives the range from the site's
 * earliest and latest data for this context.
 */
using System;

using Garlavia.Melmedor.Infrastructure.Controls.TimeRangeSelector;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

using Microsoft.Practices.Prism.Events;

namespace Garlavia.Melmedor.Infrastructure.Services.CurrentSelections
{
	public class CurrentSelectionsTimeRange
	{
		private TimeRangeEnum _rangeEnum;
		private DateTime? _rangeStart;
		private DateTime? _rangeEnd;

		public ICurrentSelectionsManager CurrentSelectionsManager { get; private set; }
		public IEventAggregator EventAggregator { get; private set; }
		public CurrentSelectionsContextsEnum Context { get; set; }

		public TimeRangeEnum RangeEnum
		{
			get
			{
				return _rangeEnum;
			}
			set
			{
				if (value != _rangeEnum)
				{
					TimeRangeEnum previousValue = _rangeEnum;
					_rangeEnum = value;
					var payload = new CurrentSelectionChangedPayload<TimeRangeEnum, CurrentSelectionsContextsEnum>(
						CurrentSelectionsManager, CurrentSelectionsEnum.RangeEnum, previousValue, value, Context);
					PublishSelectionChangedEvent(payload);
				}
			}
		}

		public DateTime? RangeStart
		{
			get
			{
				return _rangeStart;
			}

			set
			{
				if (value != _rangeStart)
				{
					DateTime? previousValue = _rangeStart;
					_rangeStart = value;
					var payload = new CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>(
						CurrentSelectionsManager, CurrentSelectionsEnum.RangeStart, previousValue, value, Context);
					PublishSelectionChangedEvent(payload);
				}
			}
		}

		public DateTime? RangeEnd
		{
			get
			{
				return _rangeEnd;
			}

			set
			{
				if (value != _rangeEnd)
				{
					DateTime? previousValue = _rangeEnd;
					_rangeEnd = value;
					var payload = new CurrentSelectionChangedPayload<DateTime?, CurrentSelectionsContextsEnum>(
						CurrentSelectionsManager, CurrentSelectionsEnum.RangeEnd, previousValue, value, Context);
					PublishSelectionChangedEvent(payload);
				}
			}
		}

		public CurrentSelectionsTimeRange(
			CurrentSelectionsContextsEnum context,
			ICurrentSelectionsManager currentSelectionsManager,
			IEventAggregator eventAggregator)
		{
			if (currentSelectionsManager == null)
			{
				throw new ArgumentNullException("currentSelectionsManager");
			}

			if (eventAggregator == null)
			{
				throw new ArgumentNullException("eventAggregator");
			}

			Context = context;
			CurrentSelectionsManager = currentSelectionsManager;
			EventAggregator = eventAggregator;

			// The fields start at their defaults, so this publishes a change event during
			// construction unless CurrentDay is the enum's default value. The two null assignments
			// publish nothing because the fields are already null.
			RangeEnum = TimeRangeEnum.CurrentDay;
			RangeStart = null;
			RangeEnd = null;
		}

		public void Initialize()
		{
			if (CurrentSelectionsManager.Site != null)
			{
				var rangeStart = CurrentSelectionsManager.Site.GetEarliest(Context);
				var rangeEnd = CurrentSelectionsManager.Site.GetLatest(Context);

				// Custom is used only when both bounds exist. With no site or a missing bound the
				// range becomes CurrentDay, and the previous start and end are left as they were.
				if (rangeStart.HasValue && rangeEnd.HasValue)
				{
					// The kind is set before the dates, so listeners receive up to three events in
					// this order.
					RangeEnum = TimeRangeEnum.Custom;
					RangeStart = rangeStart.Value;
					RangeEnd = rangeEnd.Value;
					return;
				}
			}

			RangeEnum = TimeRangeEnum.CurrentDay;
		}

		private void PublishSelectionChangedEvent(CurrentSelectionChangedPayload payload)
		{
			EventAggregator.GetEvent<CurrentSelectionChangedEvent>().Publish(payload);
		}
	}
}
