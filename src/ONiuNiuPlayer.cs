/*
 * Drives one seat's card-table display. Awake finds every child widget by path and hides it; after
 * that, the table code calls in to move cards, chips and result art. Dealing runs as a small state
 * machine ticked from Update: CardsBeginMove flies one card in, then DoDealCard shows and spreads
 * all five cards and reveals the first two faces. Once results arrive, SetFinalCard shows the
 * faces and the hand-type art, SetWinLostEff and SetMoneyChange play the win or loss and move the
 * bet chips, and SetGameEnd settles the money label and clears the result art. All positions come
 * from per-direction tables picked in SetDirection, so they stay at zero until Direction is set,
 * while textures, sounds and timings come from the shared UI base.
 */
using UnityEngine;
using System.Collections;

//牛牛玩家UI
public class ONiuNiuPlayer : MonoBehaviour
{
	/// <summary>
	/// Looked up once in Awake from the UI manager; every access to textures, sounds, timings and
	/// MineSeatIdx goes through its NiuNiuBase.
	/// </summary>
	protected TUI_NiuNiu mUI;									// UI:NiuNiu

	private rJoinTablePlayer mPlayerData;						// 玩家資料
	private OUISymbol mPlayerIcon;								// 玩家圖示
	private rCardData_Niu mCardData;								// 卡牌資料
	private rCardObj_Niu mPlayerCard;							// 玩家牌
	private rNNCompareType mPlayerTotal;						// 玩家牌型
	/// <summary>
	/// Sizes both chip loops, so Awake expects children Chip_1 through Chip_10 under each of the
	/// two chip stacks.
	/// </summary>
	public readonly byte mMaxBetChipNum = 10;					// 下注籌碼最大數量
	/// <summary>
	/// Awake expects children Card1 to Card5 under Deck1, and every card loop runs over these five
	/// slots.
	/// </summary>
	public readonly byte MAX_CardNum = 5;						// 最大卡牌數量
	private readonly float MAX_MoneyChangeTime = 1.0f;			// 金額輸贏秀出時間
	private readonly float MAX_MoneyBackTime = 0.7f;			// 贏得籌碼回來時間
	private readonly float MAX_FlowerShowTime = 2.5f;			// 特殊牌型秀出時間
	private Vector3 mCardTarget = Vector3.zero;					// 卡牌站位		
	private Vector3 mCardBegin = Vector3.zero;					// 發牌起始位置
	private Vector3 mChipStartPos = Vector3.zero;				// 籌碼集中位置
	private Vector3 mChipWinPos = Vector3.zero;					// 籌碼集中贏位置
	private Vector3 mChipLostPos = Vector3.zero;				// 籌碼集中輸位置
	private Vector3 mDealCardMove = Vector3.zero;				// 給牌移動位置
	private Vector3 mBackCardMove = Vector3.zero;				// 回收牌隱藏移動位置
	
	private UILabel mlbMoney;                                   // 金額
	private UILabel mlbBetValue;                                // 下注的錢
	private UILabel mlbNickName;								// 玩家名稱
	/// <summary>
	/// Any negative value means no delayed effect is pending; CheckPokerType arms it with a
	/// positive delay and Update counts it down.
	/// </summary>
	private float mSoundTime = -11;                               //特殊牌型發語音延遲時間
	private UISprite[] mContiWin;									// 連勝
	private byte mDirection;									// 玩家站位方向
	private float mDiffPosX;									// 與960的差距
	/// <summary>
	/// Set to MAX_FlowerShowTime whenever the flower is shown; Update hides the flower once this
	/// reaches zero.
	/// </summary>
	private float mFlowerTime;									// 花的時間
	/// <summary>
	/// Shared countdown for the deal phases in DoDealCard, holding the remaining tween time of the
	/// current phase.
	/// </summary>
	private float mKegTime;										// 計時器
	/// <summary>
	/// Deal phase: 0 idle, 1 first card flying in, 2 about to spread, 3 spreading. Only
	/// CardsBeginMove leaves 0, and SetCardsPos forces it back to 0.
	/// </summary>
	private byte mNowDealCard;									// 現在發牌情況

	// 玩家資料
	public rJoinTablePlayer PlayerData {
		get { return mPlayerData; }
		// Goes through SetPlayerData, so assigning also refreshes the name, bet and money labels.
		set { SetPlayerData(value); }
	}
	// 玩家圖示
	public OUISymbol PlayerIcon {
		get { return mPlayerIcon; }
		set { mPlayerIcon = value; }
	}
	// 卡牌資料
	public rCardData_Niu CardData {
		get { return mCardData; }
		set { mCardData = value; }
	}
	// 玩家牌
	public rCardObj_Niu PlayerCard {
		get { return mPlayerCard; }
		set { mPlayerCard = value; }
	}
	// 玩家牌型
	public rNNCompareType PlayerTotal {
		get { return mPlayerTotal; }
		set { mPlayerTotal = value; }
	}
	// UI牛牛
	public TUI_NiuNiu NiuNiuUI {
		get { return mUI; }
	}
	// 玩家站位方向
	public byte Direction {
		get { return mDirection; }
		// Goes through SetDirection, so every position field is recomputed from the tables for the
		// new seat.
		set { SetDirection(value); }
	}

