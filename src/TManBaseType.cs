/*
 * Holds a player's base record as one value type: identity, money kinds, level and items, login
 * streak counters, luck values and several per-game marker arrays.
 */
using UnityEngine;

public struct TManBaseType {

	public WideChar64 Account;

	public int ManID;
	public int PlayerID;

	public WideChar16 NickName;
	public int GMoney;
	public rMoneyPonit MoneyPoint;
	public int MarketingPoint;
	public uint MallBonus;

	public uint EXP;
	public ushort LV;
	public ushort ItemNum;
	/// <summary>
	/// Item and the other array fields are null in a default struct, and no code here keeps ItemNum
	/// equal to Item's length.
	/// </summary>
	public TManItem[] Item;
	public byte VIPLevel;

	public int TransferMoney;

	public double ShowMoneyTime;

	public byte[] Slot_ObjMark;

	public double Slot_ObjTimeMode;
	public double Slot_ObjTimeExp;
	public byte KeepLogInKind;
	public byte KeepLogInCount;
	public byte KeepLogInDay;
	public double MonthTime;
	public double MonthTime_B;

	public WideChar64 FBID;
	public ushort HeadID;

	public int TempData;

	public ushort LuckHP;
	public double LuckHPTime;

	public byte[] ForeverMark;

	public ushort ExtraLuckHP;

	public double ViewProduct;

	public byte[] FirstStoredMark;

	public int TransferLimitMoney;

	public ushort StoredLevel;

	public byte[] Nangoku_ObjMark;

	public byte[] JokerSlot_ObjMark;

	public byte[] CowKing_ObjMark;

	public int[] ViewProductTokenSource;

    public rLimitedTimeItemAy[] LimitedTimeItem;
    
    public int SMoney;
}
