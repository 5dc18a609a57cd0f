using System.Runtime.Versioning;

namespace DRARIRA.AssetDesk.License;

/// <summary>
/// Class _Imports.
/// </summary>
public class _Imports
{
    /// <summary>
    /// Empty body, so calling this has no effect and returns at once.
    /// </summary>
    protected void Execute()
    {
    }
}
