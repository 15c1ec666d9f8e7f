/// <summary>
/// Three eSkySonPic values, one for each position Pic1 to Pic3.
/// </summary>
public struct rSkySonBarPic
{
    public eSkySonPic Pic1;
    public eSkySonPic Pic2;
    public eSkySonPic Pic3;
}
