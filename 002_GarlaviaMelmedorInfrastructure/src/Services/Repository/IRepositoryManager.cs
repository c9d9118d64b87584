/*
 * Connects to a store by connection info and exposes the Sites repository and connection state. It
 * also has a CommitSupported flag next to Commit.
 */
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.Services.Repository
{
    public interface IRepositoryManager
    {
        IRepository<Site> Sites { get; }
        string ConnectName { get; }
        bool IsConnected { get; }

        void Connect(string connectionInfo);
        void Disconnect();
        void RemoveAllRepositories();
        bool CommitSupported { get; }
        void Commit();
    }

}
