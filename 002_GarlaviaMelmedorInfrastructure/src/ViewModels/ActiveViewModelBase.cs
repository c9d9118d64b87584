using System;
using Garlavia.Melmedor.Infrastructure.Events;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.Infrastructure.ViewModels
{
    /// <summary>
    /// Base of the main views' view models. The region sets IsActive; a main view (one with a
    /// ViewId) that becomes active is announced to the shell through MainViewActivatedEvent.
    /// </summary>
    public abstract class ActiveViewModelBase : ViewModelBase, IActiveAware
    {
        private bool _isActive;

        public event EventHandler IsActiveChanged;

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive == value)
                {
                    return;
                }

                _isActive = value;

                if (_isActive && ViewId != null)
                {
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<MainViewActivatedEvent>()
                        .Publish(new MainViewActivatedEventPayload(ViewId, ViewName));
                }

                var handler = IsActiveChanged;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }

                OnIsActiveChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Display name of the view.
        /// </summary>
        public abstract string ViewName { get; }

        /// <summary>
        /// Identifier of a main view, e.g. "MainView_LogViewer"; null for other views.
        /// </summary>
        public virtual string ViewId
        {
            get { return null; }
        }

        protected virtual void OnIsActiveChanged(EventArgs e)
        {
        }
    }
}
