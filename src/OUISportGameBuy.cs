/*
 * Runs the bet confirmation panel. Awake looks up the panel's input and labels by path under the
 * shared TUI_SportGame and wires the down, up, cancel and confirm buttons. While active, Update
 * clamps the typed count into 1..99 each frame, writes the count times SportGame.Unit into
 * BuyInfo.BetMoney and the total label, and pulses the Shine sprite's alpha. Confirm sets Bet and
 * starts SportGame.Rcv_BuyToServer as a coroutine, and further confirms are ignored until Bet is
 * set false again through its property.
 */
using UnityEngine;

public class OUISportGameBuy : MonoBehaviour 
{
    #region private

    /// <summary>
    /// False while the shine fades out and true while it fades back in.
    /// </summary>
    private bool mBeShine;

    private bool mBet;

    /// <summary>
    /// Cached count; every button re-reads it from the input first, because the player can also
    /// type into the field.
    /// </summary>
    private int mBuyCount = 1;

    private TUI_SportGame mUI;

    private UIInput mLbl_BuyCount;

    private UILabel mLbl_DateTime;

    private UILabel mLbl_TeamA;

    private UILabel mLbl_TeamB;

    private UILabel mLbl_Odds0;

    private UILabel mLbl_Odds1;

    private UILabel mLbl_TypePlayA;

    private UILabel mLbl_TypePlayB;

    private UILabel mLbl_TotalMoney;

    private UISprite mShineColor;

    #endregion

    #region public

    public bool Bet
    {
        get { return mBet; }
        set { mBet = value; }
    }

    public string TeamA
    {
        set { SetTeamA(value); }
    }

    public string TeamB
    {
        set { SetTeamB(value); }
    }

    public string Odds0
    {
        set { SetOdds0(value); }
    }

    public string Odds1
    {
        set { SetOdds1(value); }
    }

    public string TypePlayA
    {
        set { SetTypePlayA(value); }
    }

    public string TypePlayB
    {
        set { SetTypePlayB(value); }
    }

    #endregion

    void Awake()
    {
        mUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
        // Init runs inside Awake, so the sport-game UI and every looked-up path must already exist
        // by then.
        Init();
    }

    private void Init()
    {
        mLbl_BuyCount = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Item_Input/Input/").GetComponent<UIInput>();
        mLbl_BuyCount.text = mBuyCount.ToString();
        mLbl_DateTime = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/DateTime").GetComponent<UILabel>();
        mLbl_TeamA = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TeamA").GetComponent<UILabel>();
        mLbl_TeamB = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TeamB").GetComponent<UILabel>();
        mLbl_TypePlayA = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TypePlayA").GetComponent<UILabel>();
        mLbl_TypePlayB = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/TypePlayB").GetComponent<UILabel>();
        mLbl_TotalMoney = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Item_Input/Input/TotalMoney").GetComponent<UILabel>();
        mLbl_Odds0 = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Odds0").GetComponent<UILabel>();
        mLbl_Odds1 = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Odds1").GetComponent<UILabel>();
        mShineColor = mUI.FindChild("Panel_SportGame/GameContainer/Panel_Buy/Shine").GetComponent<UISprite>();
        mUI.OnUIClick("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Item_Input/Input/Button_Down", Button_Down, null);
        mUI.OnUIClick("Panel_SportGame/GameContainer/Panel_Buy/BuyInfo/Item_Input/Input/Button_UP", Button_Up, null);
        mUI.OnUIClick("Panel_SportGame/GameContainer/Panel_Buy/Button_Cancel", Button_Cancel, null);
        mUI.OnUIClick("Panel_SportGame/GameContainer/Panel_Buy/Button_Confirm", Button_Confirm, null);

    }
    #region

    /// <summary>
    /// Uses the current input text rather than the cache, so a typed value is respected before it
    /// is incremented.
    /// </summary>
    private void Button_Up(object vObject)
    {
        if (!CheckCanUp())
        {
            return;
        }
        mBuyCount = mLbl_BuyCount.text.ToInt();
        mBuyCount++;
        mLbl_BuyCount.text = mBuyCount.ToString();
    }

    private void Button_Down(object vObject)
    {
        if (!CheckCanDown())
        {
            return;
        }
        mBuyCount = mLbl_BuyCount.text.ToInt();
        mBuyCount--;
        mLbl_BuyCount.text = mBuyCount.ToString();
    }

