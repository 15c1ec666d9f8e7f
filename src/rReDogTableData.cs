/// <summary>
/// Table record of an ID, a player count and a minimum money amount. Each one defaults to zero.
/// </summary>
public class rReDogTableData
{
	public byte TableID;
	public byte PlayerCount;
	public int MinMoney;

	public rReDogTableData(byte vTableID = 0,byte vPlayerCount = 0,int vMinMoney = 0)
	{
		TableID = vTableID;
		PlayerCount = vPlayerCount;
		MinMoney = vMinMoney;
	}

}
