/// <summary>
/// Indexes of OSanGoSlot.PlayAnimations that end a bonus: 4 leaves Bonus2, 6 leaves Bonus3.
/// </summary>
public enum eAni_Status : byte
{
    IDLE = 4,
    CHOICE = 6,
}
