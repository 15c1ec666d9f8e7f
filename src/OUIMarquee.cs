using UnityEngine;

/// <summary>
/// The scrolling message bar. It registers itself as the marquee of GameInfo.MarqueeMgr, takes
/// the queued messages one at a time and runs each from the right of the bar out past its left
/// edge; the bar hides while there is nothing to show.
/// </summary>
public class OUIMarquee : MonoBehaviour
{
    private const float RunWidth = 800f;     // width of the bar the text runs across
    private const float Speed = 120f;        // units per second

    private TUI_Base mUI;
    private int mGameKind;
    private UILabel mLabel;
    private bool mIsShow;

    public TUI_Base UI { get { return mUI; } set { mUI = value; } }

    public int GameKind { get { return mGameKind; } set { mGameKind = value; } }

    void Awake()
    {
        mLabel = GetComponentInChildren<UILabel>();
        if (GameInfo.MarqueeMgr != null)
            GameInfo.MarqueeMgr.OUIMarquee = this;
        Clear();
    }

    void OnDestroy()
    {
        if (GameInfo.MarqueeMgr != null && GameInfo.MarqueeMgr.OUIMarquee == this)
            GameInfo.MarqueeMgr.OUIMarquee = null;
    }

    void Update()
    {
        if (mLabel == null || GameInfo.MarqueeMgr == null)
            return;

        if (!mIsShow)
        {
            string vMsg = GameInfo.MarqueeMgr.GetMsg();
            if (string.IsNullOrEmpty(vMsg))
                return;

            mIsShow = true;
            mLabel.text = vMsg;
            mLabel.enabled = true;
            SetX(RunWidth * 0.5f);
            return;
        }

        float vX = mLabel.transform.localPosition.x - Speed * Time.deltaTime;
        if (vX < -(RunWidth * 0.5f + mLabel.width))
        {
            Clear();
            return;
        }

        SetX(vX);
    }

    /// <summary>Drops the message being shown and hides the bar's text.</summary>
    public void Clear()
    {
        mIsShow = false;
        if (mLabel == null)
            return;

        mLabel.text = string.Empty;
        mLabel.enabled = false;
    }

    private void SetX(float vX)
    {
        Vector3 vPos = mLabel.transform.localPosition;
        mLabel.transform.localPosition = new Vector3(vX, vPos.y, vPos.z);
    }
}
