/*
 * Holds the mahjong table's UI references and small data records. Most classes only size their
 * arrays in the constructor, often from Const_Mahjong limits, and the UI elements in those arrays
 * stay null until assigned. Their Reset and Set methods therefore work only once the referenced
 * elements are filled. The card structs pair an array of sprites with a byte array of the same
 * length. rUI_MahjongData copies a table's setup values into arrays of its own.
 */
using UnityEngine;

/// <summary>
/// 關於變數常數的類別
/// </summary>
public class rMahjongTableMark
{
    public UISprite EastMark;
    public UISprite Mark;
    public UISprite MarkCount;

    public rMahjongTableMark()
    { }

    /// <summary>
    /// Builds the sprite name from the count, so 3 gives "DiceMark3", and then shows the sprite.
    /// MarkCount must already be assigned.
    /// </summary>
    public void ChangeMarkCount( int vCount )
    {
        MarkCount.spriteName = "DiceMark" + vCount.ToString();
        MarkCount.enabled = true;
    }

    /// <summary>
    /// Only hides the three sprites; MarkCount keeps its last sprite name until ChangeMarkCount
    /// sets a new one.
    /// </summary>
    public void ResetItem()
    {
        EastMark.enabled = false;
        Mark.enabled = false;
        MarkCount.enabled = false;
    }
}

/// <summary>
/// 關於麻將遮罩計數器的類別
/// </summary>
public class rMahjongMaskDebugData
{
    /// <summary>
    /// 遮罩
    /// </summary>
    public bool[] HaveMask;
    /// <summary>
    /// 是否有計數
    /// </summary>
    public bool[] HaveCal;

 
    /// <summary>
    /// 初始化
    /// </summary>
    public rMahjongMaskDebugData()
    {
        // Both arrays hold one flag per Const_Mahjong.MaxCard slot. Reset clears the same slots,
        // so the object can be reused without new arrays.
        HaveMask = new bool[Const_Mahjong.MaxCard];
        HaveCal = new bool[Const_Mahjong.MaxCard];

        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {         
            HaveMask[i] = false;
            HaveCal[i] = false;
        }
    }


    /// <summary>
    /// reset資料
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < Const_Mahjong.MaxCard; i++)
        {
            HaveMask[i] = false;
            HaveCal[i] = false;
        }
    }
}

/// <summary>
/// 關於麻將音效的類別
/// </summary>
public class rMahjongAudioData
{
    /// <summary>
    /// 出牌時的音效
    /// </summary>
    public TAudio[] Aud_Card;

    /// <summary>
    /// 行為的音效
    /// </summary>
    public TAudio[] Aud_Action;

    /// <summary>
    /// 初始化
    /// </summary>
    public rMahjongAudioData()
    {
        // Only the array lengths are set; every TAudio entry stays null until assigned.
        Aud_Card = new TAudio[34];
        Aud_Action = new TAudio[6];      
    }
}

/// <summary>
/// 關於麻將小結算子業面的類別
/// </summary>
public class rMahjongSmallSub
{
    /// <summary>玩家名子標籤</summary>
    public UILabel[] WinName;
    /// <summary>玩家贏的數量</summary>
    public UILabel[] WinCount;

    /// <summary>得分的數字0</summary>
    public UISprite Score0;
    /// <summary>得分的數字1</summary>
    public UISprite Score1;

    /// <summary>查看詳細訊息的按鈕</summary>
    public GameObject Button_Look;

    /// <summary>部分結算畫面</summary>
    public GameObject Panel_SubTableWindow;
    /// <summary>部分結算畫面</summary>
    public GameObject Panel_SubTable;

    /// <summary>被贏方的子項目</summary>
    public GameObject[] WinItem;

    /// <summary>記分板的捲軸</summary>
    public UIScrollView ScrollView;

    /// <summary>
    /// 初始化
    /// </summary>
    public rMahjongSmallSub()
    {
        // The three arrays share the length Const_Mahjong.SubItemCount, which Reset relies on when
        // it walks them with one index.
        WinName = new UILabel[Const_Mahjong.SubItemCount];
        WinCount = new UILabel[Const_Mahjong.SubItemCount];
        WinItem = new GameObject[Const_Mahjong.SubItemCount];
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Reset()
    {
        // Touches every slot, so each WinItem, WinCount and WinName entry must be assigned or this
        // throws. Score0, Score1, the panels and the scroll view are left as they are.
        for (int a = 0; a < Const_Mahjong.SubItemCount; a++)
        {
            WinItem[a].SetActive(false);
            WinCount[a].text = string.Empty;
            WinName[a].text = string.Empty;
        }
    }

}

/// <summary>
/// 關於麻將總結算子業面的類別
/// </summary>
public class rMahjongTotalSub
{
    /// <summary>子畫面</summary>
    public GameObject Panel_Sub;

