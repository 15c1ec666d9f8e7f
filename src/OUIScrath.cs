/*
 * Runs a scratch card: a cover image, or plain grey, is copied into a writable Texture2D, and each
 * frame pointer or auto-mode positions erase discs from its pixel array, counting erased pixels
 * that fall inside nine check boxes to decide when the card is scratched through. GetScratchInfo
 * parses a card message into per-play-type records (playOne to playSix). ResetTex2d then builds or
 * refreshes the number, money and picture widgets for mCardType, and ScratchCalNum shows the
 * winning markers for UI.GameType. Init needs the target size and the parsed play data first; it
 * builds the texture and check boxes, lays out the card and enables scratching. Update uploads
 * edits, drives sound, buttons and the auto countdown; LateUpdate does the erasing, and AutoMove
 * walks the auto icon along fixed waypoints before calling UI.Lottery.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LanmeLor;
using LanmeLor.Memory;


/// <summary>
/// Derives from OUIBaseList; mUI is inherited, filled in Awake, and read through the UI property as
/// a TUI_Scratch.
/// </summary>
public class OUIScrath : OUIBaseList
{
    // 判定刮完的像素比
    private const float endPercent = 0.95f;

    /// <summary>
    /// Half of targetWidth and targetHeight in the card's local units, set in Init; LateUpdate only
    /// erases at hit points whose local x and y lie strictly inside these halves.
    /// </summary>
    private int target_halfwidth;
    private int target_halfheight;

    /// <summary>
    /// Size of the scratch area in local units, supplied through TargetWidth and TargetHeight
    /// before Init; with myTextureScaleSize 1 it is also the size tex2d is created with.
    /// </summary>
    private int targetWidth;
    private int targetHeight;
    /// <summary>
    /// Half the texture's pixel size, the centre around which Init places the nine key pixels.
    /// </summary>
    private int halfHeight;
    private int halfWidth;
    /// <summary>
    /// Actual pixel size of tex2d, read back in ResetTex2d; myPixelWidth is the row stride when
    /// indexing tex2dColorAy as y * myPixelWidth + x.
    /// </summary>
    private int myPixelHeight;
    private int myPixelWidth;

    // 大约有多少个像素涂成透明了
    private int transparentedPixleCount;
    // 总共要检查多少个像素
    private int totalcheckPixle;
    // 刮除半径
    private int clearRadius = 15; //15
    // 像素宽高检查域
    // check域一半的宽高
    private int checkPixelWidth = 10;
    /// <summary>
    /// These defaults are overwritten in Init from the key-pixel spacing (w_3 / 4 and h_3 / 5).
    /// </summary>
    private int checkPixelHeight = 5;
    /// <summary>
    /// Divisor applied to targetWidth and targetHeight when creating and filling tex2d; at 1 the
    /// texture has one pixel per local unit.
    /// </summary>
    private int myTextureScaleSize = 1;

    // 颜色列表
    private Color[] tex2dColorAy;
    // 被刮除时重绘
    private bool isChanged;
    // 是否正在刮
    private bool isTransparenting;

    /// <summary>
    /// Set at the end of Init; until then StartTransparent and StopTransparent do nothing and
    /// LateUpdate returns at once.
    /// </summary>
    private bool isInit;
    // 最终的判断像素位置状态
    private List<Vector2> keyPixels = new List<Vector2>();
    // 起始要涂掉位置
    private Color StartColor = Color.grey;

    /// <summary>
    /// Fully transparent black; a pixel already equal to it counts as erased and is skipped, so
    /// each pixel adds to the progress count at most once per card.
    /// </summary>
    private readonly Color const_TransparentColor = new Color(0, 0, 0, 0);
    /// <summary>
    /// Scratch point reused in LateUpdate, first in the card's local space and then converted to
    /// pixel coordinates.
    /// </summary>
    private Vector3 touchLocalPosition = Vector3.zero;
    private Vector2 pixelPos = Vector2.zero;

    // 是否已结束刮
    private bool bEnd = false;
    /// <summary>
    /// Guards AutoMove so a call during a running pass returns at once; set at the start of a pass,
    /// cleared after the waypoint path ends, and also writable through AutoCoinEnd.
    /// </summary>
    private bool bAutoCoinEnd = false;
    /// <summary>
    /// Set by ResetTex2d once a card is ready; AutoMove waits for it, then clears it so its next
    /// pass waits for the next card.
    /// </summary>
    private bool bNextCard = false;
    
    // 涂黑结束的回调
    private System.Action EndInvoke = null;
    /// <summary>
    /// The UITexture on this object; Init replaces its mainTexture with the writable tex2d.
    /// </summary>
    public UITexture uiTexture;
    private UITexture targetSprite;
    /// <summary>
    /// oriTexture is the cover image taken from the paint type; tex2d is the writable copy that
    /// scratching edits.
    /// </summary>
    private Texture2D oriTexture, tex2d;
    /// <summary>
    /// Chooses the layout branch in ResetTex2d and indexes the Const_Scratch tables: BoxCenter,
    /// BoxSize and CardObjPos directly, AutoPos as CardType - 1.
    /// </summary>
    private int mCardType;

    // 自动刮奖卡
    private int mAutoModeCount;
    private int mSetAutoCount;
    /// <summary>
    /// Auto-mode countdowns in seconds, set from outside through AutoNextTimer and
    /// AutoLotteryTimer; Update decrements the first in the Lottery stage and the second in the
    /// NextCard stage.
    /// </summary>
    private float mAutoNextTimer = 1.0f;
    private float mAutoLotteryTimer = 1.0f;

    // 刮除区域
    private int left;
    /// <summary>
    /// Lower-left corner of the square erased around a point, clamped at 0; the start positions
    /// copy it and the block sizes trim the square at the right and top edges.
    /// </summary>
    private int down;
    private int startPosx;
    private int startPosy;
    private int blockwidth;
    private int blockheight;

    // Game
    private GameObject mTypeObj;
    /// <summary>
    /// Templates cloned by the PlayType methods: mTypeObj for number and money cells, mTypeOnj2 for
    /// A/B/money rows, mTypeObj3 for the 3x3 gem grid, mTypeObj4 for picture cells.
    /// </summary>
    private GameObject mTypeOnj2;
    private GameObject mTypeObj3;
    private GameObject mTypeObj4;
    /// <summary>
    /// Parent of each play type's cloned container; the FindChild paths in the PlayType methods go
    /// through it by name.
    /// </summary>
    private GameObject mPanel_NumList;
    /// <summary>
    /// Holding the button over this panel or over the card itself counts as scratching for the
    /// sound and cursor logic in Update.
    /// </summary>
    private GameObject mPanel_BG;
    private GameObject mEffect;
    /// <summary>
    /// Bonus panel; SetCard puts it at (-40, 300) when it adds the colliders, and card type 1 moves
    /// it to (-40, 50) on the first card.
    /// </summary>
    private GameObject mPanel_Bonus;
    /// <summary>
    /// Icon that stands in for the finger in auto mode; LateUpdate erases around its position while
    /// it is active, and AutoMove shows, moves and hides it.
    /// </summary>
    private GameObject mAutoModeIcon;
    /// <summary>
    /// Template for the container object each play layout creates.
    /// </summary>
    private GameObject mParentItem;
    /// <summary>
    /// Sprite that follows the pointer (UICursor is added in Awake); Update shows it as MoneyIcon
    /// while scratching and clears its sprite name otherwise.
    /// </summary>
    private UISprite mMoneyIcon;

    /// <summary>
    /// Sound slots registered in Awake, filled with clips by LoadAudio and released in OnDestroy.
    /// </summary>
    private TAudio mAudio_BLottery;
    private TAudio mAudio_Lose;
    private TAudio mAudio_SLottery;
    private TAudio mAudio_Scratch;
    /// <summary>
    /// Comparison number from play type 1; ScratchCalNum case 1 marks each player number larger
    /// than it, and PlayTypeOne shows it in its own cell.
    /// </summary>
    private byte mOtherNum = 0;
    private byte mMyCount;
    private byte mLotteryCount;
    private byte mCount;
    /// <summary>
    /// Seconds the button has been held over the card; the sound logic only acts once this reaches
    /// 0.01.
    /// </summary>
    private float mTimer;
    /// <summary>
    /// Seconds the scratch sound has been playing; at 0.8 it is stopped so the next movement starts
    /// it again.
    /// </summary>
    private float mScratchTimer = 0;
    /// <summary>
    /// When set above zero, Update counts it down and then shows the Next button in place of
    /// Lottery.
    /// </summary>
    private float mChangeButtonTimer = 0;
    /// <summary>
    /// True while the scratch sound is playing.
    /// </summary>
    private bool bPlay;
    private bool bAutoMode;
    /// <summary>
    /// True until the first ResetTex2d ends; on the first card the PlayType methods create widgets,
    /// afterwards they only rewrite the stored ones by index.
    /// </summary>
    private bool bFirstBuy = true;
    /// <summary>
    /// Mouse positions of the previous and current frame while held; equal values mean the pointer
    /// did not move.
    /// </summary>
    private Vector3 lastPos;
    private Vector3 nowPos;
    /// <summary>
    /// Head, money and exit widgets, anchored in Awake to a fixed ancestor with pixel offsets.
    /// </summary>
    private UIWidget mHead;
    private UIWidget mMoney;
    private UIWidget mEixt;
    private UILabel mLbl_AutoCount;
    /// <summary>
    /// Total prize read from the card message, pushed to UI.Money and exposed as LotteryMoney.
    /// </summary>
    private int mLotterMoney;
    private int mTempIndex;

    /// <summary>
    /// Money entries of play type 2, appended for each message; the ScratchCalNum evaluators that
    /// read them clear the list afterwards.
    /// </summary>
    private List<rScratchPlayTwoInfo> playTwo = new List<rScratchPlayTwoInfo>();
    /// <summary>
    /// Per-card data of play types 1, 3, 4, 5 and 6, filled by GetScratchInfo and read by the
    /// PlayType layouts and the ScratchCalNum evaluators.
    /// </summary>
    private rScratchPlayOne playOne;
    private rScratchPlayThree playThree;
    private rScratchPlayFour playFour;
    private rScratchPlayFive playFive;
    private rScratchPlaySix playSix;
    /// <summary>
    /// Auto-mode stage set from outside; Update only acts on NextCard and Lottery.
    /// </summary>
    private AutoModeStage mNextAutoStage;

    /// <summary>
    /// Prize history loaded by LoadPrizeRecord and extended by DoRecord; DoRecord keeps it at 1000
    /// entries once it reaches that size.
    /// </summary>
    private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();
    /// <summary>
    /// Registry of the created cell widgets grouped by list type; refresh branches and
    /// ScratchCalNum reach them by index, so indices follow the order in which layouts added them.
    /// </summary>
    private rScratchList mScratchList;

    public OUIScrath()
    {

    }

    /// <summary>
    /// Typed view of the inherited mUI; each access casts it again through GetUI.
    /// </summary>
    private TUI_Scratch UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// Write-only; must be set before Init, which halves it and sizes tex2d from it.
    /// </summary>
    public int TargetWidth
    {
        set { targetWidth = value; }
    }

    public int TargetHeight
    {
        set { targetHeight = value; }
    }

    /// <summary>
    /// ResetTex2d sets this to false for each card; otherwise it only changes through this setter.
    /// </summary>
    public bool End
    {
        get { return bEnd; }
        set { bEnd = value; }
    }

    /// <summary>
    /// Setting this before ResetTex2d chooses the layout and the Const_Scratch rows used for the
    /// card.
    /// </summary>
    public int CardType
    {
        get { return mCardType; }
        set { mCardType = value; }
    }

    public int AutoModeCount
    {
        get { return mAutoModeCount; }
        set { mAutoModeCount = value; }
    }

    public int SetAutoCount
    {
        get { return mSetAutoCount; }
        set { mSetAutoCount = value; }
    }

    public byte OtherNum
    {
        get { return mOtherNum; }
        set { mOtherNum = value; }
    }

    public byte LotteryCount
    {
        get { return mLotteryCount; }
        set { mLotteryCount = value; }
    }

    public byte Count
    {
        get { return mCount; }
        set { mCount = value; }
    }

    public byte MyCount
    {
        get { return mMyCount; }
        set { mMyCount = value; }
    }

    public TAudio Audio_Lose
    {
        get { return mAudio_Lose; }
    }

    public TAudio Audio_SLottery
    {
        get { return mAudio_SLottery; }
    }

    public TAudio Audio_BLottery
    {
        get { return mAudio_BLottery; }
    }

    /// <summary>
    /// Setting a positive value starts the countdown in Update that swaps Lottery for Next.
    /// </summary>
    public float ChangeButtonTimer
    {
        set { mChangeButtonTimer = value; }
    }

    public GameObject Effect
    {
        get { return mEffect; }
    }

    public int LotteryMoney
    {
        get { return mLotterMoney; }
    }

    /// <summary>
    /// Switches LateUpdate to icon-driven erasing with a 40-pixel radius and enables the countdown
    /// logic in Update.
    /// </summary>
    public bool AutoMode
    {
        get { return bAutoMode; }
        set { bAutoMode = value; }
    }

    public float AutoNextTimer
    {
        set { mAutoNextTimer = value; }
    }

    public float AutoLotteryTimer
    {
        set { mAutoLotteryTimer = value; }
    }

    public AutoModeStage NextAutoStage
    {
        set { mNextAutoStage = value; }
    }

    public GameObject AutoModeIcon
    {
        get { return mAutoModeIcon; }
    }

    /// <summary>
    /// Setting false lets the next AutoMove call start a pass; setting true makes calls return at
    /// once.
    /// </summary>
    public bool AutoCoinEnd
    {
        set { bAutoCoinEnd = value; }
    }

    /// <summary>
    /// Resolves the scratch UI, caches the child objects and sound slots, and anchors three header
    /// widgets; every FindChild path must match the UI hierarchy or the following GetComponent or
    /// SetActive call has no object to act on.
    /// </summary>
    protected override void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.Scratch);

        mTypeObj    = mUI.FindChild("Panel_Scratch/ItemContainer/Game");
        mTypeOnj2   = mUI.FindChild("Panel_Scratch/ItemContainer/Game2");
        mTypeObj3   = mUI.FindChild("Panel_Scratch/ItemContainer/Game3");
        mTypeObj4   = mUI.FindChild("Panel_Scratch/ItemContainer/Game4");

        mPanel_BG       = mUI.FindChild("Panel_Scratch/InfoContainer/Panel_Background");
        mPanel_NumList  = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber");
        mPanel_Bonus    = mUI.FindChild("Panel_Scratch/InfoContainer/BonusMoney");
        mParentItem     = mUI.FindChild("Panel_Scratch/GameObject");

        mMoneyIcon = mUI.FindChild("Panel_Scratch/InfoContainer/Icon").GetComponent<UISprite>();
        // UICursor makes the money icon follow the pointer.
        mMoneyIcon.gameObject.AddComponent<UICursor>();

        mScratchList = new rScratchList();

        mAutoModeIcon = mUI.FindChild("Panel_Scratch/InfoContainer/AutoModeIcon");
        // Hidden until AutoMove shows it; LateUpdate only erases around it while it is active.
        mAutoModeIcon.SetActive(false);

        mAudio_BLottery = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_Scratch/InfoContainer/Audio/Audio_BLottery"),   eAudio.Sound);
        mAudio_Lose     = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_Scratch/InfoContainer/Audio/Audio_Lose"),       eAudio.Sound);
        mAudio_SLottery = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_Scratch/InfoContainer/Audio/Audio_SLottery"),   eAudio.Sound);
        mAudio_Scratch  = GameInfo.AudioMgr.Add(mUI.FindChild("Panel_Scratch/InfoContainer/Audio/Audio_Scratch"),    eAudio.Sound);

        mHead = mUI.FindChild("Panel_Scratch/InfoContainer/Head").GetComponent<UIWidget>();
        // The anchor target is five parents above this object, so moving this object in the
        // hierarchy changes what the head, money and exit widgets follow; the absolute values are
        // pixel offsets from that target's edges.
        mHead.SetAnchor(base.transform.parent.parent.parent.parent.parent);
        mHead.topAnchor.absolute = -5;
        mHead.bottomAnchor.absolute = -120;
        mHead.rightAnchor.absolute = 72;
        mHead.leftAnchor.absolute = 67;

        mMoney = mUI.FindChild("Panel_Scratch/InfoContainer/Money").GetComponent<UIWidget>();
        mMoney.SetAnchor(base.transform.parent.parent.parent.parent.parent);
        mMoney.leftAnchor.absolute = 211;
        mMoney.rightAnchor.absolute = 314;
        mMoney.topAnchor.absolute = 0;
        mMoney.bottomAnchor.absolute = -58;

        mEixt = mUI.FindChild("Panel_Scratch/ButtonContainer/EixtButton").GetComponent<UIWidget>();
        mEixt.SetAnchor(base.transform.parent.parent.parent.parent.parent);
        mEixt.leftAnchor.absolute = -171;
        mEixt.rightAnchor.absolute = 26;
        mEixt.topAnchor.absolute = -6;
        mEixt.bottomAnchor.absolute = -56;

        // Auto mode starts with 20 rounds; Update counts them down and shows the remainder in this
        // label.
        mAutoModeCount = 20;
        mLbl_AutoCount = UI.FindChild("Panel_Scratch/ButtonContainer/BtnMgr/Stop/AutoCount/Value").GetComponent<UILabel>();
        mLbl_AutoCount.text = mAutoModeCount.ToString();

    }

    /// <summary>
    /// Frees the four sound slots and drops the prize list; nothing is saved here, since DoRecord
    /// already saved after each entry.
    /// </summary>
    void OnDestroy()
    {
        mAudio_BLottery.Free();
        mAudio_Lose.Free();
        mAudio_SLottery.Free();
        mAudio_Scratch.Free();
        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;
        mScratchList = null;
    }

    /// <summary>
    /// Builds the writable cover texture and the nine check regions, counts the pixels that must be
    /// cleared, lays out the card and enables scratching. GetScratchInfo must have run first,
    /// because ResetTex2d builds the widgets from the play data.
    /// </summary>
    public void Init()
    {
        target_halfwidth = targetWidth / 2;
        target_halfheight = targetHeight / 2;
        uiTexture = gameObject.GetComponent<UITexture>();
        // The cover image comes from the UI's paint type and replaces whatever this UITexture
        // showed; depth 6 fixes its drawing order among the card widgets.
        uiTexture.mainTexture = UI.PaintType.mainTexture;
        uiTexture.depth = 6;
        if (!uiTexture) //这个顺序不能变
            return;

        oriTexture = (Texture2D)uiTexture.mainTexture;
        // ARGB32 without mipmaps; with myTextureScaleSize 1 it is targetWidth by targetHeight
        // pixels.
        tex2d = new Texture2D(targetWidth / myTextureScaleSize , targetHeight / myTextureScaleSize , TextureFormat.ARGB32 , false);

        // Fills tex2d, caches its pixels and sets myPixelWidth and myPixelHeight, which the
        // key-pixel layout below depends on.
        ResetTex2d();

        halfHeight = myPixelHeight / 2;
        halfWidth = myPixelWidth / 2;
        // 3*3， 根据图片不同，需重新计算keyPixels 的合理性
        int h_3 = halfHeight / 3;
        int w_3 = halfWidth / 3;
        Vector2 halfVt = new Vector2(halfWidth, halfHeight);
        // Key pixels form a 3x3 grid two thirds of the half size from the centre; e.g. a 300x200
        // texture gives halves 150 and 100, w_3 50 and h_3 33, so x in {50, 150, 250} and y in
        // {34, 100, 166}.
        keyPixels.Add(new Vector2(halfVt.x - 2 * w_3, halfVt.y - 2 * h_3));
        keyPixels.Add(new Vector2(halfVt.x, halfVt.y - 2 * h_3));
        keyPixels.Add(new Vector2(halfVt.x + 2 * w_3, halfVt.y - 2 * h_3));
        keyPixels.Add(new Vector2(halfVt.x - 2 * w_3, halfVt.y));
        keyPixels.Add(new Vector2(halfVt.x, halfVt.y));
        keyPixels.Add(new Vector2(halfVt.x + 2 * w_3, halfVt.y));
        keyPixels.Add(new Vector2(halfVt.x - 2 * w_3, halfVt.y + 2 * h_3));
        keyPixels.Add(new Vector2(halfVt.x, halfVt.y + 2 * h_3));
        keyPixels.Add(new Vector2(halfVt.x + 2 * w_3, halfVt.y + 2 * h_3));

        // These are half-spans with strict bounds: with w_3 50 and h_3 33 each box covers x within
        // ±12 and y within ±6 of its key pixel, i.e. 23 by 11 pixels.
        checkPixelWidth = w_3 / 4;
        checkPixelHeight = h_3 / 5;

        //计算要刮掉的总个数
        for (int h = 0; h < myPixelHeight - 1; h++)
        {
            // Every pixel is tested against the boxes; the loops stop one short of the last row
            // and column.
            for (int w = 0; w < myPixelWidth - 1; w++)
            {
                for (int i = 0; i < keyPixels.Count; i++)
                {
                    Vector2 pixelV2 = keyPixels[i];
                    if (w > pixelV2.x - checkPixelWidth && w < pixelV2.x + checkPixelWidth && h > pixelV2.y - checkPixelHeight && h < pixelV2.y + checkPixelHeight)
                    {
                        // break counts a pixel once even where boxes overlap; LateUpdate counts
                        // erased pixels the same way, so the ratio in Update measures the same
                        // set.
                        totalcheckPixle++;
                        break;
                    }
                }
            }
        }

        // From here the UITexture shows the editable copy instead of the original cover.
        uiTexture.mainTexture = tex2d;

        SetGameUnitObject();
        SetComment();

        // isInit must be set before StartTransparent, which ignores the call otherwise.
        isInit = true;

        StartTransparent();

        // The four clips load in the background through the coroutine manager, one after another.
        GameInfo.CoroutineMgr.StartCoroutine(AudioInit());
    }

    /// <summary>
    /// Loads the four clips in sequence; each LoadAudio call assigns its clip to the TAudio with
    /// the matching name.
    /// </summary>
    public IEnumerator AudioInit()
    {
        yield return StartCoroutine(LoadAudio("Aud_Music", "Aud_SLottery"));
        yield return StartCoroutine(LoadAudio("Aud_Music", "Aud_BLottery"));
        yield return StartCoroutine(LoadAudio("Aud_Music", "Aud_Lose"));
        yield return StartCoroutine(LoadAudio("Aud_Music", "Aud_Scratch"));
    }

    /// <summary>
    /// Hides the card and runs the end callback once; clearing EndInvoke keeps Update from running
    /// it again.
    /// </summary>
    public void Skip()
    {
        gameObject.SetActive(false);
        if (EndInvoke != null)
        {
            EndInvoke();
            EndInvoke = null;
        }
    }

    // 重置tex2d
    public void ResetTex2d()
    {
        // Reactivates the card, restores the cover, resets progress and refreshes the card
        // contents for mCardType. Init calls it once; calls after that reuse the widgets built on
        // the first call because bFirstBuy is then false.
        gameObject.SetActive(true);
        // With a cover image, its PNG encoding is decoded into tex2d; LoadImage can resize the
        // texture to the image, which is why the pixel size is read back below.
        if (oriTexture)
            tex2d.LoadImage(oriTexture.EncodeToPNG());//纹理的像素拷贝过去
        else
        {
            // Without a cover image every pixel is set to StartColor (grey), sampled with clamping
            // and point filtering.
            for (int y = 0; y < targetHeight / myTextureScaleSize; y++)
            {
                for (int x = 0; x < targetWidth / myTextureScaleSize; x++)
                    tex2d.SetPixel(x, y, StartColor);
            }           
            tex2d.wrapMode = TextureWrapMode.Clamp;
            tex2d.filterMode = FilterMode.Point;
        }
        tex2d.Apply();
        // tex2dColorAy is the working copy LateUpdate edits; Update uploads it back whenever
        // isChanged is set.
        tex2dColorAy = tex2d.GetPixels();
        myPixelWidth = tex2d.width;
        myPixelHeight = tex2d.height;
        // Progress restarts at zero so the end ratio is measured per card.
        transparentedPixleCount = 0;
        bEnd = false;
        
        // SetCard only adds colliders when none exist yet, before any layout runs.
        SetCard();
        
        // Each card type combines one or more play layouts; vIndex picks the first CardObjPos slot
        // for newly created cells, and vStart picks where a refresh starts writing in the shared
        // widget lists, so the second layout of a type continues after the first.
        switch (mCardType)
	    {
            case 1:
                // The bonus panel is moved only on the first card; SetCard placed it at (-40, 300)
                // just before.
                if (bFirstBuy)
                    mPanel_Bonus.transform.localPosition = new Vector3(-40, 50, 0);
                PlayTypeOne();
                break;	
            case 2:
                PlayTypeThree();
                // Four numbers start at CardObjPos slot 3, each offset by a random integer from
                // -15 to 14 on both axes (the integer Range excludes its maximum).
                PlayTypeFour(vIndex : 3 , vNeedRad : true);
                break; 
            case 3:
                PlayTypeTwo(vIndex: 6);
                PlayTypeFive(vStart: 1);
                break;
            case 4:
                PlayTypeThree();
                // Card type 4 then moves every A and B label to fixed x positions 45 and 130.
                for(int i = 0 ; i < mScratchList.TypeTwoList.NumberAList.Count ; i ++)
                {
                    mScratchList.TypeTwoList.NumberAList[i].gameObject.transform.localPosition = new Vector3(45, 0, 0);
                    mScratchList.TypeTwoList.NumberBList[i].gameObject.transform.localPosition = new Vector3(130, 0, 0);
                }
                break;
            case 5:
                PlayTypeTwo();
                break;
            case 6:
                PlayTypeFive();
                break;
            case 7:
                PlayTypeSix();
                break;
            case 8:
                PlayTypeFiveTex();
                break;
            case 9:
                PlayTypeTwo();
                PlayTypeFive(vStart: 4, vIndex: 4);
                break;
            case 10:
                PlayTypeFive();
                PlayTypeTwo(vStart: 6 , vIndex : 6);
                break;
            case 11:
                PlayTypeFiveTex();
                // The picture cells are enlarged to 240x160 and their money labels moved down only
                // when they were just created.
                if (bFirstBuy)
                    for (int i = 0; i < mScratchList.TypeFourList.TexKind.Count; i++)
                    {
                        mScratchList.TypeFourList.TexKind[i].width = 240;
                        mScratchList.TypeFourList.TexKind[i].height = 160;
                        mScratchList.TypeFourList.Money[i].transform.localPosition = new Vector3(0, -55, 0);
                    }
                break;
            case 12:
                PlayTypeTwo();
                break;
            case 13:
                PlayTypeFourTex();
                // Picture cells shrink to 100x70 on first creation; the playTwo money cells then
                // start at CardObjPos slot 3.
                if(bFirstBuy)
                for (int i = 0; i < mScratchList.TypeFourList.TexKind.Count; i++)
                {
                    mScratchList.TypeFourList.TexKind[i].width = 100;
                    mScratchList.TypeFourList.TexKind[i].height = 70;
                }

                PlayTypeTwo(vIndex : 3);
                break;
            case 14:
                PlayTypeThree();
                for (int i = 0; i < mScratchList.TypeTwoList.NumberAList.Count; i++)
                {
                    mScratchList.TypeTwoList.NumberAList[i].gameObject.transform.localPosition = new Vector3(15, 15, 0);
                    mScratchList.TypeTwoList.NumberBList[i].gameObject.transform.localPosition = new Vector3(130, 15, 0);
                    mScratchList.TypeTwoList.MoneyList[i].gameObject.transform.localPosition = new Vector3(238, 15, 0);
                }
                break;
            case 15:
                PlayTypeTwo();
                break;
            default:
                break;
	    }

        // Each card starts unscratched, with the loss and bonus widgets hidden.
        UI.CardGray.SetActive(false);
        UI.CardTrue.SetActive(true);
        UI.Lose.SetActive(false);
        UI.BonusTitle.SetActive(false);
        UI.BonusMoney.gameObject.SetActive(false);
        // bNextCard releases a waiting AutoMove; clearing bFirstBuy makes later calls refresh
        // instead of create.
        bNextCard = true;
        bFirstBuy = false;
        // The Lottery button is shown, and Next hidden, after a 0.05 s delay.
        GameInfo.CoroutineMgr.StartCoroutine(OpenNextButton());
    }

    #region 开关涂层
    /// <summary>
    /// Enables erasing in LateUpdate; has no effect before Init completes.
    /// </summary>
    public void StartTransparent()
    {
        if (isInit)
            isTransparenting = true;
    }

    /// <summary>
    /// Disables erasing in LateUpdate; also ignored before Init completes.
    /// </summary>
    public void StopTransparent()
    {
        if (isInit)
            isTransparenting = false;
    }
    #endregion

    /// <summary>
    /// Per frame: uploads erased pixels and checks completion, drives the scratch sound and cursor,
    /// runs the button-swap countdown and advances auto mode.
    /// </summary>
    private void Update()
    {
        if (isChanged)
        {
            // The end callback runs once when at least 95% of the check pixels are cleared; e.g.
            // 1000 check pixels need 950. The count comes from the previous frame's LateUpdate,
            // since Update runs first.
            if ((transparentedPixleCount / (float)totalcheckPixle) >= endPercent && EndInvoke != null)
            {
                EndInvoke();
                EndInvoke = null;
            }
            // SetPixels and Apply upload the whole array in one go, only in frames where something
            // was erased.
            tex2d.SetPixels(tex2dColorAy);
            tex2d.Apply();
            isChanged = false;
        }

        // Sound and cursor only react while the left button is held over the background panel or
        // the card.
        if (Input.GetMouseButton(0) && (UICamera.hoveredObject == mPanel_BG || UICamera.hoveredObject == gameObject))
        {
            nowPos = Input.mousePosition;
            mTimer += Time.deltaTime;

            if (bPlay)
                mScratchTimer += Time.deltaTime;

            // Below 0.01 s of holding nothing but the timers changes, so a single short click does
            // not start the sound.
            if (mTimer >= 0.01f)
            {
                mMoneyIcon.spriteName = "MoneyIcon";

                // Moving starts the clip; after 0.8 s of play it is stopped, so the next movement
                // starts it again; holding still keeps it silent.
                if (nowPos != lastPos && !bPlay)
                {
                    mAudio_Scratch.Play();
                    bPlay = true;
                }
                else if (bPlay && mScratchTimer >= 0.8f)
                {
                    mScratchTimer = 0;
                    mAudio_Scratch.Stop();
                    bPlay = false;
                }
                else if (nowPos == lastPos && !bPlay)
                    mAudio_Scratch.Stop();
            }

            lastPos = nowPos;
        }
        else
        {
            // Releasing the button or leaving the card hides the cursor sprite, resets the hold
            // timer and silences the sound.
            mMoneyIcon.spriteName = null;
            mTimer = 0;
            mAudio_Scratch.Stop();
            bPlay = false;
        }
        
        // Countdown started through ChangeButtonTimer; when it crosses zero the Next button
        // replaces Lottery and UI.Next is set.
        if(mChangeButtonTimer > 0)
        {
            mChangeButtonTimer -= Time.deltaTime;

            if(mChangeButtonTimer <= 0)
            {
                UI.Btn_Lottery.SetActive(false);
                UI.Btn_Next.SetActive(true);
                UI.Next = true;
            }
        }

        // Auto mode runs while the remaining count is not negative. In the Lottery stage, once
        // mAutoNextTimer expires and the icon is idle, one round is used and the next card
        // requested; starting from 20, the label shows 19 down to 0 and the 21st expiry stops auto
        // mode instead.
        if(bAutoMode && mAutoModeCount >= 0)
        {
            if(mNextAutoStage == AutoModeStage.NextCard)
            {
                mAutoLotteryTimer -= Time.deltaTime;
            }
            else if(mNextAutoStage == AutoModeStage.Lottery)
            {
                mAutoNextTimer -= Time.deltaTime;

                if(mAutoNextTimer <= 0 && !mAutoModeIcon.activeSelf)
                {
                    mAutoModeCount--;
                    
                    if (mAutoModeCount < 0)
                    {
                        UI.StopAutoMode(null);
                        return;
                    }

                    mLbl_AutoCount.text = mAutoModeCount.ToString();
                    UI.NextLuckyCard(null);
                }
            }
        }
    }

    #region 涂黑次数逻辑以及判断
    /// <summary>
    /// Erases discs from tex2dColorAy around every active point: all touches, otherwise the held
    /// mouse, plus the auto icon in auto mode. It runs after Update, so the edits are uploaded and
    /// checked on the next frame.
    /// </summary>
    void LateUpdate()
    {
        if (!isInit)
            return;

        if (!isTransparenting)
            return;

        List<Vector3> pointList = new List<Vector3>();
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
                pointList.Add(Input.GetTouch(i).position);
        }
        else if (Input.GetMouseButton(0))
        {
            pointList.Add(Input.mousePosition);
        }

        // Auto mode widens the erase radius to 40 pixels; manual scratching uses 15.
        if(AutoMode)
        {
            clearRadius = 40;
            pointList.Add(mAutoModeIcon.transform.localPosition);
        }
        else
            clearRadius = 15;

        for (int p = 0; p < pointList.Count; p++)
        {
            // Manual points only count if a UI raycast hits this very object; the hit point in
            // world space, not the screen point, is what gets converted below.
            if (!AutoMode && (!UICamera.Raycast(pointList[p]) || UICamera.hoveredObject != gameObject))
                continue;

            // 得到本地坐标，
            touchLocalPosition = transform.InverseTransformPoint(UICamera.lastHit.point);

            // 有可能超出畫布的攻擊點  
            if (Mathf.Abs(touchLocalPosition.x) < target_halfwidth && Mathf.Abs(touchLocalPosition.y) < target_halfheight && !AutoMode)
            {
                // touchLocalPosition.x [-target_halfwidth..target_halfwidth] 
                // 将touchLocalPosition改成pixel座標 [0.., myPixelWidth] 
                touchLocalPosition = new Vector2((touchLocalPosition.x + target_halfwidth) / targetWidth * myPixelWidth, (touchLocalPosition.y + target_halfheight) / targetHeight * myPixelHeight);
                // Local x in (-target_halfwidth, target_halfwidth) maps to pixel x = (x +
                // target_halfwidth) / targetWidth * myPixelWidth; e.g. width 300 with 300 pixels
                // and x = -100 gives 50. left and down clamp the square's corner at 0.
                left = (int)touchLocalPosition.x - clearRadius >= 0 ? (int)touchLocalPosition.x - clearRadius : 0;
                down = (int)touchLocalPosition.y - clearRadius >= 0 ? (int)touchLocalPosition.y - clearRadius : 0;
                startPosx = left;
                startPosy = down;
                // The block is 2 * radius wide unless it would reach the right or top edge, where
                // it is cut to the remaining pixels; e.g. radius 15 at pixel x 290 on a 300-wide
                // texture gives left 275 and width 25, since 275 + 30 >= 300.
                blockwidth = (((2 * clearRadius) + startPosx >= tex2d.width)) ? (tex2d.width - startPosx) : (2 * clearRadius);
                blockheight = (((2 * clearRadius) + startPosy >= tex2d.height)) ? (tex2d.height - startPosy) : (2 * clearRadius);
                // The square is scanned, and only pixels strictly within clearRadius of the point
                // that are not yet transparent are erased, which turns the square into a disc.
                for (int y = 0; y < blockheight; y++)
                {
                    for (int x = 0; x < blockwidth; x++)
                    {
                        // pixelPos 符合资料格式，但基于单像素， touchLocalPosition 是実体画面上的座標， 与像素的查填只本实体画面座標上进行画面修改
                        pixelPos = new Vector2(startPosx + x, startPosy + y);
                        if (Vector2.Distance(pixelPos, (Vector2)touchLocalPosition) < clearRadius && !tex2dColorAy[((int)(pixelPos.y) * myPixelWidth + ((int)pixelPos.x))].Equals(const_TransparentColor))
                        {
                            // Each newly erased pixel inside any check box adds one to the
                            // progress count; break prevents counting overlaps twice.
                            for (int i = 0; i < keyPixels.Count; i ++ )
                            {
                                Vector2 pixelV2 = keyPixels[i];
                                if (pixelPos.x > pixelV2.x - checkPixelWidth && pixelPos.x < pixelV2.x + checkPixelWidth && pixelPos.y > pixelV2.y - checkPixelHeight && pixelPos.y < pixelV2.y + checkPixelHeight)
                                {
                                    transparentedPixleCount++;
                                    break;
                                }
                            }
                            
                            isChanged = true;
                            // Writing the transparent colour also keeps this pixel from being
                            // counted again later.
                            tex2dColorAy[((int)(pixelPos.y) * myPixelWidth + ((int)pixelPos.x))] = const_TransparentColor;
                        }

                    }
                }
            }
            else if(AutoMode && mAutoModeIcon.activeSelf)
            {
                // The icon's local position plus (580, 40) is used directly as pixel coordinates,
                // so the AutoPos waypoints and this offset together decide which pixels auto mode
                // erases.
                touchLocalPosition = new Vector2(mAutoModeIcon.transform.localPosition.x + 580, mAutoModeIcon.transform.localPosition.y + 40);
                left = (int)touchLocalPosition.x - clearRadius >= 0 ? (int)touchLocalPosition.x - clearRadius : 0;
                down = (int)touchLocalPosition.y - clearRadius >= 0 ? (int)touchLocalPosition.y - clearRadius : 0;
                startPosx = left;
                startPosy = down;
                blockwidth = (((2 * clearRadius) + startPosx >= tex2d.width)) ? (tex2d.width - startPosx) : (2 * clearRadius);
                blockheight = (((2 * clearRadius) + startPosy >= tex2d.height)) ? (tex2d.height - startPosy) : (2 * clearRadius);
                for (int y = 0; y < blockheight; y++)
                {
                    for (int x = 0; x < blockwidth; x++)
                    {
                        // pixelPos 符合资料格式，但基于单像素， touchLocalPosition 是実体画面上的座標， 与像素的查填只本实体画面座標上进行画面修改
                        pixelPos = new Vector2(startPosx + x, startPosy + y);
                        if (Vector2.Distance(pixelPos, touchLocalPosition) < clearRadius && !tex2dColorAy[((int)(pixelPos.y) * myPixelWidth + ((int)pixelPos.x))].Equals(const_TransparentColor))
                        {
                            for (int i = 0; i < keyPixels.Count; i++)
                            {
                                Vector2 pixelV2 = keyPixels[i];
                                if (pixelPos.x > pixelV2.x - checkPixelWidth && pixelPos.x < pixelV2.x + checkPixelWidth && pixelPos.y > pixelV2.y - checkPixelHeight && pixelPos.y < pixelV2.y + checkPixelHeight)
                                {
                                    transparentedPixleCount++;
                                    break;
                                }
                            }
                            isChanged = true;
                            tex2dColorAy[((int)(pixelPos.y) * myPixelWidth + ((int)pixelPos.x))] = const_TransparentColor;
                        }

                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Marks every pixel transparent; the texture changes on the next Update, and
    /// transparentedPixleCount stays as it was.
    /// </summary>
    public void AllClear()
    {
        for (int i = 0; i < tex2dColorAy.Length; i ++ )
        {
            tex2dColorAy[i] = const_TransparentColor;
            isChanged = true;
        }
    }

    /// <summary>
    /// Cast of the inherited mUI to the scratch UI type.
    /// </summary>
    private TUI_Scratch GetUI()
    {
        return (TUI_Scratch)mUI;
    }

    /// <summary>
    /// Shows the marker (RedO) or line on each winning cell for the current UI.GameType, using the
    /// play data from GetScratchInfo and the widget lists built by ResetTex2d; several evaluators
    /// also empty playTwo so the next message starts from an empty list.
    /// </summary>
    public void ScratchCalNum()
    {
        switch (UI.GameType)
        {
            case 1:
                for(int i = 0 ; i < playOne.Info.Length ; i ++)
                {
                    // Case 1: a player number wins when it is larger than mOtherNum; e.g. with
                    // mOtherNum 5, cells holding 6 or 9 are marked but not one holding 5.
                    if(playOne.Info[i].myNum > mOtherNum)
                        mScratchList.TypeOneList.RedOList[i].SetActive(true);
                }
                break;
            case 2:
                // Case 2: a row wins when NumberA exceeds NumberB.
                for (int i = 0; i < playThree.Info.Length; i++)
                {
                    if (playThree.Info[i].NumberA > playThree.Info[i].NumberB)
                        mScratchList.TypeTwoList.NumberARedOList[i].SetActive(true);
                }

                // Numbers equal to 8 are only marked when playFour carries a positive prize; the
                // label text is parsed back to a number for the test.
                if (playFour.LotteryMoney > 0)
                {
                    for (int i = 0; i < playFour.Info.Length; i++)
                        if (mScratchList.TypeOneList.NumberList[i].text.ToInt() == 8)
                            mScratchList.TypeOneList.RedOList[i].SetActive(true);
                }

                break;
            case 3:
                CalMoneyGame();
                break;
            case 4:
                for (int i = 0; i < playThree.Info.Length; i++)
                {
                    if (playThree.Info[i].NumberA > playThree.Info[i].NumberB)
                        mScratchList.TypeTwoList.NumberARedOList[i].SetActive(true);
                }
                break;
            case 5:
                CalGoldTreasure();
                break;
            case 6:
                CalDaVinCi();
                break;
            case 7:
                CalGemBinGo();
                break;
            case 8:
                CalTreasureMap();
                break;
            case 9:
                CalMoon();
                break;
            case 10:
                CalMarriage();
                break;
            case 11:
                CalSea();
                break;
            case 12:
                CalGoldTreasure();
                break;
            case 13:
                CalChristmas();
                break;
            case 14:
                for (int i = 0; i < playThree.Info.Length; i++)
                {
                    if (playThree.Info[i].NumberA > playThree.Info[i].NumberB)
                        mScratchList.TypeTwoList.NumberARedOList[i].SetActive(true);
                }
                break;
            case 15:
                // Case 15: cells 1 to 3 win together when they hold the same positive amount; cell
                // 0 wins on any positive amount.
                if (playTwo[1].money > 0 && playTwo[1].money == playTwo[2].money && playTwo[1].money == playTwo[3].money)
                {
                    for (int i = 1; i < 4; i++)
                        mScratchList.TypeOneList.RedOList[i].SetActive(true);
                }

                if (playTwo[0].money > 0)
                    mScratchList.TypeOneList.RedOList[0].SetActive(true);

                playTwo.Clear();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Marks cell 0 when the first playTwo amount is positive, and player i at RedOList index i + 2
    /// when its number equals the first lucky number.
    /// </summary>
    private void CalMoneyGame()
    {
        if (playTwo[0].money > 0)
            mScratchList.TypeOneList.RedOList[0].SetActive(true);

        for (int i = 0; i < playFive.Info.Length; i++)
            if (playFive.Info[i].PlayerNum == playFive.LuckyNum[0])
                mScratchList.TypeOneList.RedOList[i + 2].SetActive(true);
        playTwo.Clear();
	}

	/// <summary>
	/// Cells 0 to 2 win when all three hold the same positive amount, and cell 3 on any positive
	/// amount; e.g. 50, 50, 50, 0 marks only the first three.
	/// </summary>
	private void CalGoldTreasure()
	{
        if (playTwo[0].money > 0)
            if (playTwo[0].money == playTwo[1].money)
                if (playTwo[0].money == playTwo[2].money)
                    for (int i = 0; i < 3; i++)
                        mScratchList.TypeOneList.RedOList[i].SetActive(true);

        if (playTwo[3].money > 0)
            mScratchList.TypeOneList.RedOList[3].SetActive(true);

        playTwo.Clear();
	}

	/// <summary>
	/// Every match between lucky number i and player number j marks both the lucky cell at index i
	/// and the player cell at index j + 3.
	/// </summary>
	private void CalDaVinCi()
	{
        for (int i = 0; i < playFive.LuckyNumCount; i++)
        {
            for (int j = 0; j < playFive.Info.Length; j++)
                if (playFive.LuckyNum[i] == playFive.Info[j].PlayerNum)
                {
                    mScratchList.TypeOneList.RedOList[j + 3].SetActive(true);
                    mScratchList.TypeOneList.RedOList[i].SetActive(true);
                }
        }
	}

    /// <summary>
    /// Checks the 3x3 kind grid, stored row by row, for three equal kinds in a row, column or
    /// diagonal and shows the matching line: 0 to 2 rows, 3 to 5 columns, 6 and 7 diagonals. The x
    /// loop repeats the same tests, each giving the same result every time.
    /// </summary>
    private void CalGemBinGo()
    {
        for (int x = 1; x <= 9; x++)
        {
            if (x == 1 || x == 4 || x == 7)
            {
                if (playSix.Kind[0] == playSix.Kind[1] && playSix.Kind[0] == playSix.Kind[2])
                    mScratchList.TypeThreeList.Line[0].SetActive(true);
                if (playSix.Kind[3] == playSix.Kind[5] && playSix.Kind[3] == playSix.Kind[4])
                    mScratchList.TypeThreeList.Line[1].SetActive(true);
                if (playSix.Kind[6] == playSix.Kind[7] && playSix.Kind[6] == playSix.Kind[8])
                    mScratchList.TypeThreeList.Line[2].SetActive(true);
            }
            if (x == 1 || x == 2 || x == 3)
            {
                if (playSix.Kind[0] == playSix.Kind[3] && playSix.Kind[0] == playSix.Kind[6])
                    mScratchList.TypeThreeList.Line[3].SetActive(true);
                if (playSix.Kind[1] == playSix.Kind[4] && playSix.Kind[1] == playSix.Kind[7])
                    mScratchList.TypeThreeList.Line[4].SetActive(true);
                if (playSix.Kind[2] == playSix.Kind[5] && playSix.Kind[2] == playSix.Kind[8])
                    mScratchList.TypeThreeList.Line[5].SetActive(true);
            }
            if (x == 1 || x == 3)
            {
                if (playSix.Kind[0] == playSix.Kind[4] && playSix.Kind[0] == playSix.Kind[8])
                    mScratchList.TypeThreeList.Line[6].SetActive(true);
                if (playSix.Kind[2] == playSix.Kind[4] && playSix.Kind[2] == playSix.Kind[6])
                    mScratchList.TypeThreeList.Line[7].SetActive(true);
            }
        }

        // Kind is cleared so the next type 6 section appends a fresh nine values.
        playSix.Kind.Clear();
    }

    /// <summary>
    /// Player i is marked at RedO index i + 1, after the picture cell at index 0, when its number
    /// equals the first lucky number.
    /// </summary>
    private void CalTreasureMap()
    {
        for (int i = 0; i < playFive.Info.Length; i ++)
            if (playFive.LuckyNum[0] == playFive.Info[i].PlayerNum)
                mScratchList.TypeFourList.RedO[i + 1].SetActive(true);
    }

    /// <summary>
    /// Cells 0 to 2 are marked whenever the first three amounts are equal, with no test that they
    /// are positive; cell 3 on a positive fourth amount, and cell 5 when the first player number
    /// equals the first lucky number.
    /// </summary>
    private void CalMoon()
    {
        if (playTwo[0].money == playTwo[1].money)
            if (playTwo[0].money == playTwo[2].money)
                for (int i = 0; i < 3; i++)
                    mScratchList.TypeOneList.RedOList[i].SetActive(true);

        if (playTwo[3].money > 0)
            mScratchList.TypeOneList.RedOList[3].SetActive(true);

        if (playFive.LuckyNum[0] == playFive.Info[0].PlayerNum)
            mScratchList.TypeOneList.RedOList[5].SetActive(true);

        playTwo.Clear();
    }

    /// <summary>
    /// Player j that matches any lucky number is marked at index LuckyNumCount + j, right after the
    /// lucky cells; cell 6 marks a positive first playTwo amount.
    /// </summary>
    private void CalMarriage()
    {
        for (int i = 0; i < playFive.LuckyNumCount; i++)
        {
            for (int j = 0; j < playFive.PlayerNumCount; j++)
            {
                if (playFive.Info[j].PlayerNum == playFive.LuckyNum[i])
                    mScratchList.TypeOneList.RedOList[playFive.LuckyNumCount + j].SetActive(true);
            }
        }

        if (playTwo[0].money > 0)
            mScratchList.TypeOneList.RedOList[6].SetActive(true);

        playTwo.Clear();
    }

    /// <summary>
    /// Marks the first player picture when its number equals the first lucky number.
    /// </summary>
    private void CalSea()
    {
        if (playFive.LuckyNum[0] == playFive.Info[0].PlayerNum)
            mScratchList.TypeFourList.RedO[1].SetActive(true); 
    }

    /// <summary>
    /// Three equal picture values in playFour mark the first three picture cells; three equal
    /// playTwo amounts mark the first three money cells.
    /// </summary>
    private void CalChristmas()
    {
        if (playFour.Info[0] == playFour.Info[1] && playFour.Info[0] == playFour.Info[2])
        {
            for (int i = 0; i < 3; i++)
                mScratchList.TypeFourList.RedO[i].SetActive(true);
        }

        if (playTwo[0].money == playTwo[1].money)
            if (playTwo[0].money == playTwo[2].money)
                for (int i = 0; i < 3; i++)
                    mScratchList.TypeOneList.RedOList[i].SetActive(true);

        playTwo.Clear();
    }

    /// <summary>
    /// Clears UI.DeEffct and starts BonusEffect; if DeEffct turns true during its 3 s wait, the
    /// button swap at the end is skipped.
    /// </summary>
    public void DoEffect(string vName , float vTime , int vMoney)
    {
        UI.DeEffct = false;
        GameInfo.CoroutineMgr.StartCoroutine(BonusEffect(vName, vTime, vMoney));
    }

    /// <summary>
    /// Loads the named effect bundle, moves it under the UI shell with its local transform kept,
    /// draws it with sorting order 1 and destroys it after vTime seconds.
    /// </summary>
    private IEnumerator Load_Effect(string vName , float vTime)
    {
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/UIs/Effects/";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));

        mEffect = vObj.Obj as GameObject;

        if (mEffect != null)
        {
            // Local values are saved first because changing the parent keeps the world position,
            // which would alter the local ones.
            Vector3 vInitPos = mEffect.transform.localPosition;
            Vector3 vInitRotation = mEffect.transform.localEulerAngles;
            Vector3 vInitScaling = mEffect.transform.localScale;

            mEffect.transform.parent = mUI.Shell.Transform;
            mEffect.transform.localPosition = vInitPos;
            mEffect.transform.localEulerAngles = vInitRotation;
            mEffect.transform.localScale = vInitScaling;
            mEffect.GetComponent<Renderer>().sortingOrder = 1;

            Object.Destroy(mEffect, vTime);
        }

        // The loader object is disposed whether or not an effect was found.
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// Blocks Next, shows the bonus title and counts the money label from 0 to vMoney over 2 s
    /// while the effect loads; after 3 s it swaps Lottery for Next unless DeEffct was set in the
    /// meantime.
    /// </summary>
    public IEnumerator BonusEffect(string vName, float vTime , int vMoney)
    {
        UI.Next = false;
        UI.BonusTitle.SetActive(true);
        UI.BonusMoney.gameObject.SetActive(true);
        UI.BonusMoney.NumJumper(0, vMoney, 2f);
        GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
        
        yield return new WaitForSeconds(3f);

        if(!UI.DeEffct)
        {
            UI.Btn_Lottery.SetActive(false);
            UI.Btn_Next.SetActive(true);
            UI.Next = true;
        }
    }

    /// <summary>
    /// Loads one clip from the Audios folder and gives it to the TAudio whose name matches
    /// vAudioName, set to play once without looping; a failed load or a name that matches none
    /// leaves every slot unchanged.
    /// </summary>
    private IEnumerator LoadAudio(string vName , string vAudioName)
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));

        if (vAudioName == "Aud_SLottery" && vObject.Obj != null)
        {
            mAudio_SLottery.clip = vObject.Obj as AudioClip;
            mAudio_SLottery.playOnAwake = false;
            mAudio_SLottery.loop = false;
        }

        if (vAudioName == "Aud_BLottery" && vObject.Obj != null)
        {
            mAudio_BLottery.clip = vObject.Obj as AudioClip;
            mAudio_BLottery.playOnAwake = false;
            mAudio_BLottery.loop = false;
        }

        if (vAudioName == "Aud_Lose" && vObject.Obj != null)
        {
            mAudio_Lose.clip = vObject.Obj as AudioClip;
            mAudio_Lose.playOnAwake = false;
            mAudio_Lose.loop = false;
        }

        if (vAudioName == "Aud_Scratch" && vObject.Obj != null)
        {
            mAudio_Scratch.clip = vObject.Obj as AudioClip;
            mAudio_Scratch.playOnAwake = false;
            mAudio_Scratch.loop = false;
        }

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// After 0.05 s shows the Lottery button and hides Next, the reverse of the swap in Update and
    /// BonusEffect.
    /// </summary>
    private IEnumerator OpenNextButton()
    {
        yield return new WaitForSeconds(0.05f);
        UI.Btn_Lottery.SetActive(true);
        UI.Btn_Next.SetActive(false);
    }

    /// <summary>
    /// vError indexes Const_Scratch.LuckyCardError for the message text; the box's single button
    /// runs Quit.
    /// </summary>
    public void ErrorMsg(byte vError)
    {
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(Const_Scratch.LuckyCardError[vError]), Const_Common.GetDataString(50856), Quit, true, 0f, null));
    }

    /// <summary>
    /// Closes the message box, then leaves the scratch card screen through the UI.
    /// </summary>
    private void Quit(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
        UI.ExitLuckyCard(null);
    }

    /// <summary>
    /// Destroys the current effect object at once, before the timed destroy set in Load_Effect.
    /// </summary>
    public void DestroyEffect()
    {
        Object.Destroy(mEffect);
    }

    /// <summary>
    /// The file name joins the language name, player ID and PrizeRecords, with the game type
    /// appended for every type except 1; e.g. type 3 gives …PrizeRecords3.txt. Loaded records are
    /// appended to whatever the list already holds.
    /// </summary>
    public void LoadPrizeRecord()
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Save/";
        string vSaveFileName = string.Empty;
        if(UI.GameType == 1)
            vSaveFileName = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        else
            vSaveFileName = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords{0}.txt", UI.GameType);
        
        // A null result means there is no saved file, and the list is left as it is.
        byte[] vInputByte = Tools.Load(vPath, vSaveFileName , 0, false);
        
        if (vInputByte == null)
            return;

        rSlotPrizeRecord[] vInfo;
        string vData = Encoding.UTF8.GetString(vInputByte);
        // The file holds UTF-8 text of a serialized rSlotPrizeRecord array.
        vInfo = Tools.DeserializeObject<rSlotPrizeRecord[]>(vData);

        for(int i = 0; i < vInfo.Length; i ++)
            mPrizeList.Add(vInfo[i]);
    }

    /// <summary>
    /// Writes the whole list under the same name LoadPrizeRecord reads, so the two name rules must
    /// stay identical.
    /// </summary>
    private void SavePrizeRecord()
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Save/";

        string vSaveFileName = string.Empty;
        if (UI.GameType == 1)
            vSaveFileName = Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
        else
            vSaveFileName = string.Format(Const_Common.Langeage_Name[(int)GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords{0}.txt", UI.GameType);
        
        string data = Tools.SerializeObject(mPrizeList.ToArray());
        Tools.Save(vPath, vSaveFileName, Encoding.UTF8.GetBytes(data), 0);
    }

    /// <summary>
    /// Builds one record from the server time, the card number shown on screen and vMoney, with an
    /// empty type, then saves the list.
    /// </summary>
    public void DoRecord(string vPrizeTitle , string vMoney)
    {
        string vType = string.Empty;
        string vCardNumber = string.Empty;
        string vDate = string.Empty;
        string vGetMoney = string.Empty;
      
        // Server time formatted as MM/dd HH:mm with two-digit fields; e.g. 3 March 9:05 gives
        // 03/03 09:05.
        vDate = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" +
                GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " +
                GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" +
                GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        vGetMoney = vMoney;
        vCardNumber = UI.Lbl_CardNumber.text;

        // At 1000 entries every record moves down one slot, dropping the oldest, and the new
        // record takes the last slot, so the count stays at 1000.
        if (mPrizeList.Count >= 1000)
        {
            for (int i = 0; i < mPrizeList.Count; i++)
            {
                if (i != mPrizeList.Count - 1)
                    mPrizeList[i] = mPrizeList[i + 1];
                else
                    mPrizeList[i] = new rSlotPrizeRecord(vDate, vCardNumber, vType, vMoney);
            }
        }
        else
            mPrizeList.Add(new rSlotPrizeRecord(vDate, vCardNumber, vType, vMoney));

        // The list is saved after every record.
        SavePrizeRecord();
    }

    /// <summary>
    /// Reads a card message: card number (int), total prize (int), a section count, then that many
    /// sections, each starting with a play-type byte whose layout fixes the fields that follow.
    /// Field order and sizes must match the sender exactly; a type outside 1 to 6 reads nothing
    /// further, so the next byte is taken as a new type.
    /// </summary>
    public void GetScratchInfo(ByteArrayBuffer vMsg)
    {
        int vCardNumber = vMsg.ReadInt();
        mLotterMoney = vMsg.ReadInt();
        UI.Money = mLotterMoney;
        byte vCount = vMsg.ReadByte();
        UI.Lbl_CardNumber.text = SetCardNumber(vCardNumber);

        for (int i = 0; i < vCount; i ++)
        {
            byte vPlayType = vMsg.ReadByte();
            
            if (vPlayType == 1)//User's and no user's number.
            {
                // Type 1: the comparison number, a count, then count pairs of number (byte) and
                // prize (int).
                mOtherNum = vMsg.ReadByte();
                byte vNum = vMsg.ReadByte();

                // The record is only created while its NumCount is 0, so later cards write into
                // the same Info array.
                if (playOne.NumCount == 0)
                    playOne = new rScratchPlayOne(mOtherNum , vNum);

                for (int j = 0; j < vNum; j++)
                {
                    byte vCurNum = vMsg.ReadByte();
                    int vLotteryMoney = vMsg.ReadInt();
                    playOne.Info[j] = new rScratchPlayOneInfo(vCurNum , vLotteryMoney);
                }
            }
            else if (vPlayType == 2)//Lottery_money.Lottery_money.Bonus amount.
            {
                // Type 2: a bonus-type byte that is read but not kept, a count, then that many int
                // amounts appended to playTwo.
                byte wBonusType = vMsg.ReadByte();
                mLotteryCount = vMsg.ReadByte();

                for(int j = 0 ; j < mLotteryCount; j ++)
                {
                    int vMoney = vMsg.ReadInt();
                    rScratchPlayTwoInfo vInfo = new rScratchPlayTwoInfo(vMoney);
                    playTwo.Add(vInfo);
                }
            }
            else if (vPlayType == 3)//Lottery_Number_A.Lottery_Number_B.Lottery_money.
            {
                // Type 3: a count, then per row two ushort numbers and an int prize; playThree is
                // rebuilt each time.
                mCount = vMsg.ReadByte();
                
                playThree = new rScratchPlayThree(mCount);

                for (int j = 0; j < mCount; j ++ )
                {
                    ushort NumberA = vMsg.ReadUShort();
                    ushort NumberB = vMsg.ReadUShort();
                    int Money = vMsg.ReadInt();
                    playThree.Info[j] = new rScratchPlayThreeInfo(NumberA, NumberB, Money);
                }
            }
            else if (vPlayType == 4)//Lottery_Number.Lottery_Number.My_number.Lottery_count.
            {
                // Type 4: an int, a lucky-number byte, a count, then count ushort values stored in
                // Info.
                int wMyNum = vMsg.ReadInt();
                byte vLotteryNum = vMsg.ReadByte();
                byte vLotteryCount = vMsg.ReadByte();

                playFour = new rScratchPlayFour(wMyNum , vLotteryNum, vLotteryCount);

                for (int j = 0; j < vLotteryCount; ++j)
                {
                    ushort vNum = vMsg.ReadUShort();
  
                    playFour.Info[j] = (ushort)vNum;
                }
            }
			else if (vPlayType == 5)
			{
                // Type 5: both counts first, then all lucky-number bytes, then the player number
                // and prize pairs.
                byte vLuckyNumCount = vMsg.ReadByte();
                byte vPlayerNumCount = vMsg.ReadByte();

                playFive = new rScratchPlayFive(vLuckyNumCount, vPlayerNumCount);

                for (int j = 0; j < vLuckyNumCount; j ++ )
                    playFive.LuckyNum[j] = vMsg.ReadByte();
                
                for (int j = 0; j < vPlayerNumCount; j++)
                {
                    byte vPlayerNum = vMsg.ReadByte();
                    int vMoney = vMsg.ReadInt();
                    playFive.Info[j] = new rScratchPlayFiveInfo(vPlayerNum, vMoney);
                }
			}
            else if (vPlayType == 6)
            {
                // Type 6: nine kind bytes appended to Kind; CalGemBinGo clears Kind so the next
                // card again holds exactly nine.
                if (playSix == null)
                    playSix = new rScratchPlaySix();

                for (int j = 0; j < 9; j ++ )
                    playSix.Kind.Add(vMsg.ReadByte());
            }
        }
    }

    /// <summary>
    /// Runs one automatic scratch: waits for ResetTex2d to prepare a card, pauses 0.5 s, then moves
    /// the icon through every AutoPos waypoint of this card type, hides it and calls UI.Lottery.
    /// </summary>
    public IEnumerator AutoMove()
    {
        if(!bAutoCoinEnd)
        {
            bAutoCoinEnd = true;
            while (!bNextCard)
            {
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForSeconds(0.5f);
            // AutoPos is indexed by CardType - 1, so card type 1 uses the first waypoint list.
            mAutoModeIcon.transform.localPosition = Const_Scratch.AutoPos[CardType - 1][0];
            mAutoModeIcon.SetActive(true);
            for(int i = 0; i < Const_Scratch.AutoPos[CardType - 1].Length; i ++)
            {
                TweenPosition.Begin(mAutoModeIcon, 0.2f, Const_Scratch.AutoPos[CardType - 1][i]);

                // Each leg tweens for 0.2 s and the loop waits until the icon sits exactly on the
                // waypoint before starting the next.
                while (mAutoModeIcon.transform.localPosition != Const_Scratch.AutoPos[CardType - 1][i])
                {
                    yield return new WaitForEndOfFrame();
                }
            }
            

            // Clearing bNextCard makes the next pass wait for a new card; clearing bAutoCoinEnd
            // lets it start.
            bNextCard = false;
            mAutoModeIcon.SetActive(false);
            bAutoCoinEnd = false;
            UI.Lottery(null);
        }
    }

    /// <summary>
    /// For game type 4 moves the NumberA and NumberB children of the row template to fixed
    /// positions; rows cloned from it afterwards inherit them.
    /// </summary>
    private void SetGameUnitObject()
    {
        switch (UI.GameType)
        {
            case 4:
                mTypeOnj2.transform.FindChild("NumberA").localPosition = new Vector3(45, 0, 0);
                mTypeOnj2.transform.FindChild("NumberB").localPosition = new Vector3(130, 0, 0);
                break;
	    }
    }

    /// <summary>
    /// Left-pads the number with zeros to six characters; e.g. 42 gives 000042, and numbers of six
    /// or more characters come back unchanged.
    /// </summary>
    private string SetCardNumber(int vNumber)
    {
        char[] CN_Num = vNumber.ToString().ToCharArray();
        string vCardNumberText = string.Empty;
        int vNeed0 = 6 - CN_Num.Length;

        for (int i = 0; i < vNeed0; i++)
            vCardNumberText += "0";

        return vCardNumberText += vNumber.ToString();
    }

    /// <summary>
    /// When no BoxCollider exists yet, adds one per entry of Const_Scratch.BoxCenter[mCardType]
    /// with the matching centre and size, and places the bonus panel; when one exists it does
    /// nothing, so the colliders keep the shape of the first card type.
    /// </summary>
    private void SetCard()
    {
        BoxCollider vBoxCollider = base.gameObject.GetComponent<BoxCollider>();

        if (vBoxCollider == null)
        {
            for (int i = 0; i < Const_Scratch.BoxCenter[mCardType].Length; i++)
            {
                vBoxCollider = base.gameObject.AddComponent<BoxCollider>();
                vBoxCollider.center = Const_Scratch.BoxCenter[mCardType][i];
                vBoxCollider.size = Const_Scratch.BoxSize[mCardType][i];
            }

            mPanel_Bonus.transform.localPosition = new Vector3(-40, 300, 0);
        }
    }

    /// <summary>
    /// First card: clones a container and one cell per player number with number, money and a
    /// hidden marker, then one extra cell at (0, 25) holding mOtherNum. Later cards rewrite the
    /// stored widgets from vStart, the slot after the players getting mOtherNum. A nonzero vIndex
    /// chooses the first CardObjPos slot and grows by one per cell.
    /// </summary>
    private void PlayTypeOne(int vStart = 0 , int vIndex = 0)
    {
        int j = 0;

        if (bFirstBuy)
        {
            GameObject vGameObjL1 = Object.Instantiate(mParentItem) as GameObject;
            vGameObjL1.transform.parent = mPanel_NumList.transform;
            vGameObjL1.transform.localScale = Vector3.one;
            vGameObjL1.transform.localPosition = Vector3.zero;
            vGameObjL1.name = "PlayOne";

            for (int i = 0; i < playOne.Info.Length; i++)
            {
                GameObject vGameObjL2 = Object.Instantiate(mTypeObj) as GameObject;
                vGameObjL2.transform.parent = vGameObjL1.transform;
                vGameObjL2.transform.localScale = Vector3.one;
                vGameObjL2.name = i.ToString();

                if (vIndex != 0)
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];
                else
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];

                // The clone is found by path, which works because the container and cells were
                // named PlayOne and i just above.
                UILabel vTextL2 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + i.ToString() + "/Number").GetComponent<UILabel>();
                vTextL2.text = playOne.Info[i].myNum.ToString();
                mScratchList.TypeOneList.NumberList.Add(vTextL2);

                GameObject vRedO = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + i.ToString() + "/Number/RedO");
                vRedO.SetActive(false);
                mScratchList.TypeOneList.RedOList.Add(vRedO);

                string vLotteryMoney = playOne.Info[i].lotteryMoney.ToString();
                UILabel vGLotteryMoney = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + i.ToString() + "/Money").GetComponent<UILabel>();
                vGLotteryMoney.text = "$" + vLotteryMoney;
                mScratchList.TypeOneList.MoneyList.Add(vGLotteryMoney);

                j ++;

                if (vIndex != 0)
                    vIndex++;
            }

            // The extra cell's name j equals the number of player cells, so its path follows on
            // from theirs.
            GameObject vGameObjL3 = Object.Instantiate(mTypeObj) as GameObject;
            vGameObjL3.transform.parent = vGameObjL1.transform;
            vGameObjL3.transform.localScale = Vector3.one;
            vGameObjL3.name = j.ToString();

            UILabel vTextL3 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + j.ToString() + "/Number").GetComponent<UILabel>();
            vTextL3.text = mOtherNum.ToString();
            mScratchList.TypeOneList.NumberList.Add(vTextL3);

            GameObject vRedOL3 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayOne/" + j.ToString() + "/Number/RedO");
            vRedOL3.SetActive(false);
            mScratchList.TypeOneList.RedOList.Add(vRedOL3);

            vGameObjL3.transform.localPosition = new Vector3(0, 25, 0);
        }
        else
        {
            // The refresh rewrites money without the $ prefix the first pass adds.
            for (int i = 0; i < playOne.Info.Length; i++)
            {
                mScratchList.TypeOneList.NumberList[vStart].text = playOne.Info[i].myNum.ToString();
                mScratchList.TypeOneList.RedOList[vStart].SetActive(false);
                mScratchList.TypeOneList.MoneyList[vStart].text = playOne.Info[i].lotteryMoney.ToString();
                vStart++;
            }
                
            mScratchList.TypeOneList.NumberList[vStart].text = mOtherNum.ToString();
        }
    }

    /// <summary>
    /// Money cells: number labels blank, markers moved to (0, -25), resized to 40 and hidden, all
    /// stored in TypeOneList.
    /// </summary>
    private void PlayTypeTwo(int vStart = 0, int vIndex = 0)
    {
        if (bFirstBuy)
        {
            GameObject vGameObjL1 = Object.Instantiate(mParentItem) as GameObject;
            vGameObjL1.transform.parent = mPanel_NumList.transform;
            vGameObjL1.transform.localScale = Vector3.one;
            vGameObjL1.transform.localPosition = Vector3.zero;
            vGameObjL1.name = "PlayTwo";

            for (int i = 0; i < playTwo.Count; i ++)
            {
                GameObject vGameObjL2 = Object.Instantiate(mTypeObj) as GameObject;
                vGameObjL2.transform.parent = vGameObjL1.transform;
                vGameObjL2.transform.localScale = Vector3.one;

                // vIndex 0 takes the loop index and a nonzero vIndex grows per cell, so slots
                // follow i by default; e.g. vIndex 6 with three cells uses slots 6, 7 and 8.
                if (vIndex == 0)
                    vIndex = i;

                vGameObjL2.name = i.ToString();
                vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];

                // Markers are moved and resized here only on creation; the refresh branch just
                // hides them.
                GameObject vRedO = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayTwo/" + i.ToString() + "/Number/RedO");
                vRedO.transform.localPosition = new Vector3(0, -25, 0);
                vRedO.GetComponent<UISprite>().height = 40;
                vRedO.GetComponent<UISprite>().width = 40;
                vRedO.SetActive(false);
                UILabel vGMoney = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayTwo/" + i.ToString() + "/Money").GetComponent<UILabel>();
                vGMoney.text = playTwo[i].money.ToString();
                UILabel vGNumber = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayTwo/" + i.ToString() + "/Number").GetComponent<UILabel>();
                vGNumber.text = string.Empty;
                mScratchList.TypeOneList.RedOList.Add(vRedO);
                mScratchList.TypeOneList.MoneyList.Add(vGMoney);
                mScratchList.TypeOneList.NumberList.Add(vGNumber);

                if (vIndex != 0)
                    vIndex++;
            }
        }
        else
        {
            for (int i = 0; i < playTwo.Count; i++)
            {
                mScratchList.TypeOneList.MoneyList[vStart].text = playTwo[i].money.ToString();
                mScratchList.TypeOneList.RedOList[vStart].SetActive(false);
                mScratchList.TypeOneList.NumberList[vStart].text = string.Empty;
                vStart++;
            }
        }
    }

    /// <summary>
    /// Rows cloned from mTypeOnj2 with NumberA and its marker, NumberB and money, stored in
    /// TypeTwoList.
    /// </summary>
    private void PlayTypeThree(int vStart = 0, int vIndex = 0)
    {
        if (bFirstBuy)
        {
            GameObject vGameObjL1 = Object.Instantiate(mParentItem) as GameObject;
            vGameObjL1.transform.parent = mPanel_NumList.transform;
            vGameObjL1.transform.localScale = Vector3.one;
            vGameObjL1.transform.localPosition = Vector3.zero;
            vGameObjL1.name = "PlayThree";

            for (int i = 0; i < playThree.Info.Length; i++)
            {
                GameObject vGameObjL2 = Object.Instantiate(mTypeOnj2) as GameObject;
                vGameObjL2.transform.parent = vGameObjL1.transform;
                vGameObjL2.transform.localScale = Vector3.one;
                vGameObjL2.name = i.ToString();

                // vIndex 0 places row i at slot i; a nonzero vIndex starts there and grows by one
                // per row.
                if (vIndex == 0)
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];
                else
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];

                UILabel vTextNumberA = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayThree/" + i.ToString() + "/NumberA").GetComponent<UILabel>();
                vTextNumberA.text = playThree.Info[i].NumberA.ToString();
                mScratchList.TypeTwoList.NumberAList.Add(vTextNumberA);

                GameObject vRedO = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayThree/" + i.ToString() + "/NumberA/RedO");
                vRedO.SetActive(false);
                mScratchList.TypeTwoList.NumberARedOList.Add(vRedO);
                UILabel vTextNumberB = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayThree/" + i.ToString() + "/NumberB").GetComponent<UILabel>();
                vTextNumberB.text = playThree.Info[i].NumberB.ToString();
                mScratchList.TypeTwoList.NumberBList.Add(vTextNumberB);
                UILabel vTextMoney = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayThree/" + i.ToString() + "/Money").GetComponent<UILabel>();
                vTextMoney.text = playThree.Info[i].Money.ToString();
                mScratchList.TypeTwoList.MoneyList.Add(vTextMoney);
                
                if (vIndex != 0)
                    vIndex ++;
            }
        }
        else
        {
            for (int i = 0; i < playThree.Info.Length; i++)
            {
                mScratchList.TypeTwoList.NumberAList[vStart].text = playThree.Info[i].NumberA.ToString();
                mScratchList.TypeTwoList.NumberARedOList[vStart].SetActive(false);
                mScratchList.TypeTwoList.NumberBList[vStart].text = playThree.Info[i].NumberB.ToString();
                mScratchList.TypeTwoList.MoneyList[vStart].text = playThree.Info[i].Money.ToString();
                vStart++;
            }
        }
    }

    /// <summary>
    /// Number-only cells in TypeOneList with money labels hidden and markers set to 60x60.
    /// Positions are only set when vNeedRad is true, jittered by a random integer from -15 to 14
    /// per axis; vIndex only advances in that case.
    /// </summary>
    private void PlayTypeFour(int vStart = 0, int vIndex = 0, bool vNeedRad = false)
    {
        if (bFirstBuy)
        {
            GameObject vGameObjL1 = Object.Instantiate(mParentItem) as GameObject;
            vGameObjL1.transform.parent = mPanel_NumList.transform;
            vGameObjL1.transform.localScale = Vector3.one;
            vGameObjL1.transform.localPosition = Vector3.zero;
            vGameObjL1.name = "PlayFour";

            for (int i = 0; i < playFour.Info.Length; i++)
            {
                if (vIndex == 0)
                    vIndex = i;

                GameObject vGameObjL2 = Object.Instantiate(mTypeObj) as GameObject;
                vGameObjL2.transform.parent = vGameObjL1.transform;
                vGameObjL2.transform.localScale = Vector3.one;
                vGameObjL2.name = i.ToString();

                if (vNeedRad)
                {
                    // The jitter is drawn again on each card, since the refresh branch repeats it
                    // through the cell's path.
                    float vPosX = Const_Scratch.CardObjPos[mCardType][vIndex].x + Random.Range(-15, 15);
                    float vPosY = Const_Scratch.CardObjPos[mCardType][vIndex].y + Random.Range(-15, 15);
                    vGameObjL2.transform.localPosition = new Vector3(vPosX, vPosY, 0);

                    if (vIndex != 0)
                        vIndex ++;
                }

                UILabel vTextMoney = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Money").GetComponent<UILabel>();
                vTextMoney.gameObject.SetActive(false);
                mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Number/RedO").GetComponent<UISprite>().height = 60;
                mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Number/RedO").GetComponent<UISprite>().width = 60;
                GameObject vRedO = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Number/RedO");
                vRedO.SetActive(false);

                UILabel vTextNumber = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString() + "/Number").GetComponent<UILabel>();
                vTextNumber.text = playFour.Info[i].ToString();
                mScratchList.TypeOneList.RedOList.Add(vRedO);
                mScratchList.TypeOneList.NumberList.Add(vTextNumber);
                mScratchList.TypeOneList.MoneyList.Add(vTextMoney);
            }
        }
        else
        {
            for (int i = 0; i < playFour.Info.Length; i++)
            {
                if (vIndex == 0)
                    vIndex = i;

                if (vNeedRad)
                {
                    float vPosX = Const_Scratch.CardObjPos[mCardType][vIndex].x + Random.Range(-15, 15);
                    float vPosY = Const_Scratch.CardObjPos[mCardType][vIndex].y + Random.Range(-15, 15);
                    // The refresh finds each cell by path because only the labels and markers were
                    // stored, not the cells themselves.
                    mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFour/" + i.ToString()).transform.localPosition = new Vector3(vPosX, vPosY, 0);
                
                    if (vIndex != 0)
                        vIndex ++;
                }

                mScratchList.TypeOneList.NumberList[vStart].text = playFour.Info[i].ToString();
                mScratchList.TypeOneList.RedOList[vStart].SetActive(false);
                vStart++;
            }
        }
    }

    /// <summary>
    /// Picture cells cloned from mTypeObj4: each playFour value picks the texture (value - 1 into
    /// UI.TempTexList) and the prize text (value into Const_Scratch.ChristmasMoney), so values
    /// start at 1.
    /// </summary>
    private void PlayTypeFourTex(int vStart = 0, int vIndex = 0, bool vNeedRad = false)
    {
        if (bFirstBuy)
        {
            GameObject vGameObjL1 = Object.Instantiate(mParentItem) as GameObject;
            vGameObjL1.transform.parent = mPanel_NumList.transform;
            vGameObjL1.transform.localScale = Vector3.one;
            vGameObjL1.transform.localPosition = Vector3.zero;
            vGameObjL1.name = "PlayFourTex";

            for (int i = 0; i < playFour.Info.Length; i++)
            {
                if (vIndex == 0)
                    vIndex = i;

                GameObject vGameObjL2 = Object.Instantiate(mTypeObj4) as GameObject;
                vGameObjL2.transform.parent = vGameObjL1.transform;
                vGameObjL2.transform.localScale = Vector3.one;
                vGameObjL2.name = i.ToString();

                if (vIndex == 0)
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];
                else
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];

                UITexture vTextureL2 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFourTex/" + i.ToString() + "/Tex").GetComponent<UITexture>();
                // A value of 0 would give index -1 here.
                vTextureL2.mainTexture = UI.TempTexList[playFour.Info[i] - 1];

                UILabel vText = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFourTex/" + i.ToString() + "/Money").GetComponent<UILabel>();
                vText.text = Const_Scratch.ChristmasMoney[playFour.Info[i]];

                GameObject vRedO = UI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFourTex/" + i.ToString() + "/Money/RedO");
                vRedO.SetActive(false);

                mScratchList.TypeFourList.Money.Add(vText);
                mScratchList.TypeFourList.RedO.Add(vRedO);
                mScratchList.TypeFourList.TexKind.Add(vTextureL2);
                
                if (vIndex != 0)
                    vIndex++;
            }
        }
        else
        {
            for (int i = 0; i < playFour.Info.Length; i++)
            {
                mScratchList.TypeFourList.TexKind[vStart].mainTexture = UI.TempTexList[playFour.Info[i] - 1];
                mScratchList.TypeFourList.RedO[vStart].SetActive(false);
                mScratchList.TypeFourList.Money[vStart].text = Const_Scratch.ChristmasMoney[playFour.Info[i]];
                vStart++;
            }
        }
    }

    /// <summary>
    /// Lays out lucky numbers first, then player number and prize pairs, as one run of cells;
    /// vDataStock walks Info once the lucky cells are done. E.g. 2 lucky and 3 player numbers give
    /// cells 0 and 1 with no money and cells 2 to 4 for players.
    /// </summary>
    private void PlayTypeFive(int vStart = 0, int vIndex = 0)
    {
        if (bFirstBuy)
        {
            GameObject vGameObjTw0L1 = Object.Instantiate(mParentItem) as GameObject;
            vGameObjTw0L1.transform.parent = mPanel_NumList.transform;
            vGameObjTw0L1.transform.localScale = Vector3.one;
            vGameObjTw0L1.transform.localPosition = Vector3.zero;
            vGameObjTw0L1.name = "PlayFive";
            int vDataStock = 0;

            for (int i = 0; i < playFive.LuckyNumCount + playFive.Info.Length; i++)
            {
                GameObject vGameObjL2 = Object.Instantiate(mTypeObj) as GameObject;
                vGameObjL2.transform.parent = vGameObjTw0L1.transform;
                vGameObjL2.transform.localScale = Vector3.one;
                vGameObjL2.name = i.ToString();

                if (vIndex != 0)
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];
                else
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];

                string vNumber = string.Empty;
                string vMoney = string.Empty;

                // Lucky cells get an empty money label.
                if (i < playFive.LuckyNumCount)
                    vNumber = playFive.LuckyNum[i].ToString();
                else
                {
                    vNumber = playFive.Info[vDataStock].PlayerNum.ToString();
                    vMoney = playFive.Info[vDataStock].Money.ToString();
                    vDataStock ++;
                }

                UILabel vTextL2 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFive/" + i.ToString() + "/Number").GetComponent<UILabel>();
                vTextL2.text = vNumber;

                GameObject vPanelRedO = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFive/" + i.ToString() + "/Number/RedO");
                vPanelRedO.GetComponent<UISprite>().height = 40;
                vPanelRedO.GetComponent<UISprite>().width = 40;
                vPanelRedO.SetActive(false);

                UILabel vTextL3 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFive/" + i.ToString() + "/Money").GetComponent<UILabel>();
                vTextL3.text = vMoney;
                mScratchList.TypeOneList.MoneyList.Add(vTextL3);
                mScratchList.TypeOneList.RedOList.Add(vPanelRedO);
                mScratchList.TypeOneList.NumberList.Add(vTextL2);

                if (vIndex != 0)
                    vIndex++;
            }
        }
        else
        {
            int vDataStock = 0;

            for (int i = 0; i < playFive.LuckyNumCount + playFive.Info.Length; i++)
            {
                string vNumber = string.Empty;
                string vMoney = string.Empty;

                if (i < playFive.LuckyNumCount)
                    vNumber = playFive.LuckyNum[i].ToString();
                else
                {
                    vNumber = playFive.Info[vDataStock].PlayerNum.ToString();
                    vMoney = playFive.Info[vDataStock].Money.ToString();
                    vDataStock ++;
                }

                mScratchList.TypeOneList.NumberList[vStart].text = vNumber;
                mScratchList.TypeOneList.MoneyList[vStart].text = vMoney;
                mScratchList.TypeOneList.RedOList[vStart].SetActive(false);
                vStart++;
            }
        }
    }

    /// <summary>
    /// Picture version in TypeFourList: each value picks its texture as value - 1 into
    /// UI.TempTexList, and player cells show their prize.
    /// </summary>
    private void PlayTypeFiveTex(int vStart = 0, int vIndex = 0)
    {
        if (bFirstBuy)
        {
            GameObject vGameObjTw0L1 = Object.Instantiate(mParentItem) as GameObject;
            vGameObjTw0L1.transform.parent = mPanel_NumList.transform;
            vGameObjTw0L1.transform.localScale = Vector3.one;
            vGameObjTw0L1.transform.localPosition = Vector3.zero;
            vGameObjTw0L1.name = "PlayFiveTex";

            for (int i = 0; i < playFive.LuckyNumCount + playFive.PlayerNumCount; i++)
            {
                GameObject vGameObjL2 = Object.Instantiate(mTypeObj4) as GameObject;
                vGameObjL2.transform.parent = vGameObjTw0L1.transform;
                vGameObjL2.transform.localScale = Vector3.one;
                vGameObjL2.name = i.ToString();

                if (vIndex == 0)
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][i];
                else
                    vGameObjL2.transform.localPosition = Const_Scratch.CardObjPos[mCardType][vIndex];

                UITexture vTextL2 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFiveTex/" + i.ToString() + "/Tex").GetComponent<UITexture>();
                UILabel vTextL3;

                // On creation only cell 0 shows the lucky picture and cell i shows player i - 1,
                // so player cells start at index 1.
                if (i == 0)
                {
                    vTextL2.mainTexture = UI.TempTexList[playFive.LuckyNum[0] - 1];
                    vTextL3 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFiveTex/" + i.ToString() + "/Money").GetComponent<UILabel>();
                    vTextL3.text = string.Empty;
                }
                else
                {
                    vTextL2.mainTexture = UI.TempTexList[playFive.Info[i - 1].PlayerNum - 1];
                    vTextL3 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFiveTex/" + i.ToString() + "/Money").GetComponent<UILabel>();
                    vTextL3.text = playFive.Info[i - 1].Money.ToString();
                }
                
                GameObject vRedOL3 = UI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlayFiveTex/" + i.ToString() + "/Money/RedO");
                vRedOL3.SetActive(false);
                mScratchList.TypeFourList.Money.Add(vTextL3);
                mScratchList.TypeFourList.RedO.Add(vRedOL3);
                mScratchList.TypeFourList.TexKind.Add(vTextL2);               
            
                if (vIndex != 0)
                    vIndex++;
            }
        }
        else
        {
            for (int i = 0; i < playFive.LuckyNumCount + playFive.PlayerNumCount; i++)
            {
                // On refresh every cell below LuckyNumCount shows LuckyNum[0] and players start at
                // index LuckyNumCount.
                if (i < playFive.LuckyNumCount)
                    mScratchList.TypeFourList.TexKind[vStart].mainTexture = UI.TempTexList[playFive.LuckyNum[0] - 1];
                else
                {
                    mScratchList.TypeFourList.TexKind[vStart].mainTexture = UI.TempTexList[playFive.Info[i - playFive.LuckyNumCount].PlayerNum - 1];
                    mScratchList.TypeFourList.Money[vStart].text = playFive.Info[i - playFive.LuckyNumCount].Money.ToString();
                }
                
                mScratchList.TypeFourList.RedO[vStart].SetActive(false);
                vStart++;
            }
        }
    }

    /// <summary>
    /// One 3x3 grid cloned from mTypeObj3: the nine Tex children get textures by kind (kind - 1
    /// into UI.TempTexList), and the first eight Line children are stored hidden for CalGemBinGo.
    /// </summary>
    private void PlayTypeSix(int vStart = 0, int vIndex = 0)
    {
        if (bFirstBuy)
        {
            GameObject vGameObjTw0L1 = Object.Instantiate(mParentItem) as GameObject;
            vGameObjTw0L1.transform.parent = mPanel_NumList.transform;
            vGameObjTw0L1.transform.localScale = Vector3.one;
            vGameObjTw0L1.transform.localPosition = Vector3.zero;
            vGameObjTw0L1.name = "PlaySix";

            GameObject vGameObjL2 = Object.Instantiate(mTypeObj3) as GameObject;
            vGameObjL2.transform.parent = vGameObjTw0L1.transform;
            vGameObjL2.transform.localScale = Vector3.one;
            vGameObjL2.name = "0";
            vGameObjL2.transform.localPosition = Vector3.zero;

            for (int i = 0; i < playSix.Kind.Count; i++)
            {
                UITexture vTextureL4 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlaySix/0/TexContainer/Tex" + i.ToString()).GetComponent<UITexture>();
                vTextureL4.mainTexture = UI.TempTexList[playSix.Kind[i] - 1];
                mScratchList.TypeThreeList.GemKind.Add(vTextureL4);
                
                // Only eight lines exist (three rows, three columns, two diagonals), so the ninth
                // kind has no matching line.
                if(i < 8)
                {
                    GameObject vGameObjL5 = mUI.FindChild("Panel_Scratch/InfoContainer/GameUnit/GameNumber/PlaySix/0/LinkContainer/Line" + i.ToString());
                    mScratchList.TypeThreeList.Line.Add(vGameObjL5);
                    vGameObjL5.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < playSix.Kind.Count; i++)
            {
                mScratchList.TypeThreeList.GemKind[vStart].mainTexture = UI.TempTexList[playSix.Kind[i] - 1];

                if (i < 8)
                    mScratchList.TypeThreeList.Line[vStart].SetActive(false);

                vStart ++;
            }
        }
    }

    private void SetComment()
    {
        // 设置修改的位置
        int vCount = 0;
        int vHeight = 40;

        UILabel vTitleName      = mUI.FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/CardName").GetComponent<UILabel>();
        UILabel vTitlecount     = mUI.FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase/LastCount").GetComponent<UILabel>();
        vTitleName.gameObject.transform.localPosition   = new Vector3(150, 210, 0);
        vTitlecount.gameObject.transform.localPosition  = new Vector3(150, 170, 0);

        GameObject vItem = mUI.FindChild("Panel_Scratch/ItemContainer/Item_Comment");
        GameObject vPanel = mUI.FindChild("Panel_Scratch/InfoContainer/Panel_Comment/CommentBase");
        rLuckyCardComment vCommentData = new rLuckyCardComment();

        for (int i = 0; i < GameInfo.DataMgr.Data_LuckyCardComment.Count; i ++)
        {
            vCommentData = GameInfo.DataMgr.Data_LuckyCardComment.GetDataByIndex(i);

            // Rows of other game types are skipped, and vCount only grows for matches, so the
            // lines stack without gaps.
            if (vCommentData.CardIndex == (byte)UI.GameType)
            {
                if(vCommentData.CardName != string.Empty)
                    vTitleName.text = Const_Common.GetDataGameString(vCommentData.CardName);

                if(vCommentData.CardCount != string.Empty)
                    vTitlecount.text = Const_Common.GetDataGameString(vCommentData.CardCount);

                GameObject vInstantiateObject = Object.Instantiate(vItem) as GameObject;
                vInstantiateObject.transform.parent = vPanel.transform;
                vInstantiateObject.transform.localScale = Vector3.one;
                // x 435 and the 40-unit step place each line inside CommentBase.
                vInstantiateObject.transform.localPosition = new Vector3(435, 135 - vHeight * vCount, 0);
                vInstantiateObject.name = vCount.ToString();

                vInstantiateObject.transform.FindChild("Comment").GetComponent<UILabel>().text = Const_Common.GetDataGameString(vCommentData.Name);
                vInstantiateObject.transform.FindChild("LotteryMoney").GetComponent<UILabel>().text = vCommentData.Price;
                vInstantiateObject.transform.FindChild("Count").GetComponent<UILabel>().text = Const_Common.GetDataGameString(vCommentData.LotteryCount);

                vCount++;
            }
        }
    }
}
