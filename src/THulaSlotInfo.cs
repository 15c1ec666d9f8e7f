/// <summary>
/// Slot state for the hula game; it adds nothing to TBaseSlotInfo.
/// </summary>
public class THulaSlotInfo : TBaseSlotInfo
{
}
