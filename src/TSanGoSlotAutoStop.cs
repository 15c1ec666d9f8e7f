/// <summary>
/// Auto-stop settings that add a QuickStop flag, false by default, to TBaseSlotAutoStop.
/// </summary>
public class TSanGoSlotAutoStop : TBaseSlotAutoStop
{
	public bool QuickStop = false;

	public TSanGoSlotAutoStop()
	{
	}
}
