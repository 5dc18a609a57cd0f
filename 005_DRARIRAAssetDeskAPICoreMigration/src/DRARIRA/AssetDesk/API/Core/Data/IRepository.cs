using System.Data;
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.Core.Models;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace DRARIRA.AssetDesk.API.Core.Data;

/// <summary>
/// Data access for one entity type; <see cref="Repository{TEntity}"/> implements it.
/// </summary>
public interface IRepository<TEntity> where TEntity : class, IEntity
{
    IQueryable<TEntity> GetAsync(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken, IInclude<TEntity> include = null);
    IQueryable<TResult> GetAsync<TResult>(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, TResult>> selector, CancellationToken cancellationToken, IInclude<TEntity> include = null);
    Task AddAsync(TEntity entity, CancellationToken cancellationToken, bool saveNow = true);
    Task AddRangeAsync(IEnumerable<TEntity> entities, CancellationToken cancellationToken, bool saveNow = true);
    Task UpdateAsync(TEntity entity, CancellationToken cancellationToken, bool saveNow = true);
    Task UpdateAsync(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, TEntity>> updateFactory, CancellationToken cancellationToken, bool saveNow = true);
    Task SaveEntityWithIdentityAsync(TEntity entity, object id, CancellationToken cancellationToken);
    Task DeleteAsync(TEntity entity, CancellationToken cancellationToken, bool saveNow = true);
    Task DeleteAsync(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken, bool saveNow = true);
    Task DeleteAsync(IQueryable<TEntity> entities, CancellationToken cancellationToken, bool saveNow = true);
    TEntity Get(Expression<Func<TEntity, bool>> predicate, IInclude<TEntity> include = null);
    TResult Get<TResult>(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, TResult>> selector, IInclude<TEntity> include = null);
    IQueryable<TEntity> GetQuery(IInclude<TEntity> include = null);
    IQueryable<TResult> GetQuery<TResult>(Expression<Func<TEntity, TResult>> selector, IInclude<TEntity> include = null);
    void Add(TEntity entity, bool saveNow = true);
    void AddRange(IQueryable<TEntity> entities, bool saveNow = true);
    void Update(TEntity entity, bool saveNow = true);
    void Update(Expression<Func<TEntity, bool>> predicate, Expression<Func<TEntity, TEntity>> updateFactory, bool saveNow = true);
    void Delete(Expression<Func<TEntity, bool>> predicate, bool saveNow = true);
    void Delete(TEntity entity, bool saveNow = true);
    void Delete(IQueryable<TEntity> entities, bool saveNow = true);
    void Detach(TEntity entity);
    void Attach(TEntity entity);
    Task LoadCollectionAsync<TProperty>(TEntity entity, Expression<Func<TEntity, IEnumerable<TProperty>>> collectionProperty, CancellationToken cancellationToken) where TProperty : class;
    void LoadCollection<TProperty>(TEntity entity, Expression<Func<TEntity, IEnumerable<TProperty>>> collectionProperty) where TProperty : class;
    Task LoadReferenceAsync<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> referenceProperty, CancellationToken cancellationToken) where TProperty : class;
    void LoadReference<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> referenceProperty) where TProperty : class;
    bool IsModified<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> property);
    TProperty OriginalValue<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> property);
    PropertyEntry<TEntity, TProperty> TrackingProperty<TProperty>(TEntity entity, Expression<Func<TEntity, TProperty>> property);
    Task<DataTable> ExecuteFromStoredProcedure(string storedProcedureName, params SqlParameter[] parameters);
    Task<DataTable> ExecuteFromSql(string sql);
    Task<string> ExecuteSql(string sql);
    Task SaveAll();
}
