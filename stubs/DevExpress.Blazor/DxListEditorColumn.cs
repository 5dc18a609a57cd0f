// Stands in for the commercial DevExpress Blazor library: a column of a list editor's drop-down; it adds itself to the list its editor cascades.
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor;

public class DxListEditorColumn : ComponentBase, IDisposable
{
    [CascadingParameter] public List<DxListEditorColumn> Owner { get; set; }
    [Parameter] public string FieldName { get; set; }
    [Parameter] public string Caption { get; set; }

    protected override void OnInitialized() => Owner?.Add(this);
    public void Dispose() => Owner?.Remove(this);
}
