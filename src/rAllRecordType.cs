/// <summary>
/// Another player's record as the player-info screen shows it; a MastNickName starting with a null char
/// means the player has no master.
/// </summary>
public class rAllRecordType
{
    public int PlayerID;
    public WideChar16 NickName;
    public WideChar16 MastNickName;
    public int Lv;
    public long GMoney;
    public long Week_MaxGmoney;
    public long Week_GmoneyIncome;
    public uint OnLineTime;
}
