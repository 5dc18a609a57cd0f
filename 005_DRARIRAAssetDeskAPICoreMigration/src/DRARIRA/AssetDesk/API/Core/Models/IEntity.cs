namespace DRARIRA.AssetDesk.API.Core.Models;

/// <summary>
/// Marks a class as an entity of the application's database model.
/// </summary>
public interface IEntity
{
}
