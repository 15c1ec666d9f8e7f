/// <summary>
/// Three eHeroPic values, one for each position Pic1 to Pic3.
/// </summary>
public struct rNewHeroBarPic
{
    public eHeroPic Pic1;
    public eHeroPic Pic2;
    public eHeroPic Pic3;
}
