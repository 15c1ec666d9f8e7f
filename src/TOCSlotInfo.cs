/// <summary>
/// Slot info type that adds nothing to TBaseSlotInfo except a parameterless constructor.
/// </summary>
public class TOCSlotInfo : TBaseSlotInfo
{
	public TOCSlotInfo()
	{
	}


}
