/// <summary>
/// Adds no members or setup of its own to TBaseSlotAutoStop.
/// </summary>
public class TTreasureSlotAutoStop : TBaseSlotAutoStop
{
    public TTreasureSlotAutoStop()
    {
    }
}
