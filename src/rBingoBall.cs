/// <summary>
/// A drawn bingo ball: its place in the draw and its number.
/// </summary>
public struct rBingoBall
{
    public byte Index;
    public byte Number;
}
