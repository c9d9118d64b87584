/*
 * Immutable payload naming a repository and the item that changed in it; the item is untyped, so
 * subscribers cast it themselves.
 */
namespace Garlavia.Melmedor.Infrastructure.Events
{
    using System;

    public class RepositoryChangedPayload
    {
        public string RepositoryName { get; private set; }

        public Object UpdatedItem { get; private set; }

        public RepositoryChangedPayload(String repositoryName, Object updatedItem)
        {
            RepositoryName = repositoryName;
            UpdatedItem = updatedItem;
        }
    }
}
