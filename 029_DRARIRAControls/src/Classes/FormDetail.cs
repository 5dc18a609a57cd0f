namespace DRARIRA.Controls.Classes;

/// <summary>An edit form a grid opens: the grid stores or cancels it when its editor closes.</summary>
public interface IFormDetailBase
{
    Task<TypeOfStoreResult> Store();
    Task<TypeOfCancelResult> Cancel();
}

/// <summary>An edit form that checks the user's rights from the cascaded rights list.</summary>
public interface IFormDetail : IFormDetailBase
{
    List<int> RightsList { get; set; }
    bool Right_Readable { get; set; }
    bool Right_Editable { get; set; }
    Task CheckRights() => Task.CompletedTask;
}

/// <summary>What a detail form gets from its list: the row's keys and, for lists kept in memory, the rows.</summary>
public class FormDetailBaseData
{
    public long? PKID { get; set; }
    /// <summary>The rows of a form that edits several rows at once.</summary>
    public List<DetailPKData> PKIDDetails { get; set; }
    public long? FKID { get; set; }
    public string PKName { get; set; }
    public bool DemoMode { get; set; }
    public bool OnlyRightRead { get; set; }
    public bool IsNewForm { get; set; }
    /// <summary>False: the form only changes the rows in LstDataSource, the list stores them.</summary>
    public bool StoreDataToAPI { get; set; } = true;
    /// <summary>Names of the tabs already loaded, so that a re-render does not load them again.</summary>
    public List<string> LstNotReload { get; set; } = new();
    public object LstDataSource { get; set; }
    public object CurrentDataSourceItem { get; set; }
    public object ParentDataInfo { get; set; }
    public object DataInfo { get; set; }

    /// <summary>Adds a new row to the in-memory list, or copies it over the row being edited.</summary>
    public void AddItemToLstDataSource<T>(T item)
    {
        if (LstDataSource is not IList<T> list)
            return;
        int index = CurrentDataSourceItem is T current ? list.IndexOf(current) : -1;
        if (index >= 0)
            list[index] = item;
        else
            list.Add(item);
        CurrentDataSourceItem = item;
    }
}

/// <summary>The edit form of a grid: its component type, captions, key and delete address.</summary>
public class FormDetailSetting
{
    public Type FormDetailType { get; set; }
    public string FormDetailCaptionNew { get; set; }
    public string FormDetailCaptionEdit { get; set; }
    public string PKName { get; set; }
    public string RequestDeleteUri { get; set; }
    public string PropNameOfAbstractRight { get; set; }
    public bool ShowCommandColumn { get; set; } = true;
    /// <summary>Whether a row may be edited / deleted; null allows every row.</summary>
    public Func<object, bool> IsEditAllowed { get; set; }
    public Func<object, bool> IsDeletedAllowed { get; set; }
    /// <summary>Handed to the form as its DetailDataInfo.ParentDataInfo.</summary>
    public object ParentDataInfo { get; set; }
    /// <summary>The open form instance, while the editor is shown.</summary>
    public object FormDetail { get; set; }
}

/// <summary>One row of a form that edits several rows at once.</summary>
public class DetailPKData
{
    public long PKID { get; set; }
    public string PKName { get; set; }
    public long? TreeNodeID { get; set; }
}
