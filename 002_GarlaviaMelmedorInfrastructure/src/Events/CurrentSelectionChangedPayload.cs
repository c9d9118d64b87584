namespace Garlavia.Melmedor.Infrastructure.Events
{
    using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;

    /// <summary>
    /// Used when there is no previous or new values in the event. 
    /// </summary>
    public class CurrentSelectionChangedPayload
    {
        /// <summary>
        /// The event is typed on this base class. Subscribers needing OldValue, NewValue or
        /// Argument must cast to the generic subtype the publisher used.
        /// </summary>
        public ICurrentSelectionsManager SelectionsManager { get; private set; }
        public CurrentSelectionsEnum Selection { get; private set; }

        public CurrentSelectionChangedPayload(ICurrentSelectionsManager selectionsManager,CurrentSelectionsEnum selection)
        {
            SelectionsManager = selectionsManager;
            Selection = selection;
        }
    }

    /// <summary>
    /// Used when there are previous and new values in the event. 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CurrentSelectionChangedPayload<T> : CurrentSelectionChangedPayload
    {
        /// <summary>
        /// Both values are set once in the constructor; nothing here checks that they differ or are
        /// non-default.
        /// </summary>
        public T OldValue
        {
            get;
            private set;
        }

        public T NewValue
        {
            get;
            private set;
        }

        public CurrentSelectionChangedPayload(ICurrentSelectionsManager selectionsManager, CurrentSelectionsEnum selection, T oldValue, T newValue)
            : base(selectionsManager, selection)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
    }

    /// <summary>
    /// Used when the selection causes additional arguments to be sent along, for example, in Site Selection, we need to send along the site id so that
    /// clients that don't want it can simply ignore it, but clients that need it will be able to set the current selection.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="TArgument"></typeparam>
    public class CurrentSelectionChangedPayload<T, TArgument> : CurrentSelectionChangedPayload<T>
    {
        /// <summary>
        /// Argument travels alongside the values. A subscriber that does not cast to this type
        /// never sees it.
        /// </summary>
        public TArgument Argument
        {
            get;
            private set;
        }

        public CurrentSelectionChangedPayload(ICurrentSelectionsManager selectionsManager, CurrentSelectionsEnum selection, T oldValue, T newValue, TArgument argument)
            : base(selectionsManager, selection, oldValue, newValue)
        {
            Argument = argument;
        }
    }
}
