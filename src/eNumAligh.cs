/// <summary>
/// Where an OUINum's digits line up.
/// </summary>
public enum eNumAligh
{
    Right,
    Left,
    Center
}
