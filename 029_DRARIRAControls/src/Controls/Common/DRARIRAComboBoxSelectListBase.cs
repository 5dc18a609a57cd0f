using Microsoft.AspNetCore.Components;

namespace DRARIRA.Controls.Controls.Common;

/// <summary>A combo box that loads its items itself (LoadDataFromAPI) and may filter them (OnDoFilterLstData).</summary>
public abstract class DRARIRAComboBoxSelectListBase<TData, TValue> : DRARIRAComboBox<TData, TValue>
{
    [CascadingParameter] protected DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    /// <summary>The items as loaded.</summary>
    protected List<TData> LstDataOriginal { get; set; }
    /// <summary>The items shown.</summary>
    protected List<TData> LstDataToDisplay { get; set; }
    /// <summary>Filters LstDataOriginal into LstDataToDisplay after each load.</summary>
    protected Action OnDoFilterLstData { get; set; }

    protected override IList<TData> Items => LstDataToDisplay ?? [];

    protected override async Task OnInitializedAsync() => await LoadDataFromAPI();

    protected abstract Task LoadDataFromAPI();
}
