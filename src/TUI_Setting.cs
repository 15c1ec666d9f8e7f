/*
 * A settings screen with two tabs, a game settings panel and a remove panel. BuildUI loads the
 * panel bundle, finds the tab widgets, wires the buttons and then opens the tab named by the
 * incoming data's Kind. Every tab switch goes through ButtonClick, which restyles both tab buttons
 * with SetButton and swaps the panels by moving them between mShowPosition and mHidePosition
 * rather than deactivating them. The remove panel's OUIGameRemove component is added only on the
 * first switch to tab 2, and CloseUI clears the references and flags so the next BuildUI starts
 * over.
 */
using UnityEngine;
using System.Collections;

//--------------------------------------------------------------------------------
public class TUI_Setting : TUI_Base
{
  private GameObject mPanel_Setting = null;
  private GameObject mPanel_GameSetting = null;
  private GameObject mPanel_GameRemove = null;
  private OUIGameSetting mOGameSetting = null;
  private OUIGameRemove mOGameRemove = null;

	/// <summary>
	/// Holds only what the KindNum setter last received; the tab opened at build time comes from
	/// mOpenKind instead.
	/// </summary>
	private int mKindNum = 0;
    private int mOpenKind = 0;
    private int mOpenNum = 0;
    /// <summary>
    /// Panels stay active, and hiding one only moves its localPosition to mHidePosition.
    /// </summary>
    public Vector3 mShowPosition = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3 mHidePosition = new Vector3(2000.0f, 1000.0f, 0.0f);
	/// <summary>
	/// Guards the one-time AddComponent of OUIGameRemove; CloseUI resets it so a rebuilt UI adds a
	/// fresh component.
	/// </summary>
	private bool mOpenRemove = false;
	private bool mIsOpenGameGuide = false;

    private GameObject mButton_Setting = null;
    private UISprite mSettingSprite = null;
    private UILabel mSettingValue = null;
    private UILabel mSetringValue2 = null;

    private GameObject Button_Remove = null;
    private UISprite mRemoveSprite = null;
    private UILabel mRemoveValue = null;
    private UILabel mRemovegValue2 = null;
    //------------------------------------------------------
    public TUI_Setting (TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
    }
    //------------------------------------------------------
    public int KindNum
    {
        get { return mKindNum; }
        // Assigning switches tabs at once through ButtonClick, so it needs BuildUI to have found
        // the panels and tab widgets first.
        set { SetAchKindNum(value); }
    }

    public OUIGameSetting GameSetting
    {
    get { return mOGameSetting; }
    }

    public OUIGameRemove GameRemove
    {
    get { return mOGameRemove; }
    }

    public int OpenKind
    {
    get {return mOpenKind;}  
    }

    /// <summary>
    /// Returns the Num value taken from the build data; this class stores it but does not read it.
    /// </summary>
    public int OpneNum
    {
    get {return mOpenNum;}
    }
    //--------------------------------------------------------
    public override void CloseUI()
    {
    // Dropping these references and resetting mOpenRemove lets the next BuildUI rebind to newly
    // loaded objects.
    mPanel_Setting = null;
    mPanel_GameSetting = null;
    mPanel_GameRemove = null;
    mOGameSetting = null;
    mOGameRemove = null;
        mOpenRemove = false;
        mIsOpenGameGuide = false;

      base.CloseUI();
    }
    //------------------------------------------------------
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
      mShell = vShell;
      
		// Passing through object lets the unconstrained T be cast; a value that is not an
		// rUI_GameSetting throws InvalidCastException here.
		object zValue = vValue;
		rUI_GameSetting vData = (rUI_GameSetting)zValue;
        mOpenKind = vData.Kind;
        mOpenNum = vData.Num;

		 // The loading indicator stays up through mask creation and bundle loading, and is hidden
		 // below even if the load fails.
		 mUIMgr.ShowLoading(mShell);
      TResObject vObject =  new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
      string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
      yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Setting", vObject));
      // If the loaded object is missing or not a GameObject this is null and all widget lookup and
      // button wiring is skipped.
      mPanel_Setting = vObject.Obj as GameObject;
      
