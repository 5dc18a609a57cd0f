/*
 * DisposeDataIOModel holds a list of DisposableObjects and an integer list. DisposeDialogDataModel
 * holds disposal input checked by DataAnnotations attributes. DisposeObjectPostModel wraps
 * AssetDisposedDataIOModel rows with a log group string and an int option.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class DisposeObjectPostModel
{
    /// <summary>
    /// Null until assigned, like the other lists in this file.
    /// </summary>
    public List<AssetDisposedDataIOModel> Models { get; set; }
    /// <summary>
    /// A single string here, while DisposableObjects.LogGroupID is an int, so the two cannot be
    /// assigned to each other without conversion.
    /// </summary>
    public string LogGroupIds { get; set; }
    public int DeleteOnlyUnderGroup { get; set; }
}

public class DisposeDialogDataModel
{
    /// <summary>
    /// RequiredAttribute rejects null, empty and whitespace-only strings by default.
    /// EmployeeDisposed and Consumer start null and DisposalReason starts empty, so a fresh
    /// instance fails all three string checks until they are filled.
    /// </summary>
    [Required(ErrorMessageResourceName = "Dispose_EmployeeDisposed", ErrorMessageResourceType = typeof(Resources.LocalizationRESX))]
    public string EmployeeDisposed { get; set; }

    /// <summary>
    /// Defaults to the local DateTime.Now taken when the instance is constructed.
    /// </summary>
    [Required(ErrorMessageResourceName = "Dispose_DisposalDate", ErrorMessageResourceType = typeof(Resources.LocalizationRESX))]
    public DateTime DisposalDate { get; set; } = DateTime.Now;

    [Required(ErrorMessageResourceName = "Dispose_DisposalReason", ErrorMessageResourceType = typeof(Resources.LocalizationRESX))]
    public string DisposalReason { get; set; } = string.Empty;

    [Required(ErrorMessageResourceName = "Dispose_Consumer", ErrorMessageResourceType = typeof(Resources.LocalizationRESX))]
    public string Consumer { get; set; }

    public int? ID { get; set; }
}

public class DisposableObjects
{
    public int DeviceID { get; set; }
    public string HostName { get; set; }
    public int DeviceTypeID { get; set; }

    public string Location { get; set; }
    public string Building { get; set; }
    public string Floor { get; set; }
    public string RoomType { get; set; }
    public string Room { get; set; }

    public string Department { get; set; }
    public string Employee { get; set; }

    public string CostUnit { get; set; }

    /// <summary>
    /// A non-nullable int here, unlike AssetDisposedDataIOModel.CompanyCodeID, so it reads 0 when
    /// not set.
    /// </summary>
    public int CompanyCodeID { get; set; }
    public string CompanyCodeCode { get; set; }
    public string CompanyCodeName { get; set; }
    public string CompanyCodeDescription { get; set; }

    public string CostCenterName { get; set; }
    public string CostCenterDescription { get; set; }

    public decimal? AssetValue { get; set; }

    public int LogGroupID { get; set; }

    public int DeviceGroupID { get; set; }
}

public class DisposeDataIOModel
{
    public List<DisposableObjects> DisposableObjects { get; set; }

    public List<int> DevicesWithContract { get; set; }
}
