/// <summary>
/// The kinds OTSGrilsSlot.DoBet switches on: 1 one line more, 2 the most lines, 3 the bet kept
/// for auto-play, 4 cleared to zero.
/// </summary>
public enum SlotBetKind : byte
{
    Minus = 1,
    Add = 2,
    Auto = 3,
    Clear = 4,
}
