namespace DRARIRA.AssetDesk.API.Core.Data;

/// <summary>
/// Adds the navigation properties to load to a query of <typeparamref name="TEntity"/>.
/// </summary>
public interface IInclude<TEntity>
{
    IQueryable<TEntity> Execute(IQueryable<TEntity> query);
}
