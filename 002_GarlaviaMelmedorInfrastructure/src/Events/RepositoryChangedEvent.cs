/*
 * A Prism event published with a repository name and changed item.
 */
namespace Garlavia.Melmedor.Infrastructure.Events
{
    using Microsoft.Practices.Prism.Events;

    public class RepositoryChangedEvent : CompositePresentationEvent<RepositoryChangedPayload>
    { }
}
