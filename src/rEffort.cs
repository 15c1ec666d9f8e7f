/// <summary>
/// The player's achievement bit marks (Tools.Get_ArrayMark): reached, prize taken, and head pictures owned.
/// </summary>
public struct rEffort
{
    public byte[] EffortMarK;
    public byte[] RewardMarK;
    public byte[] HeadMark;
}
