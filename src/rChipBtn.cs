/// <summary>
/// A chip button of the bet chip list: its chip value and whether it is selected.
/// </summary>
public struct rChipBtn
{
    public int ChipKind;
    public bool IsSelect;
}
