/*
 * Models the switches that control which cloud attributes are transferred and checked during
 * loading. Each option is identified by its OptionName. CloudTransferOptionUpdateModel keeps its
 * options in one list, and each named property looks up its entry there by name. When an entry is
 * missing, the model fills it from CloudTransferOptionDefaults and adds it to the list. As a
 * result, reading a property can grow Items, and assigning a property overwrites the stored
 * entry's fields instead of replacing the object.
 */
#region

using System;
using System.Collections.Generic;
#endregion

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Loader;

/// <summary>
/// Adds no members. It gives the IO layer its own type with the same shape as the base model.
/// </summary>
public class CloudTransferOptionIOModel : CloudTransferOptionModel
{ }

public class CloudTransferOptionModel
{
    public long ADW_CloudTransferOptionID { get; set; }
    public string OptionName { get; set; }
    public string AttributeName { get; set; }
    public bool IsActivated { get; set; }
}

internal static class CloudTransferOptionDefaults
{
    /// <summary>
    /// Built once in the static constructor and shared by every caller of this class.
    /// </summary>
    private static List<CloudTransferOptionModel> lst;
    static CloudTransferOptionDefaults()
    {
        lst = new List<CloudTransferOptionModel>();
        // Only these two options have a default attribute. Any other name falls back to a blank
        // model in GetOption.
        lst.Add(new() { OptionName = "TransferLocation", AttributeName = "companyName" });
        lst.Add(new() { OptionName = "TransferCostCenter", AttributeName = "employeeOrgData.costCenter" });
    }
    /// <summary>
    /// Returns the shared list itself, not a copy, so changes a caller makes show up in every later
    /// default lookup.
    /// </summary>
    public static List<CloudTransferOptionModel> Options()
    {
        return lst;
    }

    /// <summary>
    /// Returns a copy so callers can change it without affecting the defaults. Example:
    /// "TransferRoom" has no default, so it yields OptionName "TransferRoom", ID 0, AttributeName
    /// null and IsActivated false.
    /// </summary>
    public static CloudTransferOptionModel GetOption(string name)
    {
        var o = lst.Find(x => x.OptionName == name)?.Copy();
        if (o == null)
        {
            o = new CloudTransferOptionModel { OptionName = name };
        }

        return o;
    }

    internal static CloudTransferOptionModel Copy(this CloudTransferOptionModel value)
    {
        return new CloudTransferOptionModel
        {
            OptionName = value.OptionName,
            ADW_CloudTransferOptionID = value.ADW_CloudTransferOptionID,
            AttributeName = value.AttributeName,
            IsActivated = value.IsActivated,
        };
    }
}

public class CloudTransferOptionUpdateModel
{
    public string UserId { get; set; }

    /// <summary>
    /// Clears and refills the existing list instead of assigning a new one, so the readonly field
    /// keeps the same instance.
    /// </summary>
    internal void SetItems(List<CloudTransferOptionModel> optionList)
    {
        _items.Clear();
        _items.AddRange(optionList);
    }

    /// <summary>
    /// Reading this property adds a default entry to Items if none exists yet. The other option
    /// properties work the same way.
    /// </summary>
    public CloudTransferOptionModel TransferLocation
    {
        get { return GetOption("TransferLocation"); }
        set
        {
            SetOption("TransferLocation", value);
        }
    }
    public CloudTransferOptionModel TransferRoom
    {
        get { return GetOption("TransferRoom"); }
        set
        {
            SetOption("TransferRoom", value);
        }
    }
    public CloudTransferOptionModel TransferDepartment
    {
        get { return GetOption("TransferDepartment"); }
        set
        {
            SetOption("TransferDepartment", value);
        }
    }
    public CloudTransferOptionModel TransferCostCenter
    {
        get { return GetOption("TransferCostCenter"); }
        set
        {
            SetOption("TransferCostCenter", value);
        }
    }
    public CloudTransferOptionModel AccountingArea
    {
        get { return GetOption("AccountingArea"); }
        set
        {
            SetOption("AccountingArea", value);
        }
    }
    public CloudTransferOptionModel CheckForEmail
    {
        get { return GetOption("CheckForEmail"); }
        set
        {
            SetOption("CheckForEmail", value);
        }
    }
    public CloudTransferOptionModel CheckForFullName
    {
        get { return GetOption("CheckForFullName"); }
        set
        {
            SetOption("CheckForFullName", value);
        }
    }
    public CloudTransferOptionModel CheckForUserName
    {
        get { return GetOption("CheckForUserName"); }
        set
        {
            SetOption("CheckForUserName", value);
        }
    }
    public CloudTransferOptionModel UserSameRoom
    {
        get { return GetOption("UserSameRoom"); }
        set
        {
            SetOption("UserSameRoom", value);
        }
    }
    public CloudTransferOptionModel UserSameLocation
    {
        get { return GetOption("UserSameLocation"); }
        set
        {
            SetOption("UserSameLocation", value);
        }
    }

    /// <summary>
    /// The init accessor lets an object initializer replace the backing list. After that, SetItems
    /// and the property getters work on the list that was supplied.
    /// </summary>
    public List<CloudTransferOptionModel> Items
    {
        get
        {
            return _items;
        }
        init
        {
            _items = value;
        }
    }

    readonly List<CloudTransferOptionModel> _items = new();

    /// <summary>
    /// Finds the first entry with a matching name. If there is none, it adds a copy of the default,
    /// so later reads return that same object.
    /// </summary>
    private CloudTransferOptionModel GetOption(string name)
    {
        var o = _items.Find(x => x.OptionName == name);
        if (o == null)
        {
            o = CloudTransferOptionDefaults.GetOption(name);
            _items.Add(o);
        }

        return o;
    }

    /// <summary>
    /// Copies the ID, attribute name and activation flag onto the stored entry. OptionName stays
    /// unchanged because it is the lookup key.
    /// </summary>
    private void SetOption(string name, CloudTransferOptionModel value)
    {
        if (value == null) throw new ArgumentNullException(nameof(value));
        var o = GetOption(name);
        if (o == null)
        {
            _items.Add(value.Copy());
            return;
        }

        o.ADW_CloudTransferOptionID = value.ADW_CloudTransferOptionID;
        o.AttributeName = value.AttributeName;
        o.IsActivated = value.IsActivated;
    }
}
