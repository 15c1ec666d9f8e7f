using UnityEngine;

/// <summary>
/// Paints on a texture (the chat's drawing board): a soft round line, and a filled zone. The
/// changes are written to the texture's pixels; the caller applies them.
/// </summary>
public static class Drawing
{
    /// <summary>Anti-aliasing setting of the strokes (kept for the board; the soft edge smooths them).</summary>
    public static Samples NumSamples = Samples.Samples4;

    /// <summary>
    /// A line from vFrom to vTo, vRadius wide, in vColor. vHardness (0 to 1) is the part of the
    /// radius painted full; beyond it the colour fades out to the edge.
    /// </summary>
    public static void PaintLine(Vector2 vFrom, Vector2 vTo, float vRadius, Color vColor, float vHardness, Texture2D vTex)
    {
        Color[] vPixels = vTex.GetPixels();
        int vW = vTex.width, vH = vTex.height;
        int vMinX = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(vFrom.x, vTo.x) - vRadius));
        int vMaxX = Mathf.Min(vW - 1, Mathf.CeilToInt(Mathf.Max(vFrom.x, vTo.x) + vRadius));
        int vMinY = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(vFrom.y, vTo.y) - vRadius));
        int vMaxY = Mathf.Min(vH - 1, Mathf.CeilToInt(Mathf.Max(vFrom.y, vTo.y) + vRadius));
        Vector2 vLine = vTo - vFrom;
        float vLen2 = vLine.x * vLine.x + vLine.y * vLine.y;
        float vHard = vRadius * Mathf.Clamp01(vHardness);

        for (int y = vMinY; y <= vMaxY; y++)
        {
            for (int x = vMinX; x <= vMaxX; x++)
            {
                Vector2 vP = new Vector2(x, y);
                float t = vLen2 > 0f ? Mathf.Clamp01(((vP.x - vFrom.x) * vLine.x + (vP.y - vFrom.y) * vLine.y) / vLen2) : 0f;
                Vector2 vNear = vFrom + vLine * t;
                float vDist = Vector2.Distance(vP, vNear);
                if (vDist > vRadius)
                    continue;

                float vAlpha = (vDist <= vHard || vRadius <= vHard) ? 1f : (vRadius - vDist) / (vRadius - vHard);
                int i = y * vW + x;
                vPixels[i] = Color.Lerp(vPixels[i], vColor, vAlpha * vColor.a);
            }
        }
        vTex.SetPixels(vPixels);
    }

    /// <summary>Fills the rectangle between the two points with vColor.</summary>
    public static void ClearZone(Vector2 vP1, Vector2 vP2, Color vColor, Texture2D vTex)
    {
        Color[] vPixels = vTex.GetPixels();
        int vW = vTex.width, vH = vTex.height;
        int vMinX = Mathf.Max(0, Mathf.RoundToInt(Mathf.Min(vP1.x, vP2.x)));
        int vMaxX = Mathf.Min(vW - 1, Mathf.RoundToInt(Mathf.Max(vP1.x, vP2.x)));
        int vMinY = Mathf.Max(0, Mathf.RoundToInt(Mathf.Min(vP1.y, vP2.y)));
        int vMaxY = Mathf.Min(vH - 1, Mathf.RoundToInt(Mathf.Max(vP1.y, vP2.y)));
        for (int y = vMinY; y <= vMaxY; y++)
            for (int x = vMinX; x <= vMaxX; x++)
                vPixels[y * vW + x] = vColor;
        vTex.SetPixels(vPixels);
    }
}
