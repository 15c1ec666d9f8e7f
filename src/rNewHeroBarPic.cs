/// <summary>
/// The three symbols shown on one NewHeroBar reel row, left to right.
/// </summary>
public struct rNewHeroBarPic
{
    public eNewHeroPic Pic1;
    public eNewHeroPic Pic2;
    public eNewHeroPic Pic3;
}
