/// <summary>
/// Holds one rSanGoInOut alongside the TBaseInfo data, created by the constructor with its counters
/// at zero.
/// </summary>
public class TSanGoInfo : TBaseInfo
{
	public rSanGoInOut SanGoInOut;

	public TSanGoInfo()
	{
		SanGoInOut = new rSanGoInOut();
	}

}
