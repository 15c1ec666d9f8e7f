/// <summary>
/// Defines the sports team record and its loader, which adds nothing to TLoader. The nested
/// eTeamKind enum runs 0 to 6, with MLB set apart at 10.
/// </summary>
public class rSportGameTeam
{
    //球隊類別
    public enum eTeamKind : byte
    {
        NONE = 0,
        MLBNAME,		    // MLB-名稱賠率
        MLBLOC,		        // MLB-地區賠率
        BSBL,                   // 職棒
        SBL,                    // 中職
        JBBL,                   // 日職
        KBO,                    // 韓國
        MLB = 10		    // MLB-大聯盟
    }

    public ushort ID;
    public byte Kind;
    public byte Number;
    public string LongName;
    public string ShortName;

    public rSportGameTeam() { }
}

public class Data_SportGameTeam : TLoader<rSportGameTeam>
{
    #region ●初始相關
    public Data_SportGameTeam() { }
    #endregion
}
