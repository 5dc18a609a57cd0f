namespace DRARIRA.AssetDesk.API.Core.Autofac;

/// <summary>
/// Marks a service that is registered under its interfaces with one instance per request scope.
/// </summary>
public interface IScopedDependency
{
}
