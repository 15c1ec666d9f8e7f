/// <summary>
/// The three symbols shown on one Joker reel row, left to right.
/// </summary>
public struct rJokerBarPic
{
    public eJokerPic Pic1;
    public eJokerPic Pic2;
    public eJokerPic Pic3;
}
