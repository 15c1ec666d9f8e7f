/// <summary>A sport bet's play kind (rBetKind.PlayKind; OSportGameItemInfo names 1 and 3 讓分, 2 and 4 大小).</summary>
public enum BetPlayerKind : byte
{
    IsLet = 1,
    IsHide = 2,
    HalfLet = 3,
    HalfHide = 4
}