	/// <summary>
	/// Resolves every child widget by path and puts it in its hidden starting state; each lookup is
	/// dereferenced at once, so a missing child path throws here.
	/// </summary>
	protected virtual void Awake() {
		mUI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
		mCardData = new rCardData_Niu();
		mPlayerCard = new rCardObj_Niu();
		mPlayerData = new rJoinTablePlayer();
		mPlayerTotal = new rNNCompareType();
		mPlayerIcon = transform.FindChild("Icon").gameObject.AddComponent<OUISymbol>();
		
        //牌子   
		for(int i = 0; i < MAX_CardNum; i++) {
			mPlayerCard.Card_Tex[i] = transform.FindChild("Deck1/Card" + (i + 1)).GetComponent<UITexture>();
			mPlayerCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)Const_NiuNiu.POKER_ORISIZE.x;
			mPlayerCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)Const_NiuNiu.POKER_ORISIZE.y;
			mPlayerCard.Card_Tex[i].transform.localPosition = new Vector3(0, 0, 0);
			// Card depths are 4, 6, 8, 10 and 12, which leaves an odd depth above each card for
			// the frame that SetFinalCard places at card depth + 1.
			mPlayerCard.Card_Tex[i].depth = (i + 1) * 2 + 2;
			mPlayerCard.Card_Tex[i].gameObject.SetActive(false);
		}
		mPlayerCard.Card_Frame = transform.Find("Deck1/CardFame/Card_Fame").GetComponent<UISprite>();
		mPlayerCard.Card_Frame.enabled = false;

        //牌型
        mPlayerCard.Card_Type = transform.FindChild("Deck1/CardTypeArt" + GameInfo.RoleMgr.LanguageString).gameObject;
		mPlayerCard.Card_Type.transform.localScale = Vector3.one;
		mPlayerCard.Card_Type.transform.FindChild("DimNiuNiu").gameObject.SetActive(true);
		mPlayerCard.Card_Type.transform.FindChild("DimNiuNiu/UIB_ef_02").gameObject.GetComponent<Renderer>().sortingOrder = 1;
		mPlayerCard.Card_Type.SetActive(false);
		//勝利
		mPlayerCard.Card_Win = transform.FindChild("Deck1/WinArt").gameObject;
		mPlayerCard.Card_Win.transform.FindChild("WIN/UIB_ef_01").gameObject.GetComponent<Renderer>().sortingOrder = 1;
		mPlayerCard.Card_Win.transform.localScale = new Vector3(2f, 2f, 2f);
		mPlayerCard.Card_Win.SetActive(false);
		// Both the win and lose animations are set to loop at half speed from time zero; later
		// code only toggles their objects on and off.
		Animation winAnim = mPlayerCard.Card_Win.GetComponent<Animation>();
		AnimationState winEffFire = winAnim["UIB_Win"];
		winEffFire.speed = 0.5f;
		winEffFire.time = 0;
		winAnim.Play("UIB_Win");
		winAnim.wrapMode = WrapMode.Loop;
		//輸
		mPlayerCard.Card_Lose = transform.FindChild("Deck1/LoseArt").gameObject;
		mPlayerCard.Card_Lose.transform.FindChild("Lost/UIB_ef_04").gameObject.GetComponent<Renderer>().sortingOrder = 1;
		mPlayerCard.Card_Lose.transform.localScale = new Vector3(2f, 2f, 2f);
		mPlayerCard.Card_Lose.SetActive(false);
		Animation loseAnim = mPlayerCard.Card_Lose.GetComponent<Animation>();
		AnimationState loseEffFire = loseAnim["UIB_Lost"];
		loseEffFire.speed = 0.5f;
		loseEffFire.time = 0;
		loseAnim.Play("UIB_Lost");
		loseAnim.wrapMode = WrapMode.Loop;
						
		//牌型
		mPlayerCard.Card_Kind = transform.FindChild("DrawWord").GetComponent<UISprite>();
		mPlayerCard.Card_Kind.gameObject.SetActive(false);

		//花朵
		mPlayerCard.Special_Flower = transform.FindChild("Flower").gameObject;
		mPlayerCard.Special_Flower.SetActive(false);
		Animation flowerAnim = mPlayerCard.Special_Flower.GetComponent<Animation>();
		flowerAnim.wrapMode = WrapMode.Loop;

		// 點數
		mPlayerCard.Card_Point[0] = transform.FindChild("Points/Num").GetComponent<UISprite>();
		mPlayerCard.Card_Point[1] = transform.FindChild("Points/Point").GetComponent<UISprite>();
		mPlayerCard.Card_Point[0].gameObject.SetActive(false);
		mPlayerCard.Card_Point[1].gameObject.SetActive(false);
		
		// 移動籌碼
		mPlayerCard.Card_MoveChip = transform.FindChild("Deck1/MoveChip").gameObject;
		mPlayerCard.Card_DoubleChip = transform.FindChild("Deck1/MoveChip2").gameObject;
		for(int i = 0; i < mMaxBetChipNum; i++) {
            
			mPlayerCard.Card_MoveChip_Sprite[i] = mPlayerCard.Card_MoveChip.transform.FindChild("Chip_" + (i + 1)).GetComponent<UISprite>();
			// Chip depths run from 4 to 13 in stack order.
			mPlayerCard.Card_MoveChip_Sprite[i].depth = 4 + i;
			mPlayerCard.Card_MoveChip_Sprite[i].gameObject.SetActive(false);
			mPlayerCard.Card_DoubleChip_Sprite[i] = mPlayerCard.Card_DoubleChip.transform.FindChild("Chip_" + (i + 1)).GetComponent<UISprite>();
			mPlayerCard.Card_DoubleChip_Sprite[i].depth = 4 + i;
			mPlayerCard.Card_DoubleChip_Sprite[i].gameObject.SetActive(false);
		}
		// The double stack stays hidden until SetDoubleChip turns it on.
		mPlayerCard.Card_DoubleChip.SetActive(false);

		// 贏　當下
		mPlayerCard.Card_MoneyChange = transform.FindChild("Deck1/MoneyChange").GetComponent<UILabel>();
		mPlayerCard.Card_MoneyChange.text = string.Empty;
		mPlayerCard.Card_MoneyChange.depth = 32;
		
        //連勝
        mPlayerCard.Card_WinCount = transform.FindChild("ContinuousWin").gameObject;
		// Four sprite slots: a two-digit streak in SetContiWin needs all four, so the last one
		// starts hidden.
		mContiWin = new UISprite[4];
		mContiWin[0] = mPlayerCard.Card_WinCount.transform.FindChild("WIN/W").GetComponent<UISprite>();
		mContiWin[1] = mPlayerCard.Card_WinCount.transform.FindChild("WIN/I").GetComponent<UISprite>();
		mContiWin[2] = mPlayerCard.Card_WinCount.transform.FindChild("WIN/N").GetComponent<UISprite>();
		mContiWin[3] = mPlayerCard.Card_WinCount.transform.FindChild("WIN/!").GetComponent<UISprite>();
		mContiWin[3].enabled = false;
		mContiWin[3].gameObject.SetActive(false);
		mPlayerCard.Card_WinCount.SetActive(false);
		
        //金額
        mlbMoney = transform.FindChild("Money/Value").GetComponent<UILabel>();
		mlbBetValue = transform.FindChild("BetValue").GetComponent<UILabel>();
        mlbBetValue.gameObject.SetActive(false);
		mlbNickName = transform.FindChild("Name").GetComponent<UILabel>();
			
	}

	protected virtual void Start() {
		// Direction is set before Start, when mDiffPosX was still 0, so SetDirection runs again
		// after the shift for the deal, collect and pot positions.
		if(GameInfo.UIMgr.GameScreenSize.x > 960) {
			if(Direction == 1 || Direction == 2) {
				// Example: a width of 1280 gives mDiffPosX = 160, so seats 1 and 2 move 160 left;
				// at 960 or less nothing moves and the offset stays 0.
				mDiffPosX = (GameInfo.UIMgr.GameScreenSize.x - 960) / 2;
				transform.localPosition += new Vector3(-mDiffPosX, 0, 0);
				SetDirection(mDirection);
			} else if(Direction == 4 || Direction == 5) {
				// Here the offset is negative, so seats 4 and 5 move right by the same amount.
				mDiffPosX = -(GameInfo.UIMgr.GameScreenSize.x - 960) / 2;
				transform.localPosition += new Vector3(-mDiffPosX, 0, 0);
				SetDirection(mDirection);
			}
		}
	}

	/// <summary>
	/// Runs each frame: advances dealing, times out the flower and fires the delayed follow-up
	/// sound.
	/// </summary>
	protected virtual void Update() {
		DoDealCard();
		// 花
		if(mPlayerCard.Special_Flower.activeSelf) {
			mFlowerTime -= Time.deltaTime;
			if(mFlowerTime <= 0) { 
				mPlayerCard.Special_Flower.SetActive(false);
			}
		} 

        if (mSoundTime >= 0)
        {
            mSoundTime -= Time.deltaTime;
            // Only the step from non-negative to negative fires; resetting to -11 keeps this block
            // idle until CheckPokerType arms it again.
            if (mSoundTime < 0)
            {
                mSoundTime = -11;

                // Each follow-up effect plays only if its matching voice clip is still playing
                // when the delay ends.
                if (NiuNiuUI.NiuNiuBase.mAud_10DNiuNiu.isPlaying)
                {
                    NiuNiuUI.NiuNiuBase.mAud_DiaNiuEffect.Play();
                }

                if (NiuNiuUI.NiuNiuBase.mAud_10NiuNiu.isPlaying)
                {
                    NiuNiuUI.NiuNiuBase.mAud_NorNiuEffect.Play();
                }
            }
        }
    }

	/// <summary>
	/// Each phase hands over to the next. Phase 1 waits out the fly-in, phase 2 starts all spread
	/// tweens in one frame, and phase 3 waits out the spread and settles the cards.
	/// </summary>
	private void DoDealCard() {
        //偵測牌子發放
		if(mNowDealCard == 1) {
			mKegTime -= Time.deltaTime;
			if (mKegTime <= 0) {
				mKegTime = 0;
				mNowDealCard = 2;
				for (int i = 0; i < MAX_CardNum; i++)
				{
					// All five cards appear stacked on the seat's target point, where the first
					// card landed, before they spread.
					mPlayerCard.Card_Tex[i].transform.localPosition = mCardTarget;
					mPlayerCard.Card_Tex[i].gameObject.SetActive(true);
				}
			}
		} else if(mNowDealCard == 2) {
			mNowDealCard = 3;
			for( int i = 0; i < MAX_CardNum; i ++ ) {
				// Each card slides to its own offset in POKER_FIVECARDSPOS, so slot i ends at
				// mCardTarget plus that offset.
				TweenPosition.Begin(mPlayerCard.Card_Tex[i].gameObject, NiuNiuUI.NiuNiuBase.MAX_CardScatterTime, mCardTarget + Const_NiuNiu.POKER_FIVECARDSPOS[i]);
			}
			mKegTime = NiuNiuUI.NiuNiuBase.MAX_CardScatterTime;
		} else if(mNowDealCard == 3) {
			mKegTime -= Time.deltaTime;
			if (mKegTime <= 0) {
				// Snaps each card onto its final slot and shows any hidden one; SetCardsPos also
				// sets the phase to 0, as the next lines do.
				SetCardsPos();
				mKegTime = 0;
				mNowDealCard = 0;
				
				// Only the first two cards get faces from CardData.Cards; the other three keep
				// their current texture, which HidePlayInfo and TurnBackCards set to texture 0.
				for( byte i = 0; i < 2; i++) {
					SetPokerCard(i, mCardData.Cards[i]);
				}
			}
		}
	}

	/// <summary>
	/// Keeps the passed object itself as mPlayerData, so later calls to SetHaveMoney and
	/// ClearPlayInfo change that same object.
	/// </summary>
	public void SetPlayerData(rJoinTablePlayer vData) {
		mPlayerData = vData;
		mlbNickName.text = vData.NickName;
		mlbBetValue.text = string.Empty;
		SetHaveMoney(vData.Money);
		
		// 如果是玩家位置的話，隱藏圖示與名稱
        if (vData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
        {
            mPlayerIcon.gameObject.SetActive(false);
            mlbNickName.gameObject.SetActive(false);
        }
	}

	/// <summary>
	/// Clears the current data objects in place through the properties instead of replacing them.
	/// </summary>
	public void ClearPlayInfo() {
		PlayerData.Clear();
		CardData.Clear();
		PlayerTotal.Clear();
	}

	public void HidePlayInfo() {
		// Seat index 0 is treated as an empty seat and left untouched.
		if (mPlayerData.SeatIdx == 0)
			return;

		for(int i = 0; i < MAX_CardNum; i++) {
			mPlayerCard.Card_Tex[i].gameObject.SetActive(false);
			mPlayerCard.Card_Tex[i].transform.localPosition = mCardTarget;

			//大小設定
			float w = Const_NiuNiu.POKER_ORISIZE.x * Const_NiuNiu.POKER_Scale;
			float h = Const_NiuNiu.POKER_ORISIZE.y * Const_NiuNiu.POKER_Scale;
			if (mPlayerData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
			{
				w = Const_NiuNiu.POKER_ORISIZE.x;
				h = Const_NiuNiu.POKER_ORISIZE.y;
			}
			mPlayerCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)(w);
			mPlayerCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)(h);

			mPlayerCard.Card_Tex[i].mainTexture = NiuNiuUI.NiuNiuBase.PokeCard_Tex[0].mainTexture;
		}
		mPlayerCard.Card_Frame.enabled = false;
		mPlayerCard.Card_Type.SetActive(false);
		mPlayerCard.Card_Win.SetActive(false);
		mPlayerCard.Card_Lose.SetActive(false);
		mPlayerCard.Card_Kind.gameObject.SetActive(false);
		mPlayerCard.Special_Flower.SetActive(false);
		mPlayerCard.Card_Point[0].gameObject.SetActive(false);
		mPlayerCard.Card_Point[1].gameObject.SetActive(false);
		// The chip stack returns to its start point, so the next BetMoveChip and SetDoubleChip
		// begin from there.
		mPlayerCard.Card_MoveChip.transform.localPosition = mChipStartPos;
		mPlayerCard.Card_DoubleChip.SetActive(false);
		for(int i = 0; i < mMaxBetChipNum; i++) {
			mPlayerCard.Card_MoveChip_Sprite[i].gameObject.SetActive(false);
			mPlayerCard.Card_DoubleChip_Sprite[i].gameObject.SetActive(false);
		}
		// Puts the money text back at its resting spot, the point that the jump coroutines tween
		// up from.
		mPlayerCard.Card_MoneyChange.transform.localPosition = new Vector3(0, 15f, 0);

		mPlayerCard.Card_WinCount.SetActive(false);
	}

	public void SetHaveMoney(int vMoney) {
		// Also writes the amount into mPlayerData, so SetGameEnd adds winnings to this stored
		// value.
		mPlayerData.Money = vMoney;
		mlbMoney.text = vMoney.ToString();
	}

	public void SetBetMoney(int vMoney) {
		if (vMoney > 0) {
			mCardData.BetMoney = vMoney;
			mlbBetValue.text = mCardData.BetMoney.ToString();
            // Amounts below 1,000,000 print in full; larger ones print whole thousands followed by
            // K, so 2,500,000 shows 2500K and 1,234,567 shows 1234K.
            if (vMoney / 1000 < 1000)
            {
                mlbBetValue.text = vMoney.ToString();
            }
            else 
            {
                mlbBetValue.text = (vMoney / 1000) +"K";
            }
            if (!mlbBetValue.gameObject.activeSelf)
			    mlbBetValue.gameObject.SetActive(true);
		} else {
			// Zero or a negative amount clears the stored bet and hides the label; SetGameEnd uses
			// this to reset it.
			mCardData.BetMoney = 0;
			mlbBetValue.text = string.Empty;
			mlbBetValue.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// vIndex must be a card slot from 0 to 4, and vCard is used directly as an index into the
	/// shared PokeCard_Tex table.
	/// </summary>
	public void SetPokerCard(byte vIndex, byte vCard) {
		mPlayerCard.Card_Tex[vIndex].mainTexture = NiuNiuUI.NiuNiuBase.PokeCard_Tex[vCard].mainTexture;
	}

	/// <summary>
	/// Needs PlayerTotal filled with five card codes, a compare kind and a point. It reveals all
	/// five faces, enlarges the last two, frames the highest card and then shows the hand type.
	/// </summary>
	public void SetFinalCard() {
		//設定單張
		float vMax = 0;
		byte vMaxIndex = 0;
		for(byte i = 0; i < MAX_CardNum; i++) {
			SetPokerCard(i, mPlayerTotal.mGotCardInfo[i]);
			// Strict greater-than keeps the earliest card among equal weights; if no weight
			// exceeds 0, the frame goes on card 0.
			if (Const_NiuNiu.POKER_WEIGHT[mPlayerTotal.mGotCardInfo[i]] > vMax) {
				vMaxIndex = i;
				vMax = Const_NiuNiu.POKER_WEIGHT[mPlayerTotal.mGotCardInfo[i]];
			}
		}

		//設定位置與大小
		Vector3 vMovePos = new Vector3(10, 0, 0);
		// The last two cards move 10 units right of their spread slots and grow to the big size,
		// so they stand apart from the first three.
		for ( byte i = 3; i < MAX_CardNum; i++ )
		{
			mPlayerCard.Card_Tex[i].transform.localPosition = mCardTarget + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vMovePos;
			float w = Const_NiuNiu.POKER_BIGSIZE.x * Const_NiuNiu.POKER_Scale;
			float h = Const_NiuNiu.POKER_BIGSIZE.y * Const_NiuNiu.POKER_Scale;
			if (mPlayerData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
			{
				w = Const_NiuNiu.POKER_BIGSIZE.x;
				h = Const_NiuNiu.POKER_BIGSIZE.y;
			}
			mPlayerCard.Card_Tex[i].GetComponent<UIWidget>().width = (int)(w);
			mPlayerCard.Card_Tex[i].GetComponent<UIWidget>().height = (int)(h);

		}
				
		// The frame sits one depth above the chosen card and copies its position and size, so it
		// matches the enlarged size when that card is index 3 or 4.
		mPlayerCard.Card_Frame.depth = mPlayerCard.Card_Tex[vMaxIndex].depth+1;
		mPlayerCard.Card_Frame.transform.localPosition = mPlayerCard.Card_Tex[vMaxIndex].transform.localPosition;
		mPlayerCard.Card_Frame.width = mPlayerCard.Card_Tex[vMaxIndex].GetComponent<UIWidget>().width;
		mPlayerCard.Card_Frame.height = mPlayerCard.Card_Tex[vMaxIndex].GetComponent<UIWidget>().height; 
		// The frame shows only when the hand has a compare kind and its compare point equals the
		// banker's.
		if (mPlayerTotal.mCompareKind != (byte)Const_NiuNiu.ENiuCardType.ENNCompareKind_None && NiuNiuUI.NiuNiuBase.BankTotal.mComparePoint == mPlayerTotal.mComparePoint) {
			mPlayerCard.Card_Frame.enabled = true;
		}

		CheckPokerType();
	}

	private void CheckPokerType() {
		// Shows the hand-type art for the compare kind; the voice below plays for the local seat
		// only.
		switch((Const_NiuNiu.ENiuCardType)mPlayerTotal.mCompareKind) {
		case Const_NiuNiu.ENiuCardType.ENNCompareKind_Five:
			mPlayerCard.Card_Type.SetActive(true);
			mPlayerCard.Special_Flower.SetActive(true);
			mFlowerTime = MAX_FlowerShowTime;
			break;
		case Const_NiuNiu.ENiuCardType.ENNCompareKind_NN:
			mPlayerCard.Card_Kind.spriteName = "NiuNiu" +  GameInfo.RoleMgr.LanguageString;
			mPlayerCard.Card_Kind.gameObject.SetActive(true);
			mPlayerCard.Special_Flower.SetActive(true);
			mFlowerTime = MAX_FlowerShowTime;
			break;
		case Const_NiuNiu.ENiuCardType.ENNCompareKind_Big:
		case Const_NiuNiu.ENiuCardType.ENNCompareKind_Small:
			// The digit sprite is named by the point value itself, so point 7 uses sprite 7.
			mPlayerCard.Card_Point[0].spriteName = mPlayerTotal.mComparePoint + "";
			mPlayerCard.Card_Point[0].gameObject.SetActive(true);
			mPlayerCard.Card_Point[1].gameObject.SetActive(true);
			break;
		case Const_NiuNiu.ENiuCardType.ENNCompareKind_Nothing:
			mPlayerCard.Card_Kind.spriteName = "Nothing" + GameInfo.RoleMgr.LanguageString;
			mPlayerCard.Card_Kind.gameObject.SetActive(true);
			break;
		}

		// 展示牌型語音
        if (mPlayerData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
        {
			switch((Const_NiuNiu.ENiuCardType)mPlayerTotal.mCompareKind) {
			case Const_NiuNiu.ENiuCardType.ENNCompareKind_Five:
				NiuNiuUI.NiuNiuBase.mAud_10DNiuNiu.Play();
				// The delay arms the Update countdown; after 1.4 s the follow-up effect plays only
				// if this voice is still playing.
				mSoundTime = 1.4f;
				break;
			case Const_NiuNiu.ENiuCardType.ENNCompareKind_NN:
				NiuNiuUI.NiuNiuBase.mAud_10NiuNiu.Play();
				mSoundTime = 0.8f;
				break;
			case Const_NiuNiu.ENiuCardType.ENNCompareKind_Big:
			case Const_NiuNiu.ENiuCardType.ENNCompareKind_Small:
				byte vPoint = mPlayerTotal.mComparePoint;
				
				// Points outside 1 to 9 play no voice here; mAud_Point[0] is used only for the
				// Nothing case.
				if (vPoint >= 1 && vPoint <= 9)
				{
					NiuNiuUI.NiuNiuBase.mAud_Point[vPoint].Play();
				}
				break;
			case Const_NiuNiu.ENiuCardType.ENNCompareKind_Nothing:
				NiuNiuUI.NiuNiuBase.mAud_Point[0].Play();
				break;
			}
		}
	}
	
	/// <summary>
	/// Card target, chip start and chip win points come straight from the tables. The deal start,
	/// the pot point and both the deal and collect offsets also add mDiffPosX, which is why Start
	/// calls this again after computing it.
	/// </summary>
	public void SetDirection(byte vDir) {
		mDirection = vDir;
		mCardTarget = Const_NiuNiu.POKER_CARDMOVEPOS[mDirection];
		mCardBegin = Const_NiuNiu.POKER_DEALSTARTPOS[mDirection] + new Vector3(mDiffPosX, 0, 0);
		mChipStartPos = Const_NiuNiu.POKER_CHIPMOVE_STARTPOS[mDirection];
		mChipWinPos = Const_NiuNiu.POKER_CHIPMOVE_PLAYERPOS[mDirection];
		mChipLostPos = Const_NiuNiu.POKER__CHIPMOVE_BANKPOS[mDirection] + new Vector3(mDiffPosX, 0, 0);
		mDealCardMove = Const_NiuNiu.POKER_DEALCARDPOS + new Vector3(mDiffPosX, 0, 0);
		mBackCardMove = Const_NiuNiu.POKER_BACKCARDPOS + new Vector3(mDiffPosX, 0 , 0);
	}

	public void CardsBeginMove() {
        //發第一張牌
		if(mNowDealCard == 0 ) {
			if (mCardData.Cards[0] > 0) { 
				// The last card slot is the one that flies in, from the deal start plus the deal
				// offset to the seat target.
				mPlayerCard.Card_Tex[MAX_CardNum - 1].transform.localPosition = mCardBegin + mDealCardMove;
				mPlayerCard.Card_Tex[MAX_CardNum - 1].gameObject.SetActive(true);
				TweenPosition.Begin(mPlayerCard.Card_Tex[MAX_CardNum - 1].gameObject, NiuNiuUI.NiuNiuBase.MAX_CardMoveTime, mCardTarget);
				mKegTime = NiuNiuUI.NiuNiuBase.MAX_CardMoveTime;
				mNowDealCard = 1;
			}
		}
	}

	public IEnumerator SetNumJump(int vValue) {
		// Floats a "+value" label: it sets the text, rises 30 units over MAX_MoneyChangeTime while
		// scaling to 3 and back to 1, and after about 0.6 s clears the text and restores the
		// position. Zero or less shows nothing.
		if (vValue <= 0)
			yield break;

		mPlayerCard.Card_MoneyChange.text = Const_Common.ColorCode[1] + "+"+ vValue;
		yield return new WaitForSeconds(0.1f);
		
		Vector3 vPos = mPlayerCard.Card_MoneyChange.transform.localPosition;
		TweenPosition.Begin( mPlayerCard.Card_MoneyChange.gameObject, MAX_MoneyChangeTime, new Vector3(vPos.x, vPos.y + 30, 0));
		TweenScale.Begin(mPlayerCard.Card_MoneyChange.gameObject, 0.3f, new Vector3(3,3,3));
		yield return new WaitForSeconds(0.3f);
		
		TweenScale.Begin(mPlayerCard.Card_MoneyChange.gameObject, 0.2f, new Vector3(1,1,1));
		yield return new WaitForSeconds(0.2f);

		mPlayerCard.Card_MoneyChange.text = string.Empty;
		mPlayerCard.Card_MoneyChange.transform.localPosition = vPos;
	}
	
	// 設定輸贏的下注金額
	public IEnumerator SetMoneyChange() {
		// Skips seats with no bet or no result cards. A winning seat shows +WinMoney; otherwise
		// the label keeps its text, which Awake and the end of each jump leave empty.
		if (mCardData.BetMoney <= 0 || mPlayerTotal.mGotCardInfo[0] == 0)
			yield break;
		
		if (mCardData.WinMoney > 0) {
			mPlayerCard.Card_MoneyChange.text = Const_Common.ColorCode[0] + "+" + mCardData.WinMoney;
		}
		yield return new WaitForSeconds(0.1f);
		
		Vector3 vPos = mPlayerCard.Card_MoneyChange.transform.localPosition;
		TweenPosition.Begin( mPlayerCard.Card_MoneyChange.gameObject, MAX_MoneyChangeTime, new Vector3(vPos.x, vPos.y + 30, 0));
		TweenScale.Begin(mPlayerCard.Card_MoneyChange.gameObject, 0.3f, new Vector3(3,3,3));
		yield return new WaitForSeconds(0.3f);

		TweenScale.Begin(mPlayerCard.Card_MoneyChange.gameObject, 0.3f, new Vector3(1,1,1));
		if (mCardData.WinMoney > 0) {
			// Waits for the chip move, run on the shared coroutine manager, so the text clears
			// only after the chips reach the player or the pot and are hidden.
			yield return GameInfo.CoroutineMgr.StartCoroutine(WinMoveChip());
		} else {
			yield return GameInfo.CoroutineMgr.StartCoroutine(LostMoveChip());
		}

		mPlayerCard.Card_MoneyChange.text = string.Empty;
		mPlayerCard.Card_MoneyChange.transform.localPosition = vPos;
	}

	public void SetCardsPos()
	{
		// Places all five cards on their spread slots at once, shows any hidden one and ends any
		// deal in progress; with no first card code it does nothing.
		if (mCardData.Cards[0] == 0)
			return;

        for (int i = 0; i < MAX_CardNum; i++)
		{
			if (!mPlayerCard.Card_Tex[i].gameObject.activeSelf)
            {
				mPlayerCard.Card_Tex[i].gameObject.SetActive(true);
            }

			Vector3 vFix = new Vector3(1, 1, 1);
			mPlayerCard.Card_Tex[i].transform.localPosition = mCardTarget + Const_NiuNiu.POKER_FIVECARDSPOS[i] - vFix;
			// The second assignment wins, so each card rests at its slot plus (1,1,1).
			mPlayerCard.Card_Tex[i].transform.localPosition = mCardTarget + Const_NiuNiu.POKER_FIVECARDSPOS[i] + vFix;
		}

		mNowDealCard = 0;
    }

	public void SetWinLostEff()
	{
		// Same guard as SetMoneyChange, so the effects and the chip movement apply to the same
		// seats.
		if (mCardData.BetMoney <= 0 || mPlayerTotal.mGotCardInfo[0] == 0)
			return;

		if (mCardData.WinMoney > 0)
		{
			mPlayerCard.Card_Win.SetActive(true);
			NiuNiuUI.NiuNiuBase.mAud_Win.Play();
		}
		else
		{
			mPlayerCard.Card_Lose.SetActive(true);
			NiuNiuUI.NiuNiuBase.mAud_Lose.Play();
		}
	}

	public void SetGameEnd() {
		// Clears result art and settles the money and bet labels. Call it after SetMoneyChange has
		// read BetMoney and WinMoney, because SetBetMoney(0) at the end zeroes the bet.
		mPlayerCard.Card_Win.SetActive(false);
		mPlayerCard.Card_Lose.SetActive(false);
		mPlayerCard.Card_Type.SetActive(false);
		mPlayerCard.Card_Kind.gameObject.SetActive(false);
		mPlayerCard.Special_Flower.SetActive(false);
		mPlayerCard.Card_Point[0].gameObject.SetActive(false);
		mPlayerCard.Card_Point[1].gameObject.SetActive(false);
			
		if (mCardData.WinMoney > 0) { 
			// Winnings are added to the stored money: 500 plus a WinMoney of 200 shows 700. The
			// streak update runs only on a win.
			int vMoney = mPlayerData.Money + mCardData.WinMoney;
			SetHaveMoney(vMoney);
			SetContiWin(mCardData.WinCount);
		} else {
			// On a loss the stored amount is only redrawn; nothing is subtracted here.
			int vMony = mPlayerData.Money;
			SetHaveMoney(vMony);
		}
		
		SetBetMoney(0);
    }

	private void SetContiWin(byte vWinCount) {
		// Reads the streak from mCardData.WinCount. Values 2 to 9 fill three slots (digit, Win01,
		// Win02); values 10 to 99 fill four, so 23 gives digits 2 and 3; 0, 1 and anything above
		// 99 leave the display as it was.
		if (mCardData.WinCount > 1 && mCardData.WinCount <= 9)	{
			mContiWin[0].spriteName = mCardData.WinCount.ToString();
			mContiWin[1].spriteName = "Win01" + GameInfo.RoleMgr.LanguageString;
			mContiWin[1].width = 60;
			mContiWin[1].height = 60;
			mContiWin[2].spriteName = "Win02" + GameInfo.RoleMgr.LanguageString;
			mContiWin[2].width = 50;
			mContiWin[2].height = 68;
			mContiWin[3].enabled = false;
			mContiWin[3].gameObject.SetActive(false);
			mPlayerCard.Card_WinCount.SetActive(true);
		} else if (mCardData.WinCount >= 10 && mCardData.WinCount <= 99) {
			int vNum = mCardData.WinCount / 10;
			int vPoint = mCardData.WinCount % 10;
			
			mContiWin[0].spriteName = vNum.ToString();
			mContiWin[1].spriteName = vPoint.ToString();
			mContiWin[1].width = 50;
			mContiWin[1].height = 68;
			mContiWin[2].spriteName = "Win01" + GameInfo.RoleMgr.LanguageString;
			mContiWin[2].width = 60;
			mContiWin[2].height = 60;
			mContiWin[3].spriteName = "Win02" + GameInfo.RoleMgr.LanguageString;
			mContiWin[3].enabled = true;
			mContiWin[3].gameObject.SetActive(true);
			mPlayerCard.Card_WinCount.SetActive(true);
		}
    }

	// 牌子回去
	public void TurnBackCards() {
		// Turns every card to texture 0 and slides it to the deal start plus the collect offset;
		// the cards stay visible until HideCards or HidePlayInfo runs.
		mPlayerCard.Card_WinCount.SetActive(false);
		mPlayerCard.Card_Frame.enabled = false;
		for (byte i = 0; i < MAX_CardNum; i++)
		{
			SetPokerCard(i, 0);
			TweenPosition.Begin(mPlayerCard.Card_Tex[i].gameObject, NiuNiuUI.NiuNiuBase.MAX_CardBackTime, mCardBegin + mBackCardMove);
		}
	}
	
	public void HideCards() {
		for( int i = 0; i < MAX_CardNum; i ++ )
			mPlayerCard.Card_Tex[i].gameObject.SetActive(false);
		mPlayerCard.Card_Frame.enabled = false;
	}

    //加倍的籌碼
    public IEnumerator SetDoubleChip()
    {
		// Doubles the bet on screen: the main stack slides 30 left, and a copy of each visible
		// chip drops from 150 above into a stack 30 right, with a bet sound. The paired
		// assignments leave each stack 1 unit off its target.
		Vector3 vShf = new Vector3(30, 0, 0);
        Vector3 vFix = new Vector3(1, 1, 1);
        mPlayerCard.Card_DoubleChip.SetActive(true);
        TweenPosition.Begin(mPlayerCard.Card_MoveChip, 0.2f, mChipStartPos - vShf);
        yield return new WaitForSeconds(0.2f);

        // The second assignment wins, so the main stack rests at start minus 30 and minus (1,1,1).
        mPlayerCard.Card_MoveChip.transform.localPosition = mChipStartPos - vShf + vFix;
        mPlayerCard.Card_MoveChip.transform.localPosition = mChipStartPos - vShf - vFix;

        mPlayerCard.Card_DoubleChip.transform.localPosition = mChipStartPos + vShf + new Vector3(0, 150f, 0);
        for (int i = 0; i < mMaxBetChipNum; i++)
        {
            // Only chips currently shown in the main stack are copied, keeping their sprite and
            // local position, so the double stack looks the same.
            if (mPlayerCard.Card_MoveChip_Sprite[i].gameObject.activeSelf)
            {
                mPlayerCard.Card_DoubleChip_Sprite[i].gameObject.SetActive(true);
                mPlayerCard.Card_DoubleChip_Sprite[i].transform.localPosition = mPlayerCard.Card_MoveChip_Sprite[i].transform.localPosition;
                mPlayerCard.Card_DoubleChip_Sprite[i].spriteName = mPlayerCard.Card_MoveChip_Sprite[i].spriteName;
            }
        }

        TweenPosition.Begin(mPlayerCard.Card_DoubleChip, 0.2f, mChipStartPos + vShf);

        NiuNiuUI.NiuNiuBase.Aud_SingleBet.Play();
        yield return new WaitForSeconds(0.2f);

        mPlayerCard.Card_DoubleChip.transform.localPosition = mChipStartPos + vShf + vFix;
        mPlayerCard.Card_DoubleChip.transform.localPosition = mChipStartPos + vShf - vFix;
       
    }

	// 籌碼移動　下注時
	public void BetMoveChip() {
		// The local seat during a continued bet takes the BetData path once and flips
		// IsContinueBet from 1 to 2; otherwise chips go through ChipClick, with the click flag
		// true only for other seats. Both paths build chips for BetMoney starting 150 units up.
		mPlayerCard.Card_MoveChip.transform.localPosition = mChipStartPos;

		bool vChipClick = true;
        if (mPlayerData.SeatIdx == NiuNiuUI.NiuNiuBase.MineSeatIdx)
        {
            if (NiuNiuUI.NiuNiuBase.IsContinueBet == 1)
            {
				NiuNiuUI.NiuNiuBase.IsContinueBet = 2;
				StartCoroutine(NiuNiuUI.NiuNiuBase.SetChipObj_BetData(mPlayerCard.Card_MoveChip_Sprite, mCardData.BetMoney,
																	new Vector3(0, 150f, 0), Vector3.zero, true, false, false, 0));
                return;
			}

            vChipClick = false;
		}
		StartCoroutine(NiuNiuUI.NiuNiuBase.SetChipObj_ChipClick(mPlayerCard.Card_MoveChip_Sprite, mCardData.BetMoney,
															new Vector3(0, 150f, 0), Vector3.zero, vChipClick, false, false, 0));
	}

	// 贏回來
	public IEnumerator WinMoveChip() {
		// Both stacks slide to the seat's win point, the double stack only if SetDoubleChip turned
		// it on, and the chips are hidden once the move time has passed.
		TweenPosition.Begin(mPlayerCard.Card_MoveChip, MAX_MoneyBackTime, mChipWinPos);
		if (mPlayerCard.Card_DoubleChip.activeSelf) {
			TweenPosition.Begin(mPlayerCard.Card_DoubleChip, MAX_MoneyBackTime, mChipWinPos);
		}
		yield return new WaitForSeconds(MAX_MoneyBackTime);
		HideAllChip();
	}

	// 輸掉籌碼集中到中間
	public IEnumerator LostMoveChip() {
		// Works like WinMoveChip but moves toward the pot point, which includes the screen offset.
		TweenPosition.Begin(mPlayerCard.Card_MoveChip, MAX_MoneyBackTime, mChipLostPos);
		if (mPlayerCard.Card_DoubleChip.activeSelf) {
			TweenPosition.Begin(mPlayerCard.Card_DoubleChip, MAX_MoneyBackTime, mChipLostPos);
		}
		yield return new WaitForSeconds(MAX_MoneyBackTime);
		HideAllChip();
	}

    //隱藏所有籌碼
    public void HideAllChip()
    {
		// Hides the chip sprites but leaves the double stack object and stack positions alone;
		// HidePlayInfo resets those.
		for (int i = 0; i < mMaxBetChipNum; i++)
		{
            mPlayerCard.Card_MoveChip_Sprite[i].gameObject.SetActive(false);
            mPlayerCard.Card_DoubleChip_Sprite[i].gameObject.SetActive(false);
        }
	}
}
