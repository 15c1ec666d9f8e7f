/// <summary>
/// The three symbols shown on one Flower reel row, left to right.
/// </summary>
public struct rFlowerBarPic
{
    public eFlowerPic Pic1;
    public eFlowerPic Pic2;
    public eFlowerPic Pic3;
}
