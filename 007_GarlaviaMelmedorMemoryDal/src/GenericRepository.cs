using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Garlavia.Melmedor.Infrastructure.Services.Repository;

namespace Garlavia.Melmedor.MemoryDal
{
    /// <summary>
    /// Keeps the entities of one type in memory. Queries run over a copy taken at the call, so adding or removing
    /// while a caller enumerates a result does not disturb it. GetSingle and GetFirst throw InvalidOperationException
    /// when nothing matches (GetSingle also when more than one matches); the data file loaders rely on that to create
    /// a missing site.
    /// </summary>
    public class GenericRepository<T> : IRepository<T> where T : class
    {
        private readonly List<T> _entities = new List<T>();

        public IQueryable<T> GetAll()
        {
            lock (_entities)
                return _entities.ToList().AsQueryable();
        }

        public IQueryable<T> FindWhere(Expression<Func<T, bool>> predicate)
        {
            return GetAll().Where(predicate);
        }

        public T GetSingle(Expression<Func<T, bool>> predicate)
        {
            return GetAll().Single(predicate);
        }

        public T GetFirst(Expression<Func<T, bool>> predicate)
        {
            return GetAll().First(predicate);
        }

        public T AddEntity(T entity)
        {
            lock (_entities)
                _entities.Add(entity);
            return entity;
        }

        /// <summary>
        /// Adds the entity unless the repository already holds it.
        /// </summary>
        public T AttachEntity(T entity)
        {
            lock (_entities)
            {
                if (!_entities.Contains(entity))
                    _entities.Add(entity);
            }
            return entity;
        }

        public T RemoveEntity(T entity)
        {
            lock (_entities)
                _entities.Remove(entity);
            return entity;
        }
    }
}