      if(mPanel_Setting != null)
      {
        AddToBone(mPanel_Setting);
		mPanel_GameSetting = FindChild("Panel_Setting/Panel_GameSetting");
		// OUIGameSetting is attached right away, unlike OUIGameRemove which waits until its tab is
		// first opened.
		mOGameSetting = mPanel_GameSetting.AddComponent<OUIGameSetting>();
        mPanel_GameRemove = FindChild("Panel_Setting/Panel_GameRemove");

        mButton_Setting =  FindChild("Panel_Setting/Button_Setting");
        mSettingSprite = FindChild("Panel_Setting/Button_Setting/Background").GetComponent<UISprite>();
        mSettingValue = FindChild("Panel_Setting/Button_Setting/Value").GetComponent<UILabel>();
        mSetringValue2 = FindChild("Panel_Setting/Button_Setting/Value2").GetComponent<UILabel>();

        // Value carries the unselected tab colours and Value2 the selected ones; SetButton later
        // shows exactly one of them per button.
        mSettingValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        mSettingValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        mSetringValue2.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
        mSetringValue2.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);

        Button_Remove = FindChild("Panel_Setting/Button_Remove");
        mRemoveSprite = FindChild("Panel_Setting/Button_Remove/Background").GetComponent<UISprite>();
        mRemoveValue = FindChild("Panel_Setting/Button_Remove/Value").GetComponent<UILabel>();
        mRemovegValue2 = FindChild("Panel_Setting/Button_Remove/Value2").GetComponent<UILabel>();