    /// <summary>玩家遊戲名稱</summary>
    public UILabel[] Name;
    /// <summary>玩家身上總金額</summary>
    public UILabel[] Money;

    /// <summary>玩家結算金額</summary>
    public UILabel[] SubMoney;

    /// <summary>顯示離開方式的標籤</summary>
    public UILabel[] ExitStage;

    /// <summary>贏的圖示</summary>
    public GameObject[] Win;
    /// <summary>輸的圖示</summary>
    public GameObject[] Lose;

    /// <summary>顯示輸贏顏色</summary>
    public UISprite[] WinLoseColor;

    /// <summary>玩家頭像</summary>
    public OUISymbol[] Icon;


    /// <summary>
    /// 初始化
    /// </summary>
    public rMahjongTotalSub()
    {
        // Arrays are sized for four seats, and Panel_Sub starts null. Reset therefore throws until
        // Panel_Sub and every Name, Money, SubMoney and ExitStage entry are assigned.
        Panel_Sub = null;

        Name = new UILabel[4];
        Money = new UILabel[4];
        SubMoney = new UILabel[4];

        Win = new GameObject[4];
        Lose = new GameObject[4];

        WinLoseColor = new UISprite[4];

        Icon = new OUISymbol[4];
        
        ExitStage = new UILabel[4];
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Reset()
    {
        // Clears only the text labels and hides the sub panel. Win, Lose, WinLoseColor and Icon
        // keep their state; the win and lose icons are set per seat by SetWin, SetLose and SetTie.
        for (int a = 0; a < 4; a++)
        {
            Name[a].text = string.Empty;
            Money[a].text = string.Empty;
            SubMoney[a].text = string.Empty;
            ExitStage[a].text = string.Empty;
        }
        Panel_Sub.SetActive(false);
    }

    /// <summary>
    /// Shows the win icon and hides the lose icon for one seat. A missing icon is skipped, but
    /// vIndex must be 0 to 3 or the array access throws.
    /// </summary>
    public void SetWin(int vIndex)
    {
        if (Win[vIndex] != null)
        {
            Win[vIndex].SetActive(true);
        }

        if (Lose[vIndex] != null)
        {
            Lose[vIndex].SetActive(false);
        }
    }

    public void SetLose(int vIndex)
    {
        if (Win[vIndex] != null)
        {
            Win[vIndex].SetActive(false);
        }

        if (Lose[vIndex] != null)
        {
            Lose[vIndex].SetActive(true);
        }
    }

    /// <summary>
    /// Hides both icons. After any of SetWin, SetLose or SetTie, at most one of a seat's two icons
    /// is visible.
    /// </summary>
    public void SetTie(int vIndex)
    {
        if (Win[vIndex] != null)
        {
            Win[vIndex].SetActive(false);
        }

        if (Lose[vIndex] != null)
        {
            Lose[vIndex].SetActive(false);
        }
    }
}

/// <summary>
/// 關於莊家資料的類別
/// </summary>
public class rMahjongMarkData
{
    public byte WinSeat;
    public byte MarkSeat;
    public int ContinuousCount;
    public bool ChangeMark;
    public bool SetEast;

    /// <summary>
    /// Reset below sets the same values as this constructor: every number zero and both flags
    /// false.
    /// </summary>
    public rMahjongMarkData()
    {
        WinSeat = 0;
        MarkSeat = 0;
        ContinuousCount = 0;
        ChangeMark = false;
        SetEast = false;
    }

    public void Reset()
    {
        WinSeat = 0;
        MarkSeat = 0;
        ContinuousCount = 0;
        ChangeMark = false;
        SetEast = false;
    }
}


/// <summary>
/// 關於麻將的類別
/// </summary>
public struct rMahjongPair
{
    public UISprite[] PairCard;
    public byte[] PairType;
    public eMahjongPairKind PairKind;

    /// <summary>
    /// The byte argument is ignored. new rMahjongPair() with no argument uses the struct's implicit
    /// default instead and leaves PairCard and PairType null. Pass any value to get the two
    /// four-slot arrays with PairKind set to None.
    /// </summary>
    public rMahjongPair(byte vPairType = 0)
    {
        PairCard = new UISprite[4];
        PairType = new byte[4];
        PairKind = eMahjongPairKind.None;
    }
}

/// <summary>
/// 關於麻將的類別
/// </summary>
public struct rMahjongFaceIcon
{
    public GameObject[] FaceIcon;
    public int UseIndex;
    
    public bool IsPlay;
    public float Timer;

    /// <summary>
    /// UseIndex starts at -1, outside any array slot. Timer starts at Const_Mahjong.FaceTime with
    /// IsPlay false.
    /// </summary>
    public rMahjongFaceIcon( int vCount )
    {
        FaceIcon = new GameObject[vCount];
        IsPlay = false;
        Timer = Const_Mahjong.FaceTime;
        UseIndex = -1;
    }
}

/// <summary>
/// 關於麻將組合牌的類別
/// </summary>
public class rMahjongBarSelect
{
    public GameObject[] Bar;
    public UISprite[][] BarSelect;
    public UISprite Background1;
    public UISprite Background2;

