/// <summary>
/// 設定檔
/// </summary>
public struct rASetting
{
    //低於10語系，獲得分數跟天梯積分的語系
    public enum eLanguage
    {
        /// <summary>
        /// Values count up from TW = 1, so DEFAULT is 5.
        /// </summary>
        TW = 1,
        CN,
        EN,
        JP,
        DEFAULT,
    }

    /// <summary>
    /// DEFAULT : 預設值
    /// DOWNLOADAPK : Download 下載 APK 檔(mobile)
    /// SOUND : 是否開啟音效
    /// GM : 是否開發工具(GM)
    /// SWITCH : 是否開啟switch 設定在這裡做
    /// DIRECTOR : 是否要直入
    /// GETITDOWNLOAD : getit平台是否要下載檔案
    /// GETITDIRECTOR : getit 手機直入
    /// GETITPHONEHORIZONTAL : getit 手機橫向
    /// </summary>
    public enum eKind
    {
        DEFAULT = 0,
        /// <summary>
        /// The kinds after it count up by one, so SOUND is 68491 and GETITPHONEHORIZONTAL is 68497.
        /// </summary>
        DOWNLOADAPK = 68490,
        SOUND,
        GM,
        SWITCH,
        DIRECTOR,
        GETITDOWNLOAD,
        GETITDIRECTOR,
        GETITPHONEHORIZONTAL,
    }

    public ushort ID;
    public ushort Kind;
    public ushort Data;
    public string Version;
    public string ServerSite;

    public rASetting(bool bInit)
    {
        ID = 0;
        Kind = 0;
        Data = 0;
        Version = null;
        ServerSite = null;
    }
}

public class Data_ASetting : TLoader<rASetting>
{
    #region ●初始相關
    public Data_ASetting() { }
    #endregion
}
