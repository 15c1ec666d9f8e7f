/// <summary>
/// 連續登入物品
/// </summary>
using System;

/// <summary>
/// Holds up to four item grants, each an ItemIDn paired with ItemNumn, plus ID, Kind and Index.
/// </summary>
public struct rKeepLogInItem
{
    public UInt16 ID;
    public byte Kind;
    public byte Index;
    public Int32 ItemID1;
    public Int32 ItemNum1;
    public Int32 ItemID2;
    public Int32 ItemNum2;
    public Int32 ItemID3;
    public Int32 ItemNum3;
    public Int32 ItemID4;
    public Int32 ItemNum4;

    /// <summary>
    /// Sets every field from its matching argument, so the four pairs are passed interleaved: id1,
    /// num1, id2, num2, and so on.
    /// </summary>
    public rKeepLogInItem(UInt16 vID, byte vKind, byte vIndex,
        Int32 vItemID1, Int32 vItemNum1,
        Int32 vItemID2, Int32 vItemNum2,
        Int32 vItemID3, Int32 vItemNum3,
        Int32 vItemID4, Int32 vItemNum4
    )
    {
        ID = vID;
        Kind = vKind;
        Index = vIndex;
        ItemID1 = vItemID1;
        ItemNum1 = vItemNum1;
        ItemID2 = vItemID2;
        ItemNum2 = vItemNum2;
        ItemID3 = vItemID3;
        ItemNum3 = vItemNum3;
        ItemID4 = vItemID4;
        ItemNum4 = vItemNum4;
    }

}

public class Data_KeepLogInItem : TLoader<rKeepLogInItem>
{
    #region ●初始相關
    public Data_KeepLogInItem() { }
    #endregion
}
