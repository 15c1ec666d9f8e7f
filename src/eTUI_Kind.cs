/// <summary>
/// How a slot game is left (the SlotClearing box's kind, OBaseSlot): 1 a general leave, with no
/// kept seat to show.
/// </summary>
public enum eTUI_Kind
{
    GeneralGame = 1,
}
