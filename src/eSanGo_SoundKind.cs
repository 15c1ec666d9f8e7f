/// <summary>
/// Attack sounds of OSanGoSlot.DoPlaySound: 10 the Bonus1 shot, 11 to 14 the Bonus3 attacks.
/// </summary>
public enum eSanGo_SoundKind : byte
{
    ATTACK1 = 10,
    ATTACK2,
    ATTACK3,
    ATTACK4,
    ATTACK5,
}
