/// <summary>
/// Achievement kind of a game's item bar, following Const_Achievement's ACH_ numbers.
/// </summary>
public enum eMiniGame : byte
{
    SanGoSlot = 15,
}
