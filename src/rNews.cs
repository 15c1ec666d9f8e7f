/// <summary>
/// Ad entry naming its two files, a button kind, and start and end times as doubles.
/// </summary>
public struct rNews
{
    public string MatName;      /// <summary>廣告素材檔名</summary>
    public string PicName;      /// <summary>廣告圖克檔名</summary>
    public ushort ButtonKind;
    public double StartTime;
    public double EndTime;          /// <summary>結束時間</summary>
}
