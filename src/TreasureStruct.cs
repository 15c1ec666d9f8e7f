/*
 * Holds the data shapes and lookup tables for a prize game driven by lights. rTreasureResult
 * carries one round's payout, lights and bonus flag, and TTreasureInfo owns an rTreasureInOut pool
 * record. The rTreasur* classes hold prize, symbol and light-cycle rows, and Const_Treasure holds
 * delays, limits, string ids and byte tables that map light positions to prize kinds and colors.
 */
using UnityEngine;

//*** 開心娃娃夾 遊戲結構 ***

public struct rTreasureResult    //開心娃娃結果 
{
    public int Rate; //中獎金額
    public byte Lottery;             //彩色燈號
    public byte LightPosition;       //燈號停止定點 
    public byte[] BotLightRate;      // 金幣變動指示燈
    public bool BonusLight;          //小骖跑燈號 

    /// <summary>
    /// The bool exists only to allow a struct constructor in C# before version 10, and this one
    /// allocates two BotLightRate entries. default(rTreasureResult) leaves BotLightRate null and
    /// every other field zero or false.
    /// </summary>
    public rTreasureResult(bool aBool)
    {
        Rate = 0;                       //中獎金額
        Lottery = 0;                    //彩色燈號
        LightPosition = 0;              //燈號停止定點
        BotLightRate = new byte[2];     // 金幣變動指示燈
        BonusLight = false;             //小骖跑燈號         
    }
}


public class TTreasureInfo : TBaseInfo            //開心娃娃Info資料
{
    public rTreasureInOut TreasureInOut;          //開心娃娃紅利反轉池

    public TTreasureInfo()
    {
        // Allocated in the constructor so TreasureInOut is not null on a new TTreasureInfo.
        TreasureInOut = new rTreasureInOut();
    }
}

public class rTreasureInOut                     //Treasure紅利反轉池中獎結構
{    
    public int TotalCycle;                      //水池總值
    public int Cycle;                           //水池計算值
    /// <summary>
    /// The two light cycles are ushort, 0 to 65535, while the pool values above are int.
    /// </summary>
    public ushort LightCycle1;                  //BONUS1 水池循環燈號
    public ushort LightCycle2;                  //BONUS2 水池循環燈號

    public rTreasureInOut()
    {
        TotalCycle = 0;                      
        Cycle = 0;                           
        LightCycle1 = 0;                  
        LightCycle2 = 0;                    
    }
}

public class rTreasurPrizeData                 //開心娃娃獎項結構
{
    public byte PrizeKind;			                //獎項種類
    public byte PrizeLight1;	                    //開心娃娃停止燈號 
    public byte PrizeLight2;	                    //高速骖行停止燈號

    public rTreasurPrizeData() 
    {
        PrizeKind = 0;                              //獎項種類
        PrizeLight1 = 0;                            //開心娃娃停止燈號
        PrizeLight2 = 0;                            //高速骖行停止燈號
    }
}

public class rTreasurSymBolData                //開心娃娃圖案結構
{
    public byte PrizeKind; 	                   //獎項種類
    public byte PrizeRate;			           //獎項倍率

    public rTreasurSymBolData()
    {
        PrizeKind = 0;                         //獎項種類  
        PrizeRate = 0;			               //獎項倍率
    }
}

public class rTreasureLightData                      //開心娃娃 跑動燈號查表
{
    public byte PrizeLightCycle;			      //中獎循環數       
    public byte[] PrizeKind;		              //獎項種類
    public int[] PrizeCoin;				          //返回金額    

    public rTreasureLightData()
    {
        PrizeLightCycle = 0;	
        // Both arrays are 21 long, so valid indices run from 0 to 20.
        PrizeKind = new byte[21];               
        PrizeCoin = new int[21];
    }
}

public class Const_Treasure {

    /// <summary>
    /// These delays are static but not readonly, so any code can change them at run time, and every
    /// reader then sees the new value.
    /// </summary>
    public static float DelayTime1 = 2.5f;  // 一般獎項返回
    public static float DelayTime2 = 1.0f;  //雙倍/3倍/全盤
    public static float DelayTime3 = 0.5f; // 聚集燈

