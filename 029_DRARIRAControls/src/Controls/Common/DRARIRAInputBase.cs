using Microsoft.AspNetCore.Components;

namespace DRARIRA.Controls.Controls.Common;

/// <summary>What the input controls share: id, read-only and enabled state, CSS class and the other HTML attributes.</summary>
public abstract class DRARIRAInputBase : ComponentBase
{
    [Parameter] public string Id { get; set; }
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public string CssClass { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> AdditionalAttributes { get; set; }

    /// <summary>
    /// The other attributes that an HTML element can take: texts, numbers and "on…" handlers. The others (e.g. the
    /// field expressions that callers pass along with a binding) are not for the element.
    /// </summary>
    protected IEnumerable<KeyValuePair<string, object>> HtmlAttributes =>
        AdditionalAttributes?.Where(a => !a.Key.EndsWith("Expression", StringComparison.Ordinal)
            && (a.Key.StartsWith("on", StringComparison.Ordinal) || a.Value is string or bool or int or long or double or decimal))
        ?? [];

    /// <summary>Sets the field and tells the binding, if the value changed.</summary>
    protected static async Task Change<T>(T value, Func<T> get, Action<T> set, EventCallback<T> changed)
    {
        if (EqualityComparer<T>.Default.Equals(get(), value))
            return;
        set(value);
        await changed.InvokeAsync(value);
    }
}
