/*
 * Generic data access contract for class types. Queries return IQueryable so callers can compose
 * them before they run, and lookups take expression predicates.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Garlavia.Melmedor.Infrastructure.Services.Repository
{
    public interface IRepository<T> where T : class
    {
        IQueryable<T> GetAll();
        IQueryable<T> FindWhere(Expression<Func<T, bool>> predicate);
        T GetSingle(Expression<Func<T, bool>> predicate);
        T GetFirst(Expression<Func<T, bool>> predicate);
        T AddEntity(T entity);
        T AttachEntity(T entity);
        T RemoveEntity(T entity);
    }
}
