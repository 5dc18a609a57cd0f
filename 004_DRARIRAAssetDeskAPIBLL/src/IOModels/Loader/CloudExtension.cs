/*
 * Converts between loader IO models and stored entities for cloud settings, exclusions, employees
 * and transfer options. The settings conversions map the CloudAppType enum to an int column and
 * back. Excluded and transfer-option rows are mapped field by field. ToADW_CloudExcludedModel
 * returns null for entries that are not excluded, which pairs with AddWhenNotNull so a caller can
 * build an entity list without adding nulls.
 */
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.Loader;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Loader;

internal static class CloudExtension
{
    #region ADW_CloudSet

    /// <summary>
    /// The enum is stored as its int value. The reverse method casts the int back without checking
    /// it, so a stored number with no enum member still produces an enum value.
    /// </summary>
    public static ADW_CloudSet ToADW_CloudSet(this ADW_CloudSetIOModel model)
    {
        return new ADW_CloudSet
        {
            ADW_CloudSetID = model.ADW_CloudSetID,
            ClientId = model.ClientId,
            TenantId = model.TenantId,
            ClientSecret = model.ClientSecret,
            DisplayName = model.DisplayName,
            CloudAppType = (int)model.CloudAppType
        };
    }

    public static ADW_CloudSetIOModel ToADW_CloudSetIOModel(this ADW_CloudSet model)
    {
        return new ADW_CloudSetIOModel
        {
            ADW_CloudSetID = model.ADW_CloudSetID,
            ClientId = model.ClientId,
            TenantId = model.TenantId,
            ClientSecret = model.ClientSecret,
            DisplayName = model.DisplayName,
            CloudAppType = (CloudAppType)model.CloudAppType
        };
    }

    /// <summary>
    /// Only the tenant, client and secret are carried over, which is all the settings type needs.
    /// The ID, display name and app type are left out.
    /// </summary>
    public static CloudSettingsGraphModel To_CloudSetLoaderModel(this ADW_CloudSet model)
    {
        return new CloudSettingsGraphModel
        {
            ClientId = model.ClientId,
            TenantId = model.TenantId,
            ClientSecret = model.ClientSecret
        };
    }

    /// <summary>
    /// Builds the whole list at once, so the result stays the same if the source list changes
    /// later.
    /// </summary>
    public static List<ADW_CloudSetIOModel> ToADW_CloudSetIOModel(this List<ADW_CloudSet> model)
    {
        return model.Select(x => x.ToADW_CloudSetIOModel()).ToList();
    }

    #endregion

    #region ADW_CloudExcluded

    /// <summary>
    /// The existence of a stored exclusion row is what marks an entry as excluded, so Excluded is
    /// always set to true here.
    /// </summary>
    public static CloudExcludedModel ToCloudExcludedModel(this ADW_CloudExcluded model)
    {
        return new CloudExcludedModel
        {
            ADW_CloudSetID = model.ADW_CloudSetID,
            ExternalId = model.ExternalId,
            Excluded = true
        };
    }

    public static List<CloudExcludedModel> ToCloudExcludedModel(this IEnumerable<ADW_CloudExcluded> lst)
    {
        return lst.Select(x => x.ToCloudExcludedModel()).ToList();
    }

    /// <summary>
    /// Returns null when Excluded is false, because a non-excluded entry has no row. Combine it
    /// with AddWhenNotNull when collecting the results.
    /// </summary>
    public static ADW_CloudExcluded ToADW_CloudExcludedModel(this CloudExcludedModel model)
    {
        if (!model.Excluded) return null;

        return new ADW_CloudExcluded
        {
            ADW_CloudSetID = model.ADW_CloudSetID,
            ExternalId = model.ExternalId
        };
    }

    #endregion

    #region ADW_CloudLog

    /// <summary>
    /// Only identity, contact, date and AD fields are copied. Cost center, department, remark,
    /// office location, room, user type and sync flag are dropped. Example: a null Name with
    /// UserName "jdoe" gives Name "jdoe".
    /// </summary>
    public static Employee ToEmployee(this CloudEmployeeModel model)
    {
        return new Employee
        {
            ADguid = model.ADguid,
            Company = model.Company,
            DateIn = model.DateIn,
            DateOut = model.DateOut,
            Email = model.Email,
            IsADDeactivated = model.IsADDeactivated,
            Personalnumber = model.Personalnumber,
            Fax = model.Fax,
            Mobile = model.Mobile,
            Name = model.Name ?? model.UserName ?? string.Empty,
            Prename = model.PreName,
            Phone = model.Phone,
            UserName = model.UserName
        };
    }

    /// <summary>
    /// Example: Name "Smith", Prename "Anna" gives "Smith, Anna". An empty or null Prename gives
    /// just "Smith".
    /// </summary>
    public static string FullName(this Employee employee)
    {
        return employee.Name + (string.IsNullOrEmpty(employee.Prename)
            ? ""
            : ", " + employee.Prename);
    }

    #endregion ADW_CloudLog

    #region ADW_CloudTransferOption   

    public static ADW_CloudTransferOption ToADW_CloudTransferOption(this CloudTransferOptionModel model)
    {
        return new ADW_CloudTransferOption
        {
            ADW_CloudTransferOptionID = model.ADW_CloudTransferOptionID,
            AttributeName = model.AttributeName,
            IsActivated = model.IsActivated,
            OptionName = model.OptionName
        };
    }
    /// <summary>
    /// Same mapping as the overload above, for the IO subtype.
    /// </summary>
    public static ADW_CloudTransferOption ToADW_CloudTransferOption(this CloudTransferOptionIOModel model)
    {
        return new ADW_CloudTransferOption
        {
            ADW_CloudTransferOptionID = model.ADW_CloudTransferOptionID,
            AttributeName = model.AttributeName,
            IsActivated = model.IsActivated,
            OptionName = model.OptionName
        };
    }

    public static CloudTransferOptionIOModel ToADW_CloudTransferOptionIOModel(this ADW_CloudTransferOption model)
    {
        return new CloudTransferOptionIOModel
        {
            ADW_CloudTransferOptionID = model.ADW_CloudTransferOptionID,
            AttributeName = model.AttributeName,
            IsActivated = model.IsActivated,
            OptionName = model.OptionName
        };
    }

    /// <summary>
    /// Select is lazy, so each enumeration of the result builds new IO models from the source
    /// sequence as it is at that moment.
    /// </summary>
    public static IEnumerable<CloudTransferOptionIOModel>
        ToADW_CloudTransferOptionIOModel(this IEnumerable<ADW_CloudTransferOption> model)
    {
        return model.Select(x => x.ToADW_CloudTransferOptionIOModel());
    }
    /// <summary>
    /// Produces CloudTransferOptionIOModel instances typed as their base class, since the IO model
    /// derives from CloudTransferOptionModel.
    /// </summary>
    public static IEnumerable<CloudTransferOptionModel>
        ToADW_CloudTransferOptionModel(this IEnumerable<ADW_CloudTransferOption> model)
    {
        return model.Select(x => x.ToADW_CloudTransferOptionIOModel());
    }

    #endregion

    #region generic

    /// <summary>
    /// Returns the same list instance so calls can be chained. For value types the null check
    /// always passes.
    /// </summary>
    public static List<T> AddWhenNotNull<T>(this List<T> list, T newObject)
    {
        if (newObject != null)
            list.Add(newObject);
        return list;
    }

    #endregion
}
