// Stand-in for the NGUI interface kit: layout and scrolling (UITable, UIScrollView, UIDragScrollView, UIWrapContent,
// UICenterOnChild, SpringPanel, UITextList) and UISpriteAnimation. Not NGUI itself: the members that the game calls.
// Layouts keep their children and place them plainly; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

/// <summary>Lays out its active children in a column, each below the one before, in child order.</summary>
public class UITable : MonoBehaviour
{
    public bool repositionNow;

    void LateUpdate()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    public void Reposition()
    {
        float y = 0f;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf) continue;
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child);
            child.localPosition = new Vector3(child.localPosition.x, y - b.max.y, child.localPosition.z);
            y -= b.size.y;
        }
    }
}

/// <summary>A scrolled panel's settings; ResetPosition brings the content back to where it started.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public UIProgressBar verticalScrollBar;

    Vector3 mStart;
    bool mStarted;

    public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
    public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

    void Awake() { mStart = transform.localPosition; mStarted = true; }

    public void ResetPosition()
    {
        if (!mStarted) return;
        SpringPanel spring = GetComponent<SpringPanel>();
        if (spring != null) spring.enabled = false;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset += (Vector2)(transform.localPosition - mStart);
        transform.localPosition = mStart;
    }
}

/// <summary>Passes drags on its object to the scroll view; here only its enabled flag matters.</summary>
public class UIDragScrollView : MonoBehaviour { }

/// <summary>Wraps a long list over a few reused children: the range of entries it may show.</summary>
public class UIWrapContent : MonoBehaviour
{
    public bool isRepeat;
    public int minIndex;
    public int maxIndex;
}

/// <summary>Springs its panel so that the given child is at the panel's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
    const float springStrength = 8f;
    public GameObject centeredObject;

    public void CenterOn(Transform target)
    {
        if (target == null) return;
        centeredObject = target.gameObject;
        UIPanel panel = GetComponentInParent<UIPanel>();
        if (panel == null) return;
        Transform pt = panel.transform;
        Vector3 centre = new Vector3(panel.baseClipRegion.x + panel.clipOffset.x, panel.baseClipRegion.y + panel.clipOffset.y, 0f);
        Vector3 offset = pt.InverseTransformPoint(target.position) - centre;
        offset.z = 0f;
        SpringPanel.Begin(panel.gameObject, pt.localPosition - offset, springStrength);
    }
}

/// <summary>Moves a panel towards target each frame (clip offset following), then stops there.</summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.deltaTime));
        if ((after - target).sqrMagnitude < 0.0001f) { after = target; enabled = false; }
        t.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset -= (Vector2)(after - before);
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}

/// <summary>
/// A list of paragraphs shown in one label: the label shows as many of the last lines as fit
/// (its maxLineCount, else its height over its font size), scrolled by scrollValue.
/// </summary>
public class UITextList : MonoBehaviour
{
    public enum Style { Text, Chat }

    protected class Paragraph
    {
        public string text;
        public string[] lines;
    }

    public UILabel textLabel;
    public UIProgressBar scrollBar;
    public Style style = Style.Text;
    public int paragraphHistory = 100;

    protected float mScroll;
    protected BetterList<Paragraph> mParagraphs = new BetterList<Paragraph>();
    int mTotalLines;

    /// <summary>0 shows the first lines, 1 the last.</summary>
    public float scrollValue
    {
        get { return mScroll; }
        set { value = Mathf.Clamp01(value); if (textLabel != null && mScroll != value) { mScroll = value; UpdateVisibleText(); } }
    }

    int VisibleLines
    {
        get
        {
            if (textLabel.maxLineCount > 0) return textLabel.maxLineCount;
            return Mathf.Max(1, textLabel.fontSize > 0 ? textLabel.height / textLabel.fontSize : 1);
        }
    }

    /// <summary>Splits the paragraphs into lines again and shows them.</summary>
    protected void Rebuild()
    {
        mTotalLines = 0;
        for (int i = 0; i < mParagraphs.size; i++)
        {
            Paragraph p = mParagraphs[i];
            p.lines = (p.text ?? "").Split('\n');
            mTotalLines += p.lines.Length;
        }
        if (scrollBar != null && textLabel != null) scrollBar.value = mScroll;
        UpdateVisibleText();
    }

    protected void UpdateVisibleText()
    {
        if (textLabel == null) return;
        int visible = VisibleLines;
        int first = Mathf.RoundToInt(mScroll * Mathf.Max(0, mTotalLines - visible));
        List<string> shown = new List<string>();
        int line = 0;
        for (int i = 0; i < mParagraphs.size; i++)
        {
            Paragraph p = mParagraphs[i];
            if (p.lines == null) continue;
            foreach (string s in p.lines)
            {
                if (line >= first && shown.Count < visible) shown.Add(s);
                line++;
            }
        }
        textLabel.text = string.Join("\n", shown);
    }
}

/// <summary>Shows the atlas sprites named namePrefix... one after another, framesPerSecond a second.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public bool loop = true;
    string mPrefix = "";

    UISprite mSprite;
    float mDelta;
    protected int mIndex;
    bool mActive = true;
    protected List<string> mSpriteNames = new List<string>();

    /// <summary>Setting it takes the frames anew.</summary>
    public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }
    public bool isPlaying { get { return mActive; } }
    /// <summary>The frame shown now.</summary>
    public int Index { get { return mIndex; } }

    protected virtual void Start() { RebuildSpriteList(); }

    protected virtual void Update()
    {
        if (!mActive || mSpriteNames.Count < 2 || framesPerSecond <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (mDelta >= rate)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                if (!loop) { mActive = false; break; }
            }
        }
        if (mSprite != null) mSprite.spriteName = mSpriteNames[mIndex];
    }

    /// <summary>
    /// The frames: the atlas's sprites whose names start with namePrefix, in name order. With no such
    /// sprite known (an atlas without its sprite list) the sprite's own name is the only frame.
    /// </summary>
    void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        mIndex = 0;
        if (mSprite != null && mSprite.atlas != null)
            foreach (UISpriteData sd in mSprite.atlas.spriteList)
                if (sd.name != null && sd.name.StartsWith(mPrefix ?? "")) mSpriteNames.Add(sd.name);
        mSpriteNames.Sort(string.CompareOrdinal);
        if (mSpriteNames.Count == 0) mSpriteNames.Add(mSprite != null ? mSprite.spriteName : null);
    }

    public void Play() { mActive = true; }
    public void Pause() { mActive = false; }

    /// <summary>Back to the first frame, stopped there.</summary>
    public void ResetToStop()
    {
        ResetToBeginning();
        mActive = false;
    }

    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        if (mSprite != null && mSpriteNames.Count > 1) mSprite.spriteName = mSpriteNames[0];
    }
}
