/// <summary>
/// The hula game's auto-stop setting, which adds a QuickStop flag.
/// </summary>
public class THulaSlotAutoStop : TBaseSlotAutoStop
{
    public bool QuickStop = false;
}
