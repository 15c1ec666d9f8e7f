/*
 * Holds the scratch card's fixed tables: error string numbers, the Christmas prize labels, and
 * per-kind layouts for the number cells, the scratch box and the auto-scratch path. Every kind
 * points at the same shared array, so editing an element for one kind changes it for all.
 */
using UnityEngine;

// 刮刮樂使用的參數 (卡片種類 1-15)
public static class Const_Scratch
{
    // 錯誤代碼 (Rcv_025_002 的狀態) 對應的字串編號, 3 = 已售完
    public static int[] LuckyCardError = { 0, 50862, 50863, 50864, 50865, 50866 };

    // 聖誕卡 (種類 13) 圖示 1-5 的獎金
    public static string[] ChristmasMoney = { string.Empty, "$10", "$50", "$100", "$500", "$1000" };

    // 號碼格位置: 6 x 5 格, 依卡片種類 (索引 0 不用)
    private static Vector3[] mGrid = Grid(6, 5, -250f, 120f, 100f, -60f);
    /// <summary>
    /// mGrid is declared above, so its static initializer runs first; in the reverse order these
    /// entries would be null.
    /// </summary>
    public static Vector3[][] CardObjPos =
    {
        mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid, mGrid
    };

    // 刮除範圍 (卡面 599 x 400, 像素 0,0 在 -580,-40), 依卡片種類 (索引 0 不用)
    private static Vector3[] mBoxCenter = { new Vector3(-280.5f, 160f, 0f) };
    private static Vector3[] mBoxSize = { new Vector3(599f, 400f, 0f) };
    public static Vector3[][] BoxCenter =
    {
        mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter,
        mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter, mBoxCenter
    };
    public static Vector3[][] BoxSize =
    {
        mBoxSize, mBoxSize, mBoxSize, mBoxSize, mBoxSize, mBoxSize, mBoxSize, mBoxSize,
        mBoxSize, mBoxSize, mBoxSize, mBoxSize, mBoxSize, mBoxSize, mBoxSize, mBoxSize
    };

    // 自動刮的硬幣路徑 (半徑 40, 來回掃過整張卡面), 依卡片種類 - 1
    private static Vector3[] mAutoPath =
    {
        new Vector3(-540, 0, 0), new Vector3(-20, 0, 0), new Vector3(-20, 80, 0), new Vector3(-540, 80, 0),
        new Vector3(-540, 160, 0), new Vector3(-20, 160, 0), new Vector3(-20, 240, 0), new Vector3(-540, 240, 0),
        new Vector3(-540, 320, 0), new Vector3(-20, 320, 0)
    };
    /// <summary>
    /// This table has 15 entries indexed by kind minus one, while the tables above have 16 with
    /// index 0 unused.
    /// </summary>
    public static Vector3[][] AutoPos =
    {
        mAutoPath, mAutoPath, mAutoPath, mAutoPath, mAutoPath, mAutoPath, mAutoPath, mAutoPath,
        mAutoPath, mAutoPath, mAutoPath, mAutoPath, mAutoPath, mAutoPath, mAutoPath
    };

    private static Vector3[] Grid(int vCols, int vRows, float vX, float vY, float vDX, float vDY)
    {
        Vector3[] vPos = new Vector3[vCols * vRows];
        // Cells fill row by row: with 6 columns, i = 7 is column 1, row 1, giving (-150, 60).
        for (int i = 0; i < vPos.Length; i++)
            vPos[i] = new Vector3(vX + (i % vCols) * vDX, vY + (i / vCols) * vDY, 0f);
        return vPos;
    }
}
