/*
 * Declares shared data records and constants for a game client. Const_Net holds protocol numbers,
 * timeouts, retry counts and connection-status codes, and rProtocol pairs a main packet number
 * with a sub packet number. The remaining types hold per-round data and bundles of UI widgets for
 * several games. Constructors and Clear methods give arrays fixed lengths and reset fields to
 * zero-like values, so an instance can be refilled and reused.
 */
using UnityEngine;
using System.Security.Cryptography;

public struct rMythRankData{
	public byte BossKind;
	public int BossHP;
	public byte[] RankList;
	public byte LastHit;
	public int[] ExtraCoin;
	public int[] TotalScore;

	/// <summary>
	/// vBool is never read; the overload exists to allocate the arrays. new rMythRankData() or
	/// default(rMythRankData) leaves RankList, ExtraCoin and TotalScore null, while this overload
	/// gives each of them six entries.
	/// </summary>
	public rMythRankData(bool vBool){
		BossKind = 0;
		BossHP = 0;
		RankList = new byte[6];
		LastHit = 0;
		ExtraCoin = new int[6];
		TotalScore = new int[6];
	}
}
	
/// <summary>
/// Holds references to UI widgets. Copying this struct copies the references, so both copies drive
/// the same widgets.
/// </summary>
public struct rMythRankObj{
	// Main
	public UISprite Background;
	public UISprite CrownPic;
	public UILabel RankNum;
	public UITexture HeadPic;
	public UISprite FramePic;
	public UILabel Name;
	public UILabel Score;
	public UILabel GetCoin;
	public UISprite LastHitPic;

	/// <summary>
	/// vBool is unused, and every field ends up null, exactly as a default instance would.
	/// </summary>
	public rMythRankObj(bool vBool){
		Background = null;
		CrownPic = null; 
		RankNum = null;  
		HeadPic = null;  
		FramePic = null; 
		Name = null;     
		Score = null;    
		GetCoin = null;  
		LastHitPic = null;
	}
}

public struct rProtocol{
	public byte MainNo;		//主封包
	public byte SubNo;		//子封包

	// Main numbers that OUIGameInfoDG sends to, by the game kind it maps to each (as OUIGameInfo.GetNetPro)
	public const byte LOBBY = 14;			// 大廳 (Const_Net.PRO_MAP)
	public const byte BJ = 18;				// game kind 10
	public const byte BA = 19;				// game kind 11
	public const byte NN = 20;				// game kind 12
	public const byte SBA = 22;				// game kind 13
	public const byte LONGHU = 25;			// game kind 14
	public const byte LONGHU4 = 27;			// game kind 117
	public const byte RED7 = 30;			// game kind 16
	public const byte LHH = 31;				// game kind 15
	public const byte SG = 33;				// game kind 17
	public const byte LGG = 34;				// game kind 18
	public const byte CL = 39;				// game kind 19
	public const byte CLASSICSLOTS = 40;	// game kind 20
	public const byte CF = 41;				// game kind 201 (Const_Net.PRO_LITTLEGAME)

	/// <summary>
	/// The byte constants below, and in-range int constants such as Const_Net.PRO_MAP (14), can be
	/// passed here without a cast because constant values that fit are implicitly converted to
	/// byte.
	/// </summary>
	public rProtocol(byte vMainNo, byte vSubNo){
		MainNo = vMainNo;
		SubNo = vSubNo;
	}
}

