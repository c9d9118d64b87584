/*
 * Loads a data file into a repository manager, optionally overwriting existing data, and returns a
 * long. The second overload also takes a Prism logger.
 */
using Garlavia.Melmedor.Infrastructure.Services.Repository;
using Microsoft.Practices.Prism.Logging;

namespace Garlavia.Melmedor.Infrastructure.Services
{
    public interface IDataFileLoader
    {
        long LoadFile(string fileName, IRepositoryManager repositoryMgr, bool overwriteExisting);
        long LoadFile(string fileName, IRepositoryManager repositoryMgr, bool overwriteExisting, ILoggerFacade appLogger);
    }
}