    /// <summary>
    /// Creates four rows of four sprite slots, so BarSelect[i][j] is valid for i and j in 0 to 3;
    /// the sprites themselves stay null.
    /// </summary>
    public rMahjongBarSelect()
    {
        Bar = new GameObject[4];
        BarSelect = new UISprite[4][];
        for (int i = 0; i < 4; i++)
        {
            BarSelect[i] = new UISprite[4];
        }
    }
}

/// <summary>
/// 關於麻將吃牌選擇牌的類別
/// </summary>
public class rMahjongEatSelect
{
    public GameObject[] Eat;
    public UISprite[][] EatSelect;
    public UISprite Background1;
    public UISprite Background2;

    /// <summary>
    /// Same pattern as rMahjongBarSelect, with three rows of three slots, so EatSelect[i][j] is
    /// valid for 0 to 2.
    /// </summary>
    public rMahjongEatSelect()
    {
        Eat = new GameObject[3];
        EatSelect = new UISprite[3][];
        for (int i = 0; i < 3; i++)
        {
            EatSelect[i] = new UISprite[3];
        }
    }
}


/// <summary>
/// 關於麻將的類別
/// </summary>
public struct rMahjongHandCard
{
    public UISprite[] HandCard;
    public byte[] CardType;

    /// <summary>
    /// As with rMahjongPair, the argument is ignored, and only a call that passes one allocates the
    /// two MaxCard-length arrays.
    /// </summary>
    public rMahjongHandCard( byte vCardType = 0 )
    {
        HandCard = new UISprite[Const_Mahjong.MaxCard];
        CardType = new byte[Const_Mahjong.MaxCard];
    }
}

/// <summary>
/// 關於麻將的類別
/// </summary>
public struct rMahjongThrowCard
{
    public UISprite[] ThrowCard;
    public byte[] ThrowType;
    
    /// <summary>
    /// Only a call with an argument runs this and allocates both MaxThrowCard-length arrays; the
    /// value passed is ignored.
    /// </summary>
    public rMahjongThrowCard( byte vCardType = 0 )
    {
        ThrowCard = new UISprite[Const_Mahjong.MaxThrowCard];
        ThrowType = new byte[Const_Mahjong.MaxThrowCard];
    }
}

/// <summary>
/// 關於麻將的類別
/// </summary>
public struct rMahjongFlowerCard
{
    public UISprite[] FlowerCard;
    public byte[] FlowerType;

    /// <summary>
    /// Only a call with an argument runs this and allocates both MaxFlower-length arrays; the value
    /// passed is ignored.
    /// </summary>
    public rMahjongFlowerCard( byte vCardType = 0 )
    {
        FlowerCard = new UISprite[Const_Mahjong.MaxFlower];
        FlowerType = new byte[Const_Mahjong.MaxFlower];
    }
}




/// <summary>
///關於麻將桌子UI的初始化資料的類別
/// </summary>
public struct rUI_MahjongData
{
    public int TableID;

    public byte MinePosition;

    public byte PlayerCount;
    public byte[] PlayerPosition;
    public string[] PlayerName;
    public int[] PlayerID;

    public ushort MaxBetCoin;
    public ushort MinBetCoin;

    public string GameTypeName;

    public byte GameType;

    /// <summary>
    /// Each array is new and sized from the matching argument, so later changes to the caller's
    /// arrays do not reach this struct. A null array argument throws when its Length is read.
    /// </summary>
    public rUI_MahjongData(int vTableID, byte vMinePosition, byte vPlayerCount, byte[] vPlayerPosition, string[] vPlayerName, ushort vMaxBetCoin, ushort vMinBetCoin, string vGameTypeName, int[] vPlayerID, byte vGameType)
    {
        TableID = vTableID;

        MinePosition = vMinePosition;

        PlayerCount = vPlayerCount;
        PlayerPosition = new byte[vPlayerPosition.Length];
        PlayerName = new string[vPlayerName.Length];
        PlayerID = new int[vPlayerID.Length];
        
        MaxBetCoin = vMaxBetCoin;
        MinBetCoin = vMinBetCoin;

        GameTypeName = vGameTypeName;

        GameType = vGameType;

        // Copies only PlayerCount entries. With PlayerCount 2 and arrays of length 4, slots 2 and
        // 3 stay 0 or null. A PlayerCount larger than any argument's length throws
        // IndexOutOfRangeException.
        for (int i = 0; i < PlayerCount; i++)
        {
            PlayerPosition[i] = vPlayerPosition[i];
            PlayerName[i] = vPlayerName[i];
            PlayerID[i] = vPlayerID[i];
        }
    }
}
