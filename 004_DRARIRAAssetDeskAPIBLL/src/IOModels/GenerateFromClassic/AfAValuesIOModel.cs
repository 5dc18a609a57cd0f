/*
 * Dated value row linked by RefID and RefType, both plain ints. The date and every amount are
 * nullable, so any of them may be missing.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class AfAValuesIOModel
{
    public int AfAValuesID { get; set; }
    public int RefID { get; set; }
    public int RefType { get; set; }
    public DateTime? AfaDate { get; set; }
    public decimal? AfaValue { get; set; }
    public decimal? AfaPercent { get; set; }
    public decimal? BookValue { get; set; }
}
