using UnityEngine;

/// <summary>
/// This script should be used in tandem with a UIScrollPanel. When the scroll bar value is changed, the paragraphs of the text will be scrolled appropriately.
/// </summary>
public class OUITextList : UITextList
{
	/// <summary>
	/// Setting this requires textLabel to be assigned, so it must come after Start or with the
	/// label set in the scene.
	/// </summary>
	public bool IsSymbol { get { return mIsSymbol; } set { SetIsSymbol(value); } }
	//是否為符號
	private bool mIsSymbol;
	//元件寬高
	private float mLabelW;
	private float mLabelH;
	//字型大小
	private float mFontSize;

	void Start ()
	{
		if (textLabel == null)
			textLabel = GetComponentInChildren<UILabel>();
		
		if ( textLabel != null )
		{
			// Label size and font size are captured once at start.
			mLabelW = textLabel.width;
			mLabelH = textLabel.height;
			mFontSize = textLabel.fontSize;
		}

		// Ensure that this script doesn't try to control the scroll bar.
		// This script is intended to be used in the opposite way -- the scroll bar
		// is supposed to control this script.
		if (scrollBar != null)
		{
			EventDelegate.Add(scrollBar.onChange, OnScrollBar);
		}

		// Ensure that the anchored point is correct
		textLabel.overflowMethod = UILabel.Overflow.ClampContent;
		if (style == Style.Chat)
		{
			textLabel.pivot = UIWidget.Pivot.BottomLeft;
			// Chat lists start scrolled to the newest text at the bottom; others start at the top.
			scrollValue = 1f;
		}
		else
		{
			textLabel.pivot = UIWidget.Pivot.TopLeft;
			scrollValue = 0f;
		}
	}

	/// <summary>
	/// When the scroll bar is changed, update the list visually.
	/// </summary>

	void OnScrollBar ()
	{
		mScroll = UIProgressBar.current.value;
		UpdateVisibleText();
	}
	
	private void SetIsSymbol(bool vIsSymbol)
    {
        mIsSymbol = vIsSymbol;
		if (mIsSymbol)
			textLabel.bitmapFont = GameInfo.GameMgr.Word_Symbol;
		else
			textLabel.bitmapFont = GameInfo.GameMgr.Word_Chinese01;
    }
	
	string HandleString(string vMsg)
    {
		// Text goes through the converter that matches the current font, so changing IsSymbol only
		// affects messages added later.
		if (!mIsSymbol)
			return Tools.ChangeToWord(vMsg);
		
        return Tools.ChangeToSymbol(vMsg);
    }
	
	public void AddMsg ( string text )
	{
		AddMsg(text, true);
	}
	
	/// <summary>
	/// updateVisible is not used; every add rebuilds.
	/// </summary>
	protected void AddMsg (string text, bool updateVisible)
	{
		Paragraph para = null;

		// Out of history? Clear the oldest entry
		if (mParagraphs.size < paragraphHistory)
		{
			para = new Paragraph();
		}
		else
		{
			para = mParagraphs[0];
			mParagraphs.RemoveAt(0);
		}

		para.text = HandleString(text);
		mParagraphs.Add(para);
		Rebuild();
	}
}
