/*
 * Describes one lucky item for display and evolution: whether it can be selected, a serial number,
 * its texts, icon and model names, the item and count needed to evolve, and its current and top
 * level. All of these are set at once through the constructor.
 */
using UnityEngine;

public struct rLuckyItem
{
    public bool IsSelect;           // 是否可點擊選取
    public int Num;                 // 編號流水號
    public string Name;             // ItemName 只能控制 8 個字
    /// <summary>
    /// The 8-character limit is not applied here; the constructor stores Name as given.
    /// </summary>
    public string Text;             // 道具訊息
    public string IconName;         // 抓圖片的路徑
    public string ModelName;        // 抓人物模型Prefeb
    public ushort EvolutionItem;    // 進化所需的道具編號
    public ushort EvolutionNum;     // 進化所需的次數
    public byte NowLevel;           // 目前等級    
    public byte TopLevel;           // 道具最高等級

    public rLuckyItem(bool vIsSelect, int vNum, string vName, string vText, string vIconName, string vModelName ,
                        ushort vEvolutionItem, ushort vEvolutionNum, byte vNowLevel, byte vTopLevel )
    {
        IsSelect = vIsSelect;
        Num = vNum;
        Name = vName;
        Text = vText;
        IconName = vIconName;
        ModelName = vModelName;
        EvolutionItem = vEvolutionItem;
        EvolutionNum = vEvolutionNum;
        NowLevel = vNowLevel;
        TopLevel = vTopLevel;
    }
}
