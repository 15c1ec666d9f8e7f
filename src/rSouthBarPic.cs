/// <summary>
/// Three eSouthPic values, one for each position Pic1 to Pic3.
/// </summary>
public struct rSouthBarPic
{
    public eSouthPic Pic1;
    public eSouthPic Pic2;
    public eSouthPic Pic3;
}
