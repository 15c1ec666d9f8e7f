/*
 * Holds fixed layout values for a chat display: line limit, line spacing, content and collider
 * width bounds, and two symbols described by index-aligned arrays of names, positions and bundle
 * names, plus button count, scale and position.
 */
using UnityEngine;

public static class Const_Chat
{
    public const int mMaxLine = 3;
    public const float mLineOffsetY = 45f;
    public const int mMinContentWidth = 110;
    public const int mMaxContentWidth = 500;
    public const int mMaxCollierWidth = 280;

    /// <summary>
    /// SymbolName, SymbolPos and SymbolBundleName are read by the same index, so each array must
    /// keep the same length and order.
    /// </summary>
    public static string[] SymbolName = 
    {
        "Chat_Symbol", 
        "Cyclops", 
    };

    public static Vector2[] SymbolPos = 
    {
        new Vector2(-145, 365),
        new Vector2(17, 365),
    };

    public static string[] SymbolBundleName =
    {
        "Mat_Symbol00",
        "Mat_Symbol01",
    };

    public const int mButtonConut = 2;
    public const float mScaleX = 1f;
    public const float mScaleY = 1f;
    public const float mPosX = -235f;
}
