/*
 * Keeps one shared set of current selections: a site, an instrument type name and one time range
 * per context value. Whenever one of them changes, it publishes a CurrentSelectionChangedEvent.
 * The constructor builds the time ranges, then takes the first stored site and lets each range
 * derive its bounds from that site. After that it listens for repository changes, and an update to
 * the sites repository replaces the site, which publishes again and re-initializes every time
 * range. Dispose detaches that listener.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.Services.Repository;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.Services.CurrentSelections
{
	[Export(typeof(ICurrentSelectionsManager))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class CurrentSelectionsManager : ICurrentSelectionsManager, IDisposable
	{
		private Site _site;
		private string _instrumentTypeName;

		public IEventAggregator EventAggregator { get; private set; }
		public IRepositoryManager RepositoryManager { get; private set; }

		public Site Site
		{
			get
			{
				return _site;
			}

			set
			{
				// Assigning a value equal to the current site publishes nothing and leaves the
				// time ranges untouched.
				if (value != _site)
				{
					var previousSite = _site;
					_site = value;

					var payload = new CurrentSelectionChangedPayload<Site>(this, CurrentSelectionsEnum.Site, previousSite, value);
					PublishSelectionChangedEvent(payload);

					// This runs after publishing, so listeners see the site change before the
					// events each range raises from its own Initialize.
					InitializeTimeRanges();
				}
			}
		}

		public string InstrumentTypeName
		{
			get
			{
				return _instrumentTypeName;
			}

			set
			{
				if (value != _instrumentTypeName)
				{
					string previousName = _instrumentTypeName;
					_instrumentTypeName = value;

					var payload = new CurrentSelectionChangedPayload<string>(this, CurrentSelectionsEnum.InstrumentTypeName, previousName, value);
					PublishSelectionChangedEvent(payload);
				}
			}
		}

		public IDictionary<CurrentSelectionsContextsEnum, CurrentSelectionsTimeRange> TimeRanges { get; set; }

		[ImportingConstructor]
		public CurrentSelectionsManager(
			IEventAggregator eventAggregator,
			IRepositoryManager repositoryManager)
		{
			if (eventAggregator == null)
			{
				throw new ArgumentNullException("eventAggregator");
			}

			if (repositoryManager == null)
			{
				throw new ArgumentNullException("repositoryManager");
			}

			EventAggregator = eventAggregator;
			RepositoryManager = repositoryManager;
			TimeRanges = new Dictionary<CurrentSelectionsContextsEnum, CurrentSelectionsTimeRange>();

			// One range is created per distinct enum value; Distinct stops members that share a
			// numeric value from making Add throw on a duplicate key.
			foreach (var value in Enum.GetValues(typeof(CurrentSelectionsContextsEnum)).Cast<CurrentSelectionsContextsEnum>().Distinct())
			{
				TimeRanges.Add(value, new CurrentSelectionsTimeRange(value, this, EventAggregator));
			}

			Initialize();
		}

		private void Initialize()
		{
			if (RepositoryManager.Sites != null)
			{
				var sites = RepositoryManager.Sites.GetAll();
				// This assigns the field, not the property, so no site-changed event is published
				// during construction. An empty repository leaves the site null, and every range
				// then falls back to the current day.
				_site = sites.FirstOrDefault();
				InitializeTimeRanges();
			}

			EventAggregator.GetEvent<RepositoryChangedEvent>().Subscribe(OnRepositoryChanged);
		}

		private void InitializeTimeRanges()
		{
			foreach (var timeRange in TimeRanges.Values)
			{
				timeRange.Initialize();
			}
		}

		private void OnRepositoryChanged(RepositoryChangedPayload payload)
		{
			if (payload.RepositoryName == "Sites")
			{
				// An updated item that is not a Site becomes null here, which clears the
				// selection.
				Site = payload.UpdatedItem as Site;
			}
		}

		private void PublishSelectionChangedEvent(CurrentSelectionChangedPayload payload)
		{
			EventAggregator.GetEvent<CurrentSelectionChangedEvent>().Publish(payload);
		}

		protected bool Disposed { get; set; }

		~CurrentSelectionsManager()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!Disposed)
			{
				if (disposing)
				{
					try
					{
						EventAggregator.GetEvent<RepositoryChangedEvent>().Unsubscribe(OnRepositoryChanged);
					}
					catch (ActivationException)
					{
						// Attempting to subscribe from the EventAggregator fails when the IoC has been torn down as part of the exit.
					}
				}
			}

			Disposed = true;
		}
	}
}