        mRemoveValue.color = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.FontColor);
        mRemoveValue.effectColor = Const_Common.GetTabColor(eTabButton.UnClick, eTabFontKind.EffectColor);
        mRemovegValue2.color = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.FontColor);
        mRemovegValue2.effectColor = Const_Common.GetTabColor(eTabButton.Click, eTabFontKind.EffectColor);

        // The last argument reaches Button_Kind as vObject, so these buttons open tab kind 1 and
        // 2.
        OnUIClick("Panel_Setting/Button_Setting", Button_Kind, 1);
        OnUIClick("Panel_Setting/Button_Remove", Button_Kind, 2);
        OnUIClick("Panel_Setting/Button_Back", Button_Back);
		// Fills the five settings titles from string table ids, so it depends on
		// mPanel_GameSetting having been found above.
		SetWords();
      }

      // Init and the event mask run only when the bundle loaded, because the tab fields and the
      // panel are otherwise still null, and both touch them.
      if(mPanel_Setting != null)
      {
        Init();
        SetEventMask(mPanel_Setting);
      }
      SetDepth(mShell);
      mUIMgr.HideLoading(mShell);

      // The holder is disposed only after the mask, event mask and depth are set.
      vObject.Dispose();
      vObject = null;
    }
    //------------------------------------------------------
    void SetWords()
    {
        UILabel zUI = null;

        zUI = mPanel_GameSetting.transform.FindChild("Container/Account/Title").GetComponent<UILabel>();
        zUI.text = Const_Common.GetDataString(45171);
        zUI.MakePixelPerfect();

        zUI = mPanel_GameSetting.transform.FindChild("Container/Music/Title").GetComponent<UILabel>();
        zUI.text = Const_Common.GetDataString(45172);
        zUI.MakePixelPerfect();

        zUI = mPanel_GameSetting.transform.FindChild("Container/Sound/Title").GetComponent<UILabel>();
        zUI.text = Const_Common.GetDataString(45173);
        zUI.MakePixelPerfect();
        
        zUI = mPanel_GameSetting.transform.FindChild("Container/Money/Title").GetComponent<UILabel>();
        zUI.text = Const_Common.GetDataString(45174);
        zUI.MakePixelPerfect();

        zUI = mPanel_GameSetting.transform.FindChild("Container/Activity/Title").GetComponent<UILabel>();
        zUI.text = Const_Common.GetDataString(45175);
        zUI.MakePixelPerfect();
    }

    void Init()
    {
        // Opens the tab requested in the build data; kinds 0 and 1 both show the settings panel.
        ButtonClick(mOpenKind);
    }
    //--------------------------------------------------------
    private void Button_Back(object vObject)
    {
        mUIMgr.CloseUI(mUI);
    }
 
    //--------------------------------------------------
    private void SetAchKindNum(int vKindNum)
    {
        mKindNum = vKindNum;
        ButtonClick(mKindNum);
    }
    //--------------------------------------------------
    private void Button_Kind(object vObject)
    {
        // Unboxes the int given to OnUIClick; a non-int value throws InvalidCastException.
        int vButtonKind = (int)vObject;
		ButtonClick(vButtonKind);
    }
  //------------------------------------------------------
    private void SetButton(int vKind)
    {
        // Kinds 0 and 1 mark the settings button selected by putting its "1A" background at depth
        // 4 over the remove button's depth 2 and showing its Value2 label; any kind other than 0,
        // 1 or 2 changes nothing.
        if (vKind == 1 || vKind == 0)
        {
            mRemoveSprite.spriteName = "2B";
            mRemoveSprite.depth = 2;
            mRemoveValue.gameObject.SetActive(true);
            mRemovegValue2.gameObject.SetActive(false);

            mSettingSprite.spriteName = "1A";
            mSettingSprite.depth = 4;
            mSettingValue.gameObject.SetActive(false);
            mSetringValue2.gameObject.SetActive(true);
            
        }
        else if (vKind == 2)
        {
            mSettingSprite.spriteName = "1B";
            mSettingSprite.depth = 2;
            mSettingValue.gameObject.SetActive(true);
            mSetringValue2.gameObject.SetActive(false);

            mRemoveSprite.spriteName = "2A";
            mRemoveSprite.depth = 4;
            mRemoveValue.gameObject.SetActive(false);
            mRemovegValue2.gameObject.SetActive(true);
            
        }
	}
	//------------------------------------------------------
	void ButtonClick(int vKindNum)
	{
		// 버튼 Sprite를 선택한 kind에 맞게 세팅. 
		SetButton(vKindNum);
		#region --- vKindNum = 0 : 게임 설정 ---    
		// Example: kind 2 selects the remove button, adds OUIGameRemove the first time, then moves
		// the settings panel to (2000,1000,0) and the remove panel to (0,0,0). Kind 3 leaves
		// sprites and panels as they were and only logs.
		if (vKindNum == 0) 
		{
			// --- 게임설정 ---
			mPanel_GameSetting.transform.localPosition = mShowPosition;
			mPanel_GameRemove.transform.localPosition = mHidePosition;
			
		}
		#endregion  
		#region --- vKindNum = 1 : 게임 설정 ---    
		else if (vKindNum == 1) 
		{
			// --- 게임설정 ---
			mPanel_GameSetting.transform.localPosition = mShowPosition;
			mPanel_GameRemove.transform.localPosition = mHidePosition;            
			
		}
		#endregion
		#region --- vKindNum = 2 : 프리미엄 광고 제거
		else if (vKindNum == 2) 
		{
			// Switching back to tab 2 later reuses the component already held in mOGameRemove.
			if(mOpenRemove == false)
			{
				mOpenRemove = true;
				mOGameRemove = mPanel_GameRemove.AddComponent<OUIGameRemove>();
			}
			mPanel_GameSetting.transform.localPosition = mHidePosition;
			mPanel_GameRemove.transform.localPosition = mShowPosition;
		}
		#endregion  
		#region --- Error
		else
		{
			Debug.Log("Error Btn");
		}
		#endregion
	}
    //------------------------------------------------------
    public void Cancel_Logout(object vObject)
    {
        // Closes the HaveBtnMsg UI through the global manager, not this settings UI; nothing in
        // this class registers this handler.
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
}
