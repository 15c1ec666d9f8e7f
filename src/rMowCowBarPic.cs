/// <summary>
/// The three symbols shown on one MowCow reel row, left to right.
/// </summary>
public struct rMowCowBarPic
{
    public eMowCowPic Pic1;
    public eMowCowPic Pic2;
    public eMowCowPic Pic3;
}
