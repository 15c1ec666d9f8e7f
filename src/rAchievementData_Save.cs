/// <summary>
/// An achievement as TAchievementMgr files it under its main and sub kind, copied from its table row.
/// </summary>
public struct rAchievementData_Save
{
    public ushort ID;
    public ushort Effort_Mark;
    public string NAME;
    public string Method;
    public byte Effort_Kind;
    public byte ShowMSG;
    public ushort ConditionKind;
    public ushort ConditionValue;
    public rAchievement_Prize[] Prize;
}
