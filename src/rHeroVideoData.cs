/// <summary>
/// One row of the hero machine's video table: a story's clips for each stage of a spin (the clip names, how
/// many of them, and whether the last one loops), and the rates of the videos that may follow.
/// </summary>
public struct rHeroVideoData
{
    public ushort ID;
    public byte Story;
    public byte Scene;
    public byte Prize;
    public byte IsOrigin;
    public int Rate1, Rate2, Rate3, Rate4, Rate5, Rate6, Rate7, Rate8, Rate9, Rate10, Rate11, Rate12;
    public byte Bet1Count;
    public string Bet1, Bet2, Bet3, Bet4, Bet5;
    public byte Play1;
    public byte StartupCount;
    public string Startup, Startup2, Startup3, Startup4, Startup5;
    public byte Play2;
    public byte Stop1Count;
    public string Stop1, Stop1_2, Stop1_3, Stop1_4, Stop1_5;
    public byte Play3;
    public byte Stop2Count;
    public string Stop2, Stop2_2, Stop2_3, Stop2_4, Stop2_5;
    public byte Play4;
    public byte Stop3Count;
    public string Stop3, Stop3_2, Stop3_3, Stop3_4, Stop3_5;
    public byte Play5;
}