public static class Const_Net {
	//-- PacketListener
	public const int PRO_NONE = 0;
	public const int PRO_LOGIN = 1;
	public const int PRO_OBJECT = 2;
	public const int PRO_JP = 5;
	public const int PRO_CHAT = 6;
	public const int PRO_ROULE = 7;
	public const int PRO_USE = 8;
	public const int PRO_EXCHANGE = 10;
	public const int PRO_MAP = 14;
	public const int PRO_RALTALIO = 15;//吉寶馬
	public const int PRO_FRUIT = 16;//水果王牌
	/// <summary>
	/// The only member, EVT_GAME, takes PRO_FRUIT's value of 16, which compiles because that
	/// constant fits in a byte.
	/// </summary>
	public enum EVENT_TYPE : byte { EVT_GAME = PRO_FRUIT }
	public const int PRO_BLACKJACK = 18;//翻倍二十一點
	public const int PRO_BACCARAT = 19;//國際百家樂
	public const int PRO_SICBO = 20;//骰寶
	public const int PRO_OCEAN = 21;//大亨
	public const int PRO_NIUNIU = 22;//百人牛牛
	public const int PRO_TSGirls = 23;//台灣美少女
	public const int PRO_FLOWER = 24;//花開富貴
	public const int PRO_SCRATCH = 25;//神來刮特
	public const int PRO_TREASURE = 26;//神來一抽
	public const int PRO_MYTH = 27;//新財神爺
	public const int PRO_SANGO = 28;//珊瑚
	public const int PRO_ACT = 29;//防詐抓到錢
	public const int PRO_BINGO = 30;//賓果操盤手
	public const int PRO_REDDOG = 31;//繽紛小棧
	public const int PRO_SOUTH = 32;//兩廣轉角遇到愛
	public const int PRO_PUSHDOTS = 33;//推推推推推
	public const int PRO_MAHJONG = 34;//現金麻將
	public const int PRO_HULA = 35;//歡樂呼拉圈
	public const int PRO_SKYSONSLOT = 36;//天 生大冒險
	public const int PRO_HERO = 37;//新神來戰記
	public const int PRO_JOKER = 38;//百人搶大尾
	public const int PRO_SPORTGAME = 39;//爭霸加油搖
	public const int PRO_HORSERACE = 40;//開心賽馬
	public const int PRO_LITTLEGAME = 41;//經典小遊戲
	public const int PRO_MOWCOW = 42;			//摸彩玩偶
	public const int PRO_TRANSFER = 239;	//遊戲大廳轉遊戲用
	public const int PRO_LOGINPRIZE = 247;	//登入禮系統
	public const int PRO_SYSTEM248 = 248;
	public const int PRO_SYSTEM249 = 249;
	public const int PRO_SYSTEM250 = 250;
	public const int PRO_SYSTEM251 = 251;

	public const int PRO_SYSTEM252 = 252;
	public const int PRO_SYSTEM253 = 253;
	public const int PRO_SYSTEM254 = 254;
	public const int PRO_SYSTEM255 = 255;

	//-- 網路狀態 (TNetMgr.Status): 連線異常關閉, 等重新登入
	public static class Status {
		/// <summary>
		/// A const int initializer must be a compile-time constant implicitly convertible to int,
		/// so eNetStatus.WaitRelogin is fixed into every caller at compile time.
		/// </summary>
		public const int CONNECT_ERRORCLOSE = eNetStatus.WaitRelogin;
	}
		
	//-- Time
	public const int TIMEOUT_SECOND_LOGIN = 30;		//第一次連線端登入逾時時間
	public const int TIMEOUT_SECOND_AUTO = 5;		// 5秒, 直接重新連線的逾時時間
	public const int TIMEOUT_SECOND = 5;			//登入後連線端逾時時間
	public const int TIMEOUT_SHOWCONNECT_COUNTDOWN = 4;//after 2 sec
	public const int TIMEOUT_SHOWWAIT_COUNTDOWN = 4;//on 4 sec
	public const int TIMEOUT_SHOWWAIT_SECOND = 2;	//秒數2秒時跳回應網路logo
	
	//-- Retry 
	public const int RETRYTIMES_AUTO = 2;			//自動連線重試次數
	public const int RETRYTIMES = 4;				//登入後牽扯到封包的操作最大重試次數

	//-- NetStatus
	public const int NET_NONE = 0;
	public const int NET_NORMAL = 1;
	public const int NET_RUNLOGIN = 2;
	public const int NET_CONNECTING = 3;
	public const int NET_WAITRCV = 4;
	public const int NET_TIMEOUT = 5;
	/// <summary>
	/// Indexed by the NET_* codes above, so its order must match them: NETSTATUS[NET_WAITRCV] is
	/// "NET_WAITRCV". Any index outside 0..5 throws IndexOutOfRangeException. The field is not
	/// readonly, so its entries can be replaced at run time.
	/// </summary>
	public static string[] NETSTATUS = {
		"NET_NONE",
		"NET_NORMAL",
		"NET_RUNLOGIN",
		"NET_CONNECTING",
		"NET_WAITRCV",
		"NET_TIMEOUT"
	};
}


public struct rNewHeroStopdown{
	public int BarID;
	public eHeroPic Pic;
	public int Line;
	