    /// <summary>
    /// The zero-coin check compares against the literal text that CheckCanUpdate writes when the
    /// count does not parse.
    /// </summary>
    private void Button_Confirm(object vObject)
    {
        //購買中不可點購買
        if (mBet)
        {
            return;
        }
        if (mLbl_TotalMoney.text == "0 金幣")
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(51124),
                "[FFFF00]", 1.0f);
            return;
        }
        // Bet is raised before the coroutine starts, so a second click in the same moment returns
        // early instead of sending another purchase.
        mBet = true;
        StartCoroutine(mUI.SportGame.Rcv_BuyToServer());
    }

    private void Button_Cancel(object vObject)
    {
        gameObject.SetActive(false);
    }
    #endregion

    #region Data Init

    private void SetTeamA(string vTeam)
    {
        mLbl_TeamA.text = vTeam;
    }

    private void SetTeamB(string vTeam)
    {
        mLbl_TeamB.text = vTeam;
    }

    private void SetOdds0(string vOdds)
    {
        mLbl_Odds0.text = vOdds;
    }

    private void SetOdds1(string vOdds)
    {
        mLbl_Odds1.text = vOdds;
    }

    private void SetTypePlayA(string vTypePlay)
    {
        mLbl_TypePlayA.text = vTypePlay;
    }

    private void SetTypePlayB(string vTypePlay)
    {
        mLbl_TypePlayB.text = vTypePlay;
    }

    #endregion
    /// <summary>
    /// 判斷減號可不可以按下
    /// </summary>
    /// <returns>True:可以, False:不可以</returns>
    private bool CheckCanDown()
    {
        // The count cannot go below 1.
        if (mLbl_BuyCount.text.ToInt() <= 1)
        {
            return false;
        }
        mBuyCount = mLbl_BuyCount.text.ToInt();
        if (mBuyCount <= 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 判斷加號可不可以按下
    /// </summary>
    /// <returns>True:可以, False:不可以</returns>
    private bool CheckCanUp()
    {
        // Refuses at 99, and also when the next count is not affordable. For example, with Unit
        // 100, count 4 and 450 money, 5 × 100 = 500 exceeds 450, so a message is shown and the
        // count stays at 4.
        if (mLbl_BuyCount.text.ToInt() >= 99)
        {
            return false;
        }
        mBuyCount = mLbl_BuyCount.text.ToInt();
        if (mBuyCount >= 99)
        {
            return false;
        }
        if (mUI.SportGame.PlayerMoney < (mBuyCount + 1) * mUI.SportGame.Unit)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50857),
                "[FFFF00]", 1.0f);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Uses the input text, so "3" with Unit 100 gives 300.
    /// </summary>
    private int CalTotalMoney()
    {
        int vTotalMoney = 0;
        vTotalMoney = mLbl_BuyCount.text.ToInt() * mUI.SportGame.Unit;
        return vTotalMoney;
    }

    private void Update()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        if (CheckCanUpdate())
        {
            // The total is formatted with thousands separators, so 1500 shows as "1,500".
            string vMoney = string.Format("{0:0,0}", CalTotalMoney());
            mUI.SportGame.BuyInfo.BetMoney = CalTotalMoney();
            mLbl_TotalMoney.text = vMoney + " 金幣";
        }

        Update_Shine();
    }

    /// <summary>
    /// 確認輸入框是否在合法之範圍
    /// </summary>
    /// <returns></returns>
    private bool CheckCanUpdate()
    {
        int vCount = 0;
        if (!int.TryParse(mLbl_BuyCount.text, out vCount))
        {
            mLbl_TotalMoney.text = "0 金幣";
            return false;
        }
        if (mLbl_BuyCount.text.ToInt() <= 0)
        {
            mLbl_BuyCount.text = "1";
        }
        if (mLbl_BuyCount.text.ToInt() > 99)
        {
            mLbl_BuyCount.text = "99";
        }

        return true;
    }

    /// <summary>
    /// 確認按鈕閃爍
    /// </summary>
    private void Update_Shine()
    {
        // Alpha moves by 2.25/255 per frame, not scaled by frame time. It falls to 120/255, which
        // takes (255 − 120) / 2.25 = 60 frames from full, then rises until it passes 1, then falls
        // again.
        if (!mBeShine)
        {
            float vChangeColor = 120f / 255f;
            float vAlphaFactor = 2.25f / 255f;
            if (mShineColor.color.a > vChangeColor)
            {
                mShineColor.color = GetAlpha(mShineColor.color.a - vAlphaFactor);
            }
            else
            {
                mBeShine = true;
            }
        }
        else
        {
            // The comparison is ≤ 1, so alpha takes one step above 1 before the direction flips.
            if (mShineColor.color.a <= 1f)
            {
                float vAlphaFactor = 2.25f / 255f;
                mShineColor.color = GetAlpha(mShineColor.color.a + vAlphaFactor);
            }
            else
            {
                mBeShine = false;
            }
        }
    }

    /// <summary>
    /// 改變Alpha值
    /// </summary>
    /// <param name="vA">Alpha Value:0 ~ 1</param>
    /// <returns></returns>
    private Color GetAlpha(float vA)
    {
        // Keeps the sprite's current RGB and replaces only alpha; the Vector4 converts implicitly
        // to Color.
        return new Vector4(mShineColor.color.r, mShineColor.color.g, mShineColor.color.b, vA);
    }

    /// <summary>
    /// Puts the count back to 1; Update recomputes the total on the next active frame.
    /// </summary>
    public void ResetBuyCount()
    {
        mBuyCount = 1;
        mLbl_BuyCount.text = mBuyCount.ToString();
    }
}
