/// <summary>
/// Kind of an OSanGoSlot.DoSanGoRecord entry: 4 is the lottery prize won in Bonus3.
/// </summary>
public enum eAccordding_Kind : byte
{
    FREE = 4,
}
