// Stand-in for the NGUI interface kit: its helpers (NGUIText colour codes, NGUIMath widget bounds, BetterList).
// Not NGUI itself: the members that the game calls.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    /// <summary>The colour as six hex digits, RRGGBB.</summary>
    public static string EncodeColor24(Color c)
    {
        int i = (Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f) << 16) | (Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f) << 8) | Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return i.ToString("X6");
    }

    /// <summary>The colour written as six hex digits at offset of text (opaque).</summary>
    public static Color ParseColor24(string text, int offset)
    {
        int r = Hex(text, offset), g = Hex(text, offset + 2), b = Hex(text, offset + 4);
        return new Color(r / 255f, g / 255f, b / 255f);
    }

    static int Hex(string s, int at)
    {
        int v;
        return s != null && at + 2 <= s.Length && int.TryParse(s.Substring(at, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v) ? v : 255;
    }
}

public static class NGUIMath
{
    /// <summary>The bounds of the widgets under t (t included), in t's local space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform t)
    {
        UIWidget[] widgets = t.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
        bool first = true;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in widgets)
        {
            Vector2 po = PivotOffset(w.pivot);
            float x0 = -po.x * w.width, y0 = -po.y * w.height;
            foreach (Vector3 c in new[] { new Vector3(x0, y0, 0f), new Vector3(x0 + w.width, y0 + w.height, 0f) })
            {
                Vector3 p = t.InverseTransformPoint(w.transform.TransformPoint(c));
                if (first) { b = new Bounds(p, Vector3.zero); first = false; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }

    /// <summary>Where the pivot lies in the widget: 0 left/bottom, 1 right/top.</summary>
    internal static Vector2 PivotOffset(UIWidget.Pivot pv)
    {
        int i = (int)pv;
        return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
    }
}

/// <summary>A list with a public size, as the kit's lists are.</summary>
public class BetterList<T>
{
    readonly List<T> mList = new List<T>();
    public int size { get { return mList.Count; } }
    public T this[int i] { get { return mList[i]; } set { mList[i] = value; } }
    public void Add(T item) { mList.Add(item); }
    public void RemoveAt(int index) { mList.RemoveAt(index); }
}