    /// <summary>
    /// Declared static readonly rather than const, so they are read at run time and not copied into
    /// the code that uses them.
    /// </summary>
    static public readonly int _MAX_FLASHLIGHT = 24;    // 燈號數
    static public readonly int _MAX_BOTLIGHT = 3;      //燈號數
    static public readonly int _MAX_BETLIMITE = 100000; // 最大投注額

    public const byte _BAR_NONEPRIZE = 13; //沒獎項

    public static string[] TreasureString = new string[] 
    {  
        "60074", // BONUS 1 
        "60161", // BONUS 2
    };

    /// <summary>
    /// Has 25 entries, one more than _MAX_FLASHLIGHT, so any index from 0 to 24 is valid; the value
    /// 0 appears twice, at positions 0 and 16.
    /// </summary>
    public static readonly byte[] PrizeKindTrans =         //開心娃娃 燈號轉換
	{           
	    0,      8,       18,      1,      14,      5,       17,    6,        12,      22,  
		13,	    7,       19,       20,      10,      11, 
	    0,       23,       15,       16,      2,       4,       
        3,      9,        21
	};
	
	public static readonly byte[] PrizeBotKind =
	{
	    0,  40,    30,  20,   20,   15,  15
	};

    //再來一個跑動燈號數
    public static readonly byte[] RightOnceMore = { 2, 8, 7, 6, 9 };   
    	
    //再來一個跑動燈號數
    public static readonly byte[] LeftOnceMore = {5, 4, 3, 1,9};

    /// <summary>
    /// Has eleven entries; positions 0, 2, 5, 6 and 10 are empty, and the id at position 7 is the
    /// same one TreasureString holds first.
    /// </summary>
    public static string[]
     ErrorString = new string[]  { 
	        string.Empty,
	        "60012",  //登入錯誤
            string.Empty,
            "60072",
            "60073", //彩金未中獎不用兌換
            string.Empty,
            string.Empty,
            "60074", //BONUS1與BONUS2說明
            "60085" , //已自動幫您贈點完成
	        "60011" ,  //點數不足
	        string.Empty,
		}; 


	/// <summary>
	/// Fifteen entries whose values run from 0 to 5, all inside PrizeColor's six indices.
	/// </summary>
	public static readonly byte[] PrizeKind =        //GS指定的開心娃娃燈號
    {	
        0,  0,  1,   1,  2,  3,  4,  3,  4,  3,  2,  0,  0,  5,  5,	
    };	
	
	/// <summary>
	/// Has the same 25-entry length as PrizeKindTrans, with values from 0 to 4.
	/// </summary>
	public static readonly byte[] PrizeLightKind =      //開心娃娃燈號種類
	{
	    0,	  0,	0,	  2,	2,	3,	  3,	3,	4,	  4,	4,	3,	  3,	3,	  4,	4,    
		3,	  3,	2,	  2,	1,	1,	  1,	0,	  0
	};

    /// <summary>
    /// Unity Color channels run from 0 to 1, so 0–255 values are divided by 255. For example,
    /// 192f/255f is about 0.753 and 112f/255f about 0.439, while the red, yellow and black entries
    /// use 0 and 1 directly.
    /// </summary>
    public static readonly Color[] PrizeColor =       //開心娃娃獎項顏色     
    {
        new Color(255f/255f, 192f/255f, 0f),          //橘黃 BONUS 
        new Color(0f/255f, 112f/255f, 192f/255f),     //藍色 再來一次
        new Color(1f, 0, 0),                          //紅色 再來一次 * 2
        new Color(1f, 1f, 0),                         //黃色 再來一次 * 3   
        new Color(146f/255f, 208f/255f, 80f/255f),    //綠色 贈點全盤
        new Color(0f, 0f, 0f),                        //黑色 沒獎項
    };

    public static string[] GetTreasurePrizeName = new string[5]
    {
        string.Empty ,
        "50302" , //大贈點總量
        "50303" , //小贈點總量
        "50304"  , //大羅馬拼盤總量
        "50305"  , //小羅馬拼盤總量
    };
}
