/*
 * Holds one record of import options with no logic: mostly flags, plus a mail recipient string and
 * two parallelism counts.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADImportSettingsIOModel
{
    public int ADImportSettingsID { get; set; }
    public bool IsvCenterVMPrioVMName { get; set; }
    /// <summary>
    /// Every nullable flag here starts as false, not null, so null appears only if a caller sets it
    /// explicitly. Readers still have to handle all three states.
    /// </summary>
    public bool? IsHWHistory { get; set; } = false;
    public bool? IsSWHistory { get; set; } = false;
    public bool? IsHWHistoryDontAskAgain { get; set; } = false;
    public bool? IsSWHistoryDontAskAgain { get; set; } = false;
    public bool? IsChangeAlert { get; set; } = false;
    public string SMTPMailTo { get; set; } = string.Empty;
    public bool? IsGenerateInvNoByNumberGen { get; set; } = false;
    public bool? IsPrioSerial { get; set; } = false;
    public bool? IsSNMPPrioMAC { get; set; } = false;
    public bool? IsSNMPDHCP { get; set; } = false;
    public bool? IsSNMPPrioHostname { get; set; } = false;
    public bool? IsDeleteXMLAfterImport { get; set; } = false;
    public bool? IsAllocateNewObjectsToEmployee { get; set; } = false;
    public bool? IsSWMapping { get; set; } = false;
    public bool? IsTREEGroupNameWithInvNo { get; set; } = false;
    /// <summary>
    /// Both counts default to 0, and nothing here checks their range.
    /// </summary>
    public int MaxParallelFileCount { get; set; }
    public int MaxParallelFileCountAppMetering { get; set; }
}
