using System.ComponentModel.Composition;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Services.Repository;

namespace Garlavia.Melmedor.MemoryDal
{
    /// <summary>
    /// The program's one data store, kept in memory. Sites is usable (empty) from the start; Connect, Disconnect and RemoveAllRepositories empty it.
    /// </summary>
    [Export(typeof(IRepositoryManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MemoryRepositoryManager : IRepositoryManager
    {
        public IRepository<Site> Sites { get; private set; } = new GenericRepository<Site>();

        public string ConnectName { get; private set; }

        public bool IsConnected
        {
            get { return ConnectName != null; }
        }

        public void Connect(string connectionInfo)
        {
            ConnectName = connectionInfo;
            Sites = new GenericRepository<Site>();
        }

        public void Disconnect()
        {
            ConnectName = null;
            Sites = new GenericRepository<Site>();
        }

        public void RemoveAllRepositories()
        {
            Sites = new GenericRepository<Site>();
        }

        /// <summary>
        /// False: the data lives only in memory, so there is nothing to write.
        /// </summary>
        public bool CommitSupported
        {
            get { return false; }
        }

        public void Commit()
        {
        }
    }
}
