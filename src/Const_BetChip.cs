/*
 * Supplies the chip amounts offered at each table game. SetBoardGameChip trims the six table-game
 * amounts to a table's minimum and maximum. GetChipList then hands back that trimmed list, the
 * full list or a three-chip list, depending on the game kind and, for two kinds, whether the
 * player's VIP level is 0. Any other kind gets null.
 */
using UnityEngine;

// 下注籌碼共用部分
public class Const_BetChip : MonoBehaviour
{
    // 共用的籌碼金額設定(透過物件或是Global屬性設定)
    public static int[] Common_ChipKind = new int[7] { 0, 100, 500, 1000, 5000, 10000, 50000 };
    private static int[] TableGame_ChipKind = new int[] { 100, 500, 1000, 5000, 10000, 50000 };       // 牌桌遊戲

    // 如果配合BoardGame來設定最大值(非表格遊戲使用)
    private static int[] TableGame_ChipKindFix = new int[6];       // 牌桌遊戲
    
    //PC的籌碼金額設定(透過物件或是Global屬性設定)
    private static int[] TableGame_ChipKindForTestPlayer = new int[] { 100, 500, 1000 };


    // 比大小和	下注籌碼修正值
    // 設定下注籌碼值 
    // vMin : 籌碼最小值
    // vMax : 籌碼最大值
    public static void SetBoardGameChip(int vMin, int vMax)
    {
        for (int i = 0; i < TableGame_ChipKind.Length; i++)
        {
            TableGame_ChipKindFix[i] = TableGame_ChipKind[i];
        }

        // Both trimming loops rely on the amounts rising from left to right. With vMin 1000 and
        // vMax 10000, {100,500,1000,5000,10000,50000} becomes {0,0,1000,5000,10000,0}. Until the
        // first call, every slot is 0.
        for (int i = 0; i < TableGame_ChipKindFix.Length; i++)
        {
            if (TableGame_ChipKindFix[i] >= vMin)
                break;
            TableGame_ChipKindFix[i] = 0;
        }

        for (int i = TableGame_ChipKindFix.Length - 1; i >= 0; i--)
        {
            if (TableGame_ChipKindFix[i] <= vMax)
                break;
            TableGame_ChipKindFix[i] = 0;
        }
    }

    public static int[] GetChipList(int vGameKind)
    {
        switch (vGameKind)
        {
            case (int)eGameKind.BoardGame_DS: // 比大小
            case (int)eGameKind.BoardGame_BJ: // 21
            case (int)eGameKind.BoardGame_FG: // 比倍
            case (int)eGameKind.BoardGame_CF:
            case (int)eGameKind.BoardGame_DT: // 龍錧
                // Returns the shared static array itself, so a caller writing into it changes the
                // list for every later caller.
                return TableGame_ChipKindFix;
            case (int)eGameKind.BoardGame_SH: // 德州
            case (int)eGameKind.BoardGame_BC: //  百家樂

                if (GameInfo.RoleMgr.VIPLevel == 0)
                {
                    return TableGame_ChipKindForTestPlayer;
                }
                return TableGame_ChipKind;

            default:
                return null;
        }
    }
}
