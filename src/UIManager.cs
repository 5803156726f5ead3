using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stack of open windows, top last. Canvases destroyed with their scene drop out on every
/// call, so they never stay on top.
/// </summary>
public static class UIManager
{
    static readonly List<Canvas> windows = new List<Canvas>();

    public static void SetToFront(Canvas canvas)
    {
        if (canvas == null)
            return;
        windows.Remove(canvas);
        windows.Add(canvas);
        windows.RemoveAll(c => c == null);
        canvas.enabled = true;
        for (int i = 0; i < windows.Count; i++)
            windows[i].sortingOrder = i + 1;
    }

    public static bool isTopWindow(Canvas canvas)
    {
        windows.RemoveAll(c => c == null);
        return canvas != null && windows.Count > 0 && windows[windows.Count - 1] == canvas;
    }

    public static void Remove(Canvas canvas)
    {
        windows.Remove(canvas);
    }
}
