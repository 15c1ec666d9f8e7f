/// <summary>
/// One row of the achievement table: where it sits (MainKind, SubKind, Effort_Sequence 1 to 10), its bit in
/// the player's effort marks, its condition and its three prizes.
/// </summary>
public struct rAchievementData_Load
{
    public ushort ID;
    public byte MainKind;
    public ushort SubKind;
    public byte Effort_Sequence;
    public ushort Effort_Mark;
    public byte Effort_Kind;
    public string NAME;
    public string Method;
    public byte ShowMSG;
    public ushort ConditionKind;
    public ushort ConditionValue;
    public ushort ItemID1;
    public ushort ItemNum1;
    public ushort ItemID2;
    public ushort ItemNum2;
    public ushort ItemID3;
    public ushort ItemNum3;
}
