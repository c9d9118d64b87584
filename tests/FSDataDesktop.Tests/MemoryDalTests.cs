using System;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.MemoryDal;
using Xunit;

namespace FSDataDesktop.Tests
{
    /// <summary>The repository rules the loaders, selections and views rely on.</summary>
    public class MemoryDalTests
    {
        [Fact]
        public void QueriesFindOnlyMatchesAndSingleDemandsExactlyOne()
        {
            var repository = new MemoryRepositoryManager();
            Assert.Null(repository.Sites);
            repository.Connect("MemoryRepository");
            var north = repository.Sites.AddEntity(new Site { SiteId = "North" });
            repository.Sites.AddEntity(new Site { SiteId = "South" });
            repository.Sites.AttachEntity(north);

            Assert.Equal(new[] { "North" }, repository.Sites.FindWhere(s => s.SiteId.StartsWith("N")).Select(s => s.SiteId));
            Assert.Same(north, repository.Sites.GetSingle(s => s.SiteId == "North"));
            Assert.Throws<InvalidOperationException>(() => repository.Sites.GetSingle(s => s.SiteId == "East"));
            Assert.Throws<InvalidOperationException>(() => repository.Sites.GetSingle(s => s.SiteId != null));
            Assert.Throws<InvalidOperationException>(() => repository.Sites.GetFirst(s => s.SiteId == "East"));
        }

        [Fact]
        public void RemovingEmptiesTheStoreAndDisconnectingDropsIt()
        {
            var repository = new MemoryRepositoryManager();
            repository.Connect("MemoryRepository");
            var site = repository.Sites.AddEntity(new Site());
            var taken = repository.Sites.GetAll();
            repository.Sites.RemoveEntity(site);
            Assert.Single(taken);
            Assert.Empty(repository.Sites.GetAll());

            repository.Sites.AddEntity(new Site());
            repository.RemoveAllRepositories();
            Assert.True(repository.IsConnected);
            Assert.Empty(repository.Sites.GetAll());

            repository.Disconnect();
            Assert.False(repository.IsConnected);
            Assert.Null(repository.Sites);
        }
    }
}
