/*
 * Shows short messages that rise and fade. Awake sets up seven labels, remembers the start
 * position and registers with GameInfo.BubbleMsgMgr. Each Update first clears labels whose tween
 * reached mOffSet. Then, if the manager has items, the newest message has risen past its font size
 * and a label is free, it takes one item and starts a rise-and-fade tween. mLastIdx links these
 * steps by marking the label whose message was sent last.
 */
using UnityEngine;

public class OUIBubble : MonoBehaviour
{
    #region Variable

    /// <summary>
    /// This count matches the labels Content00..Content06 looked up in Awake.
    /// </summary>
    private const int MaxContent = 7;
    private const int DefFontSize = 24;

    private TUI_Base mUI = null;

    private GameObject mPanelList = null;
    private UIPanel mListPanel = null;
    private UILabel[] mContent = null;
    /// <summary>
    /// A value of -1 means no message is rising, so the next one can start at once.
    /// </summary>
    private int mLastIdx = -1;

    private Vector2 mBubblePos = Vector2.zero;

    /// <summary>
    /// mSpeed is the rise time in seconds, and mOffSet is the y a label rises to before it is
    /// recycled.
    /// </summary>
    private float mSpeed = 1.5f;
    private float mOffSet = 200f;

    private int mGameKind = 0;

    #endregion

    #region Property

    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }

    public int GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }

    #endregion

    #region Function

    void Awake()
    {
        mPanelList = transform.Find("Panel_List").gameObject;
        mListPanel = mPanelList.transform.GetComponent<UIPanel>();

        mContent = new UILabel[MaxContent];
        for (int i = 0; i < mContent.Length; ++i)
        {
            string vName = "Panel_List/Item_Content/Content0" + i.ToString();
            mContent[i] = transform.FindChild(vName).GetComponent<UILabel>();
            // Each label is one line with an outline, font size 24 and empty text, because empty
            // text is how a label is marked free.
            mContent[i].bitmapFont = GameInfo.GameMgr.Word_Chinese01;
            mContent[i].effectStyle = UILabel.Effect.Outline;
            mContent[i].fontSize = DefFontSize;
            mContent[i].maxLineCount = 1;
            mContent[i].text = string.Empty;
        }

        // This start position is used by Show and Hide.
        mBubblePos = new Vector2(transform.localPosition.x, transform.localPosition.y);

        // SetUI also registers the component, but without this null check.
        if (GameInfo.BubbleMsgMgr != null)
        {
            GameInfo.BubbleMsgMgr.OUIBubble = this;
        }

    }

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
        if (GameInfo.BubbleMsgMgr == null)
        {
            return;
        }

        // Recover runs before ContentMove so that a label freed this frame can take a new message
        // at once.
        Recover();
		ContentMove();
	}

    private void ContentMove()
    {
        //確認是否有內容
        if (GameInfo.BubbleMsgMgr.ListCount == 0)
        {
            return;
        }

        //確認是否可以偵入
        if (!CheckSpace())
        {
            return;
        }

        int vIndex = FindEmpty();
        if (vIndex == -1)
        {
            return;
        }

        SetContentMsg(vIndex);
    }

    void OnDestroy()
    {
        if (GameInfo.BubbleMsgMgr != null)
        {
            GameInfo.BubbleMsgMgr.OUIBubble = null;
        }
    }

    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
        GameInfo.BubbleMsgMgr.OUIBubble = this;
    }

    private void Show()
    {
        transform.localPosition = mBubblePos;
    }

    private void Hide()
    {
        // Hide moves the bubble to y = 900, keeping its x.
        transform.localPosition = new Vector2(mBubblePos.x, 900);
    }

    private void Recover()
    {
        for (int i = 0; i < mContent.Length; ++i)
        {
			// A label with text whose y has reached mOffSet (200) is cleared and snapped back to y
			// = 0. Clearing mLastIdx lets the next message start without waiting.
			if (mContent[i].text != string.Empty && isArrive(i))
			{
                mContent[i].text = string.Empty;
                mContent[i].transform.localPosition = new Vector3(0, 0f, 0f);

                if (mLastIdx == i)
                {
                    mLastIdx = -1;
                }
			}
        }
    }

    private bool isEmpty(int vIdx)
    {
        if (mContent[vIdx].text == string.Empty) 
        {
            return true;
        }

        return false;
    }

    private int FindEmpty()
    {
        for (int i = 0; i < mContent.Length; ++i)
        {
            if (mContent[i].text == string.Empty)
            {
                return i;
            }
        }

        return -1;
    }

    private bool isArrive(int vIdx)
    {
        if (isEmpty(vIdx))
        {
            return true;
        }

        if (mContent[vIdx].transform.localPosition.y >= mOffSet)
        {
            return true;
        }

        return false;
    }

    private bool CheckSpace()
    {
        if (mLastIdx == -1)
        {
            return true;
        }

        // A new message waits until the last one has risen above its own font size. At the default
        // size 24, it starts once that label passes y = 24.
        if (mContent[mLastIdx].transform.localPosition.y <= mContent[mLastIdx].fontSize)
        {
            return false;
        }

        return true;
    }

    private void SetContentMsg(int vIdx)
    {
        rUI_BubbleUpMsg vItem = GameInfo.BubbleMsgMgr.GetItem();

        mLastIdx = vIdx;

        mContent[vIdx].text = vItem.Text;
        // The size is 24 × Scale, rounded by Convert.ToInt32: a Scale of 1.25 gives 30 and 1.1
        // gives 26.
        mContent[vIdx].fontSize = System.Convert.ToInt32(DefFontSize * vItem.Scale);
        // The label tweens from its current y, which is 0 after Recover, up to mOffSet.
        TweenPosition.Begin(mContent[vIdx].gameObject, mSpeed, new Vector3(0, mOffSet, 0));

        // The zero-length tween sets alpha to 1 at once. The second tween then fades it to 0 over
        // 1 s after a 0.5 s delay, so the fade ends as the 1.5 s rise ends.
        TweenAlpha.Begin(mContent[vIdx].gameObject, 0, 1);
        TweenAlpha vObj = TweenAlpha.Begin(mContent[vIdx].gameObject, mSpeed - .5f, 0);
        vObj.delay = .5f;
    }

    private void SetGameKind(int vValue)
    {
        mGameKind = vValue;
    }

    #endregion
}
