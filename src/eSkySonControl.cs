/// <summary>
/// The machine's buttons as DoButton takes them: 0 is the start lever, 1 to 3 the reels' stop buttons.
/// </summary>
public enum eSkySonControl
{
    START = 0
}
