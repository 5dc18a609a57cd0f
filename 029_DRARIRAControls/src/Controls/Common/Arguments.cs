using DevExpress.Blazor;

namespace DRARIRA.Controls.Controls.Common;

/// <summary>Shows or hides the layout's loading panel.</summary>
public class DRARIRALoadingPanelArguments
{
    public bool Visible { get; set; }
    /// <summary>Null: the default loading text.</summary>
    public string Caption { get; set; }
}

/// <summary>A toast: the saved or deleted notice, or a text of its own.</summary>
public class DRARIRAToastNotificationArguments
{
    public bool ShowSavedDataSuccess { get; set; }
    public bool ShowDeletedDataSuccess { get; set; }
    public string Title { get; set; }
    public string Text { get; set; }
    public ToastRenderStyle RenderStyle { get; set; } = ToastRenderStyle.Success;
}
