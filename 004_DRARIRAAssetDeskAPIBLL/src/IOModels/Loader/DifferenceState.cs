/*
 * Five states an item can take after comparison.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Loader
{
    public enum DifferenceState
    {
        New,
        Changed,
        Identical,
        Deleted,
        Error,
    }
}
