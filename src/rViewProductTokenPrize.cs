/*
 * View record for a token prize: ID, ActNum, game kind, an Int32 source value, index, stage
 * number, and game info and name IDs.
 */
using System;

public struct rViewProductTokenPrize
{
    public ushort ID;
    public byte ActNum;
    public byte GameKind;
    public Int32 Source;    //分數/關數
    public byte Index;  /// <summary>許願池配置編號 累積數量為0</summary>
    public byte StageNum;   /// <summary>目前關卡 / 目前積分</summary>
    public ushort GameInfo;
    public ushort GameName;
}
