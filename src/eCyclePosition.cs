/// <summary>
/// Indexes of an angle range in OUISanGoSlotBonus3.CyclePosition: from, to.
/// </summary>
public enum eCyclePosition
{
    X = 0,
    XX = 1,
}
