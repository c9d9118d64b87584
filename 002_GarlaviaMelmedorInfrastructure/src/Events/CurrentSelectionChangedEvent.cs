namespace Garlavia.Melmedor.Infrastructure.Events
{
    using Garlavia.Melmedor.Infrastructure.Services.CurrentSelections;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Use this CompositePresentationEvent to raise an event when any current selection has changed.
    /// </summary>
    /// <remarks>
    /// This event also does double duty in notifying what the current program editor file is now defined as.
    /// </remarks>
    public class CurrentSelectionChangedEvent : CompositePresentationEvent<CurrentSelectionChangedPayload>
    {
    }
}