	public rNewHeroStopdown(int vBarID, eHeroPic vPic, int vLine){
		BarID = vBarID;
		Pic = vPic;
		Line = vLine;
	}
}

/// <summary>
/// Because this is a struct, calling Clear on a copy, such as an element read out of a List, resets
/// only that copy.
/// </summary>
public struct rNewHeroRand{
	public eHeroPrize Prize;
	public eHeroPic Pic;
	public byte Rate;
	public byte Line;
	public int Order;

	/// <summary>
	/// Resets Prize and Pic to their NONE members rather than to the enum's zero value.
	/// </summary>
	public void Clear(){
		Prize = eHeroPrize.NONE;
		Pic = eHeroPic.NONE;
		Rate = 0;
		Line = 0;
		Order = 0;
	}
}

public struct rNewHeroPrize{
	public byte Prize;
	public byte Rate;

	public rNewHeroPrize(byte vPrize, byte vRate){
		Prize = vPrize;
		Rate = vRate;
	}
}

public struct rNewHeroAngle{
	public int ID;
	public string Mat;
	public eHeroPic Kind;
	public Vector3 Angle;

	public rNewHeroAngle(int vID, string vMat, eHeroPic vKind, Vector3 vAngle){
		ID = vID;
		Mat = vMat;
		Kind = vKind;
		Angle = vAngle;
	}
}
	
/// <summary>
/// Adds nothing to TBaseSlotAutoStop; all behaviour comes from the base class.
/// </summary>
public class TNewHeroSlotAutoStop : TBaseSlotAutoStop {
	public TNewHeroSlotAutoStop(){
	}
}

public class Const_News{
	public const int NEWS_MONTH = 1;			//月卡
	public const int NEWS_FBFANS = 2;			//FB粉絲團
	public const int NEWS_PHONE = 3;			//手機認證
	public const int NEWS_GUIDE_START = 900;	//指南-開始點
	public const int NEWS_GUIDE_LEVEL = 901;	//指南-階層點
	public const int NEWS_GUIDE_VIP = 902;		//指南-VIP
	public const int NEWS_GUIDE_TRAN = 903;		//指南-轉換
	public const int NEWS_GUIDE_MONTH = 904;	//指南-月卡
	public const int NEWS_GUIDE_MAINBTN = 905;	//指南-主頁按鈕
	public const int NEWS_SETTING_START = 950;	//設定-開始點
	/// <summary>
	/// SHOP_START shares the value 950 with NEWS_SETTING_START, so a switch cannot list both as
	/// separate cases, and a comparison cannot tell them apart.
	/// </summary>
	public const int SHOP_START = 950;			//商店-開始點
	public const int SHOP_MONTH = 951;			//商店-月卡
	public const int SHOP_VIEWPOINT = 952;		//商店
	public const int UI_ACTIVITY = 956;			//U.I活動
	public const int NEWS_CHECKVIP = 999;		//手續費
}

// 牛牛牌組資訊
public class rCardData_Niu{
	public byte[] Cards;		//卡牌數字
	public byte Point;			//目前手牌相加點數
	public byte CardType;		//牌型
	public byte CardNum;		//用來判斷實際有效的牌數
	public int BetMoney;		//押金
	public byte IsHaveDouble;	//是否有倍數
	public int WinMoney;		//得到倍數後的金額
	public int BeforeMoney;		//第一次結算金額
	public byte WinCount;
	
	/// <summary>
	/// Cards always gets five slots. CardNum starts at 5, not 0, so a fresh hand counts as five
	/// valid cards.
	/// </summary>
	public rCardData_Niu(){
		Cards = new byte[5];  //Count: 5
		
		Point = 0;
		CardType = 0;
		CardNum = 5;
		BetMoney = 0;
		IsHaveDouble = 0;
		WinMoney = 0;
		BeforeMoney = 0;
		WinCount = 0;
	}
	
	/// <summary>
	/// The loop is bound to 5 rather than Cards.Length, so it relies on Cards keeping the five-slot
	/// array from the constructor; a shorter array would throw IndexOutOfRangeException. Clear
	/// reuses the existing array and sets CardNum back to 5.
	/// </summary>
	public void Clear(){
		for(int i=0; i<5; ++i){
			Cards[i] = 0;
		}
		
		Point = 0;
		CardType = 0;
		CardNum = 5;
		BetMoney = 0;
		IsHaveDouble = 0;
		WinMoney = 0;
		BeforeMoney = 0;
		WinCount = 0;
	}
}

