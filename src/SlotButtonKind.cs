/// <summary>
/// The TSGirls slot's buttons Button01..Button04 (the number each click hands on); they follow the
/// order of its button sounds BTN_Start, BTN_Stop, BTN_Single, BTN_Max.
/// </summary>
public enum SlotButtonKind : byte
{
    Start = 1,
    Stop = 2,
    Single = 3,
    MaxPress = 4,
}
