using System.Collections.Generic;

// 玩法六：玩家具有區塊①現金，此現金額度會依區塊②寶石數量變化
// 資料傳輸架構  SixKind 一個byte(區塊②物品種類) + SixMoney 一個int(區塊②幸運物品觸發固定現金) 
// 只有在區塊②有寶石數量大於6時，明細表內會依寶石數量給予寶石圖示以及現金
// 資料明細  Money(區塊①玩家中獎現金，每張都可能不同) + Kind(byte,區塊②)
public class rScratchPlaySix
{
	public int Money;
    public List<byte> Kind;

    /// <summary>
    /// Kind starts empty and grows with one entry per area-two item read from the server.
    /// </summary>
    public rScratchPlaySix()
    {
        Kind = new List<byte>();
    }
}