//Banker personal money
public class rBCData_Niu{
	/// <summary>
	/// A class with one public field and no constructor, so TotalMoney starts at 0.
	/// </summary>
	public int TotalMoney;	//開牌金額(可領取)
}
	
// 依照牌型和賭注做移動選籌碼之移動動畫
public class rCardObj_Niu{
	public UITexture[] Card_Tex;			//卡牌物見
	public GameObject Card_Type;			//牌型			
	public GameObject Card_Win;				//贏			
	public GameObject Card_Lose;			//輸
	public GameObject Card_MoveChip;		//籌碼移動動畫
	public UISprite[] Card_MoveChip_Sprite;	//籌碼移動動畫的Sprite
	public GameObject Card_DoubleChip;		//籌碼2倍賠率動畫
	public UISprite[] Card_DoubleChip_Sprite;//籌碼2倍賠率動畫的Sprite
	public UILabel Card_MoneyChange;		//顯示籌碼動畫的文字
	public GameObject Card_WinCount;		//勝利幾連莊動畫
	public UISprite Card_Kind;				//勝利幾連莊動畫的Sprite
	public GameObject Special_Flower;
	public UISprite[] Card_Point;			//卡牌點數
	public UISprite Card_Frame;				//卡牌框框
	
	/// <summary>
	/// The arrays get fixed lengths (5 card textures, 10 move-chip sprites, 10 double-chip sprites,
	/// 2 point sprites), but their elements stay null until the UI fills them.
	/// </summary>
	public rCardObj_Niu(){
		Card_Tex = new UITexture[5];
		Card_Type = null;
		Card_Win = null;
		Card_Lose = null;
		Card_MoveChip = null;
		Card_MoveChip_Sprite = new UISprite[10];
		Card_DoubleChip = null;
		Card_DoubleChip_Sprite = new UISprite[10];
		Card_MoneyChange = null;
		Card_WinCount = null;
		Card_Kind = null;
		Special_Flower = null;
		Card_Point = new UISprite[2];
		Card_Frame = null;
	}
}

//發牌大小還有花色比對用資訊
public class rNNCompareType {
	public bool bIsJQK;			//牌型內容有無花牌
	public byte mCompareKind;   //花色大小 (最大同花順0x34, K:0x33, Q:0x32 J:0x31.. A:0x04~0x01)
	public byte mComparePoint;  //點數(兩隻牌相加幾點，不包含10或是JQK 均算0點)
	public byte mMaxCard; //比數字大小，用自己的卡牌裡面哪個號碼較大
	public byte[] mGotCardInfo;//牌資訊
	public rNNCompareType(){
		bIsJQK = false;
		mCompareKind = 0;	//花色大小
		mComparePoint = 0; //兩隻牌相加幾點
		mMaxCard = 0;	//比數字大小，用自己的卡牌裡面哪個號碼較大
		mGotCardInfo = new byte[5]{0,0,0,0,0}; //牌資訊
	}
	/// <summary>
	/// Zeroes mGotCardInfo in place instead of allocating a new array, so any other holder of that
	/// array sees the zeros too.
	/// </summary>
	public void Clear(){
		bIsJQK = false;
		mCompareKind = 0;	//花色大小
		mComparePoint = 0; //兩隻牌相加幾點		
		mMaxCard = 0;	//比數字大小，用自己的卡牌裡面哪個號碼較大
		for(int i = 0; i < 5; ++i){
			mGotCardInfo[i] = 0;
		}
	}
}

public struct rOCBonus{
	public byte[] Lottery;	//中獎訊息

	/// <summary>
	/// The array length is vCnt: 0 gives an empty array, and a negative count throws
	/// OverflowException. A default rOCBonus leaves Lottery null.
	/// </summary>
	public rOCBonus(int vCnt){
		Lottery = new byte[vCnt];
	}
}

public class rOceanYube{
	public int TotalCycle;
	public int Cycle;
	/// <summary>
	/// ushort limits Bonus6Up and Bonus16Up to 0–65535, while the two cycle counters are int.
	/// </summary>
	public ushort Bonus6Up;
	public ushort Bonus16Up;
}
