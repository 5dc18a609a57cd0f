/*
 * Records one compared property between an existing and an incoming object: both values as
 * strings, a display text, and a state that starts as Identical.
 */
using DRARIRA.AssetDesk.License;
using Microsoft.Extensions.Options;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Loader
{
    public class DifferenceObject
    {
        public long? ObjectId { get; set; }
        public DifferenceState State { get; set; } = DifferenceState.Identical;
        public string DisplayValue { get; set; }
        public string Property { get; set; } = "";
        public string ExistValue { get; set; }
        public string NewValue { get; set; }
    }
}
