/*
 * Represents one tab in the list of rankings. Awake caches its two backgrounds, its mark and its
 * text label, hides the mark, and registers a click that makes this tab the list's Selected item.
 * IsSelect shows one background or the other and colours the label with the clicked or unclicked
 * tab colours. SetName repeats that styling, so a renamed tab keeps the look of its current state.
 * Text, ActivityNum and RankNum are only stored here, for the list to read when the tab is
 * selected.
 */
using UnityEngine;

public class OUIRankItemInfo : OUIBaseInfo
{
	private UISprite mBackground1;
	private UISprite mBackground2;
	private UILabel mValue;
	private UISprite mMark;
	
	private bool mIsSelect;
	
	private string mName = string.Empty;
	private string mText = string.Empty;
	private ushort mActivityNum;
	private ushort mRankNum;

  public TUI_Rank UI{
		get { return GetUI();}
	}
	
	public bool IsSelect
	{
		get { return mIsSelect;}
		set { SetIsSelect(value);}
	}
	public string Name
	{
		get { return mName;}
		set { SetName(value);}
	}
	public string Text
	{
		get { return mText;}
		set { SetText(value);}
	}
	public ushort ActivityNum
	{
		get { return mActivityNum;}
		set { SetActivityNum(value);}
	}
	public ushort RankNum
	{
		get { return mRankNum;}
		set { SetRankNum(value);}
	}
	protected override void Awake()
	{
		base.Awake();		
		OUI = GameInfo.UIMgr.GetUI(eUI.Rank);		
		mBackground1 = transform.Find("Background1").GetComponent<UISprite>();
		mBackground2 = transform.Find("Background2").GetComponent<UISprite>();
		mMark = transform.Find("Mark").GetComponent<UISprite>();
		mMark.gameObject.SetActive(false);
		mValue = transform.Find("Value").GetComponent<UILabel>();
		
		OUI.OnUIClick(gameObject, Button_Select);
	}
	
	private TUI_Rank GetUI()
	{
		return (TUI_Rank)OUI;
	}
	private void SetIsSelect(bool vIsSelect)
	{
		// Background1 is visible only when the tab is selected, and Background2 only when it is
		// not.
		mIsSelect = vIsSelect;
		if(mBackground1 != null)
			mBackground1.gameObject.SetActive(vIsSelect);
		if(mBackground2 != null)
			mBackground2.gameObject.SetActive(!vIsSelect);
		
		// The label text is refreshed here as well, so setting IsSelect after Name still shows the
		// name.
		if(vIsSelect)
		{
			if(mValue != null)
			{
				mValue.text = mName;
				mValue.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
				mValue.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
			}
		}else if(!vIsSelect){
			if(mValue != null)
			{
				mValue.text = mName;
				mValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
				mValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
			}
		}
	}
	private void SetName(string vName)
	{
		mName = vName;
		// Uses the stored selection state, so Name and IsSelect can be assigned in either order
		// with the same result.
		if(mIsSelect)
		{
			if(mValue != null)
			{
				mValue.text = mName;
				mValue.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
				mValue.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);
			}
		}else if(!mIsSelect){
			if(mValue != null)
			{
				mValue.text = mName;
				mValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
				mValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
			}
		}
	}
	private void SetText(string vText)
	{
		mText = vText;
	}
	private void SetActivityNum(ushort vActivityNum)
	{
		mActivityNum = vActivityNum;
	}
	private void SetRankNum(ushort vRankNum)
	{
		mRankNum = vRankNum;
	}
	/// <summary>
	/// Selection goes through the list, which clears the old tab, marks this one and starts loading
	/// its board; the list ignores the click while a board is loading.
	/// </summary>
	private void Button_Select(object vObject)
	{
		((OUIRankItemList)List).Selected = this;
	}
}
