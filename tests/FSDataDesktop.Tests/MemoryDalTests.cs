using System;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.MemoryDal;
using Xunit;

namespace FSDataDesktop.Tests
{
    /// <summary>The repository rules the loaders and the selectors rest on.</summary>
    public class MemoryDalTests
    {
        [Fact]
        public void TheStoreIsEmptyBeforeConnectAndGetSingleFindsOnlyExactlyOneMatch()
        {
            var repository = new MemoryRepositoryManager();
            // The site selectors read the store before any file is opened.
            Assert.Empty(repository.Sites.GetAll());
            repository.Connect("MemoryRepository");
            var north = repository.Sites.AddEntity(new Site { SiteId = "North" });
            repository.Sites.AddEntity(new Site { SiteId = "South" });

            // The loaders look a file's site up with GetSingle and create it on InvalidOperationException.
            Assert.Same(north, repository.Sites.GetSingle(s => s.SiteId == "North"));
            Assert.Throws<InvalidOperationException>(() => repository.Sites.GetSingle(s => s.SiteId == "East"));
            Assert.Throws<InvalidOperationException>(() => repository.Sites.GetSingle(s => s.SiteId != null));
        }
    }
}
