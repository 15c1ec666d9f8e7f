/// <summary>
/// Records a saved table: main game kind, a RegID byte, the table ID, and the last save time as a
/// double.
/// </summary>
public struct rSaveTable
{
    public byte SaveTableGameKind;                                 /// <summary>主遊戲種類</summary>
    public byte SaveTableRegID;
    public ushort SaveTableID;                                     /// <summary>目前遊戲</summary>
    public double SaveTime;                                        /// <summary>最後存桌時間</summary>
}
