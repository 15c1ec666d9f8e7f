/*
 * Displays one betting area: two chip stacks (own and others'), two bet-total labels and an arrow.
 * Awake caches every child and starts them hidden. After that, Update checks the PushDots UI stage
 * each frame: it hides the arrow outside BetTime and holds the chip groups at their base offsets
 * during it. Callers update totals with SetBetNum, SetOtherNum or SetAllBetNum, show the arrow,
 * and launch the chip tween with MoveChip. Free clears the cached references.
 */
using UnityEngine;

public class OPushDots_BetArea : MonoBehaviour
{
    //--------------------------------------------
    // Field
    //--------------------------------------------
    private GameObject OwnChip_Obj;
    public UISprite[] OwnChip_Sprite;
    
    private GameObject OtherChip_Obj;
    public UISprite[] OtherChip_Sprite;

    private GameObject BetNum_Obj;
    private UILabel BetNum_Label;

    private GameObject OtherBetNum_Obj;
    private UILabel OtherBetNum_Label;

    private GameObject mArraw;
    //--------------------------------------------
    // Setup
    //--------------------------------------------
    void Awake()
    {
        OwnChip_Obj = this.transform.FindChild("OwnBet").gameObject;
        // Ten chip sprites per side come from children Chip_1 to Chip_10 and start inactive.
        OwnChip_Sprite = new UISprite[10];
        for (int i = 0; i < OwnChip_Sprite.Length; i++)
        {
            OwnChip_Sprite[i] = this.transform.FindChild("OwnBet/Chip_" + (i + 1).ToString()).GetComponent<UISprite>();
            OwnChip_Sprite[i].gameObject.SetActive(false);
        }

        OtherChip_Obj = this.transform.FindChild("OtherBet").gameObject; 
        OtherChip_Sprite = new UISprite[10];
        for (int i = 0; i < OtherChip_Sprite.Length; i++)
        {
            OtherChip_Sprite[i] = this.transform.FindChild("OtherBet/Chip_" + (i + 1).ToString()).GetComponent<UISprite>();
            OtherChip_Sprite[i].gameObject.SetActive(false);
        }

        BetNum_Obj = this.transform.FindChild("BetNum").gameObject;
        BetNum_Label = this.transform.FindChild("BetNum/BetNumLabel").GetComponent<UILabel>();
        BetNum_Obj.SetActive(false);

        OtherBetNum_Obj = this.transform.FindChild("OtherBetNum").gameObject;
        OtherBetNum_Label = this.transform.FindChild("OtherBetNum/BetNumLabel").GetComponent<UILabel>();
        OtherBetNum_Obj.SetActive(false);

        mArraw = this.transform.FindChild("Arraw").gameObject;
        HideArraw();
    }

    void Update()
    {
        // The stage is polled every frame instead of being pushed in by events.
        Show();
    }

    private void Show()
    {
        TUI_PushDots vUIPushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUIPushDots == null)
            return;
        if (vUIPushDots.PushDots == null)
            return;
        // Outside BetTime the arrow is forced back to y 10000 each frame, so ShowArraw only sticks
        // during BetTime.
        if (vUIPushDots.PushDots.Stage != Const_PushDots.Stage.BetTime)
            HideArraw();

        // During BetTime both chip groups are reset to their base offsets every frame, which
        // overrides any MoveChip tween position until the stage changes.
        if (vUIPushDots.PushDots.Stage == Const_PushDots.Stage.BetTime)
            InitChip();
    }

    public void SetBetNum(int vMoney)
    {
        // Positive amounts show the label, and zero or negative amounts hide it. The text is
        // written either way, so 0 leaves "0" on the hidden label. The activeSelf check skips
        // redundant SetActive calls.
        if (vMoney > 0)
        {
            if (!BetNum_Obj.activeSelf)
                SetActiveBetNum(true);
        }
        else
        {
            if (BetNum_Obj.activeSelf)
                SetActiveBetNum(false);
        }
        BetNum_Label.text = vMoney.ToString();
    }

    public void SetActiveBetNum(bool vActive)
    {
        BetNum_Obj.SetActive(vActive);
    }

    /// <summary>
    /// Same show/hide rule as SetBetNum, applied to the other players' total.
    /// </summary>
    public void SetOtherNum(int vMoney)
    {
        if (vMoney > 0)
        {
            if (!OtherBetNum_Obj.activeSelf)
                SetActiveOtherNum(true);
        }
        else
        {
            if(OtherBetNum_Obj.activeSelf)
                SetActiveOtherNum(false);
        }

        OtherBetNum_Label.text = vMoney.ToString();
    }

    public void SetActiveOtherNum(bool vActive)
    {
        OtherBetNum_Obj.SetActive(vActive);
    }

    public void SetAllBetNum(int vOwnBet,int vOtherBet)
    {
        SetBetNum(vOwnBet);
        SetOtherNum(vOtherBet);
    }

    public void ShowArraw()
    {
        // The arrow sits 85 units above the area; hiding parks it at y 10000.
        mArraw.transform.localPosition = new Vector3(0f,85f, 0f);
    }

    public void HideArraw()
    {
        mArraw.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void InitChip()
    {
        // Own chips sit 25 units right of centre and others' chips 25 units left. MoveChip keeps
        // these x offsets and only raises y.
        OwnChip_Obj.transform.localPosition = new Vector3(25f, 0, 0f);
        OtherChip_Obj.transform.localPosition = new Vector3(-25f, 0, 0f);
    }

    public void MoveChip()
    {
        // Both groups tween up to y 100 over 0.2 s.
        TweenPosition.Begin(OwnChip_Obj, 0.2f, new Vector3(25f ,100f, 0f));
        TweenPosition.Begin(OtherChip_Obj, 0.2f, new Vector3(-25f, 100f, 0f));
    }

    public void Free()
    {
        // Array slots are cleared, but the arrays themselves keep length 10.
        for (int i = 0; i < OwnChip_Sprite.Length; i++)
        {
            OwnChip_Sprite[i] = null;
        }

        OwnChip_Obj = null;

        for (int i = 0; i < OtherChip_Sprite.Length; i++)
        {
            OtherChip_Sprite[i] = null;
        }

        OtherChip_Obj = null;
        BetNum_Label = null;
        BetNum_Obj = null;
        OtherBetNum_Label = null;
        OtherBetNum_Obj = null;
        mArraw = null;
    }

    public void DoChipUpdate()
    {
        // The loop bound uses OtherChip_Sprite's length for both arrays; Awake builds both with 10
        // entries. MarkAsChanged flags each NGUI widget so it is redrawn.
        for (int i = 0; i < OtherChip_Sprite.Length; i++)
        {
            OtherChip_Sprite[i].MarkAsChanged();
            OwnChip_Sprite[i].MarkAsChanged();
        }
    }
}
