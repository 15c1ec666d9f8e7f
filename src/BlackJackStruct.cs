/*
 * Holds two plain containers for a blackjack table view. rCardObj_BJ groups the UI widgets for two
 * hands, so slot 0 and slot 1 of each array line up with each other. rBetChipData pairs a chip
 * amount index with the name of its sprite. Neither type does more than allocate its arrays.
 */
using UnityEngine;

public class rCardObj_BJ
{
    /// <summary>
    /// 牌組貼圖 [0]莊家 [1]玩家
    /// </summary>
    public UITexture[][] Card_Tex;         

    public UILabel[] Card_Point;           //牌組拿到的所有數字
    public GameObject[] Card_Type;         //牌組絲頭的類別
    public GameObject[] Card_Win;          //贏
    public GameObject[] Card_Lose;         //輸
    public GameObject[] Card_Draw;         //和
    public UILabel[] Card_Bet_Split;

    public GameObject[] Card_MoveChip;           // 開牌後的籌碼移動
    public UISprite[][] Card_MoveChip_Sprite;    // 開牌後的籌碼移動 

    public GameObject[] Card_BustWord;           //爆牌

    public UILabel[] Card_MoneyChange;
    public GameObject[] Catd_Clap;

    public GameObject Card_WinCount;             // 連贏圖示

    public GameObject[] Card_BJEffect;           // BJ效果


    public rCardObj_BJ()
    {
        // Outer index 0 is the banker's hand and 1 the player's. The 11 and 5 texture slots match
        // the card arrays sized in rCardData's constructor, so one card index addresses both a
        // card byte and its texture.
        this.Card_Tex = new UITexture[2][]; //牌組[0.1]
        this.Card_Tex[0] = new UITexture[11];//莊家牌組的張數
        this.Card_Tex[1] = new UITexture[5]; //玩家牌組的張數

        this.Card_Point = new UILabel[2]; //兩個牌組
        this.Card_Type = new GameObject[2]; //兩個牌組
        this.Card_Win = new GameObject[2]; //兩個牌組
        this.Card_Lose = new GameObject[2]; //兩個牌組
        this.Card_Draw = new GameObject[2]; //兩個牌組
        this.Card_Bet_Split = new UILabel[2];

        this.Card_MoveChip = new GameObject[2];
        // Each hand gets ten chip sprites. Every array here is created with null elements, and the
        // constructor assigns no widgets, so the references have to be filled in before use.
        this.Card_MoveChip_Sprite = new UISprite[2][] { new UISprite[10], new UISprite[10] };

        this.Card_BustWord = new GameObject[2];

        this.Card_MoneyChange = new UILabel[2];

        this.Catd_Clap = new GameObject[2];

        this.Card_BJEffect = new GameObject[2];
       
        this.Card_WinCount = null;
    }
}

/////////////////////////////////////移動棋盤所需

public class rBetChipData
{
    public byte ChipIdx;                 // 籌碼金額對應指標
    public string ChipSpriteName;        // 籌碼貼圖物件名稱

    public rBetChipData()
    {

    }
}
