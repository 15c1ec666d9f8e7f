/*
 * Describes one ranking reward item: whether it can be selected, its name and description, an
 * activity number and a count, all filled in by the constructor.
 */
using UnityEngine;

// 排行榜道具用參數
// 疊用
public struct rRankItem
{
    public bool IsSelect;           // 是否可點擊選取
    public string Name;             // ItemName 只能控制 8 個字
    public string Info;             //道具描述
    public ushort AcivityNum;       // 活動編號
    public ushort RankNum;          // 道具數量

    public rRankItem(bool vIsSelect, string vName, string vInfo, ushort vAcivityNum, ushort vRankNum)
    {
        IsSelect = vIsSelect;
        Name = vName;
        Info = vInfo;
        AcivityNum = vAcivityNum;
        RankNum = vRankNum;
    }
}
