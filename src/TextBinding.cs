/*
 * Stores a text string, a text-changed handler and a target element, each read and replaced
 * through its own getter and setter with no checks.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

public sealed class TextBinding {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string text;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private TextChangedEventHandler changedHandler;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private UIElement target;

    public string GetText() { return text; }
    public void SetText(string value) { text = value; }
    public TextChangedEventHandler GetChangedHandler() { return changedHandler; }
    /// <summary>
    /// Only stores the handler; nothing here attaches it to the target or to any event.
    /// </summary>
    public void SetChangedHandler(TextChangedEventHandler value) { changedHandler = value; }
    public UIElement GetTarget() { return target; }
    public void SetTarget(UIElement value) { target = value; }
}
