/*
 * Runs the phone verification window. BuildUI loads the panel from the lobby bundle, finds its
 * three sub-panels (phone entry, code entry and the keeper form) and wires the buttons, then shows
 * either the keeper form or the phone entry depending on the passed int. In the phone flow,
 * Button_GetAuth checks and confirms the number, then GetAuth runs PhoneAuthCode_SQL with the
 * "Get" action. On success, GoAuth slides in the code panel and starts a back-button countdown
 * that Update runs down. Button_PhoneCheck sends the "Check" request, and Update closes the window
 * once Const_Common reports the phone as verified.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 電話認證
/// </summary>
public class TUI_PhoneAuth : TUI_Base 
{
	#region UI元件
	/// <summary>
	/// 輸入內容
	/// </summary>
	private object mValue = null;
	
	/// <summary>
	/// 視窗之Root Object
	/// </summary>
	private GameObject mPanel_PhoneAuth = null;

	/// <summary>
	/// 國家選擇
	/// </summary>
	private GameObject mObj_GetAuth = null;

	/// <summary>
	/// 送出認證碼
	/// </summary>
	private GameObject mObj_SendAuth = null; 

	/// <summary>
	/// 保母認證
	/// </summary>
	private GameObject mObj_KeeperAuth = null;

	/// <summary>
	/// 送出認證碼側物件
	/// </summary>
	private UIButton mButton_Back = null;
	
	/// <summary>
	/// 返回送出認證碼側物件
	/// </summary>
	private UILabel mLabel_Back = null;
	
	/// <summary>
	/// 手機輸入文字
	/// </summary>
	private UILabel mLabel_Hint = null;
	
	/// <summary>
	/// 送出認證碼文字
	/// </summary>
	private UILabel mLabel_Send = null;
	
	/// <summary>
	/// 手機輸入欄位
	/// </summary>
	private UIInput mInput_PhoneNum = null;

	/// <summary>
	/// 認證碼輸入欄位
	/// </summary>
	private UIInput mInput_AuthCode = null;

	/// <summary>
	/// 真實姓名輸入欄位
	/// </summary>
	private UIInput mInput_Name = null;

	/// <summary>
	/// 認證標題文字
	/// </summary>
	private UILabel mLable_Title = null;

	/// <summary>
	/// 國藉切換物件
	/// </summary>
	private UIPopupList mPopupList_Country = null;
	#endregion
	
	#region 參數

	/// <summary>
	/// 等待驗證時間
	/// </summary>
	private const float WAITAUTHTIME = 300f; 

	/// <summary>
	/// 台灣
	/// </summary>
	private const int COUNTRY_TAIWAN = 0; 

	/// <summary>
	/// 香港
	/// </summary>
	private const int COUNTRY_HONGKONG = 1;

	/// <summary>
	/// 澳門
	/// </summary>
	private const int COUNTRY_MACAU = 2; 

	/// <summary>
	/// 認證國碼開頭
	/// </summary>
	private static string[] COUNTRY_PHONEHEAD = new string[]
	{"886",			// 台灣
		"852",			// 香港
		"853"};			// 澳門

	/// <summary>
	/// 轉換成要認證碼訊息
	/// </summary>
	private static ushort[] STRING_COUNTRY = new ushort[]
	{1001,	// 台灣
		1002,	// 香港
		1003};	// 澳門

	/// <summary>
	/// 認證碼會出現訊息
	/// </summary>
	private static ushort[] STRING_SENDHINT = new ushort[]
	{1004,	// 台灣
		0,		// 香港
		0};		// 澳門

	/// <summary>
	/// 等待驗證時間
	/// </summary>
	private float mBackTime = 0f;
	#endregion
	
	#region Function
	/// <summary>
	/// 建構
	/// </summary>
	/// <param name="vUIMgr"></param>
	/// <param name="vUI"></param>
	/// <param name="vUIName"></param>
	/// <param name="vCameraKind"></param>
	/// <param name="vDepth"></param>
	/// <param name="vRank"></param>
	public TUI_PhoneAuth(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		:base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		// References start null; BuildUI fills them from the loaded panel.
		mPanel_PhoneAuth = null;
		mObj_GetAuth = null;
		mObj_SendAuth = null;
		mObj_KeeperAuth = null;
		mButton_Back = null;
		mLabel_Back = null;
		mLabel_Hint = null;
		mLabel_Send = null;
		mInput_PhoneNum = null;
		mInput_AuthCode = null;
		mInput_Name = null;
		mPopupList_Country = null;
	}
	
	/// <summary>
	/// 釋放
	/// </summary>
	public override void CloseUI()
	{
		mPanel_PhoneAuth = null;
		mObj_GetAuth = null;
		mObj_SendAuth = null;
		mObj_KeeperAuth = null;
		mButton_Back = null;
		mLabel_Back = null;
		mLabel_Hint = null;
		mLabel_Send = null;
		mInput_PhoneNum = null;
		mInput_AuthCode = null;
		mInput_Name = null;
		mPopupList_Country = null;
		
		base.CloseUI();
	}

	/// <summary>
	/// 建立UI
	/// </summary>
	/// <param name="vShell"></param>
	/// <param name="vValue"></param>
	/// <typeparam name="T"></typeparam>
	/// <returns></returns>
	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		mShell = vShell;
		// The raw argument is kept and later unboxed to int to pick the mode, so callers pass an
		// int.
		mValue = (object)vValue;
		TResObject vObject = new TResObject();
		
		// The mask is created and awaited before the panel starts loading.
		yield return mUIMgr.Mono.StartCoroutine(CreateMask());
		
		string vPath = string.Empty;
		
		mUIMgr.ShowLoading(mShell, true);
		
		#region 載入 Panel
		vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_PhoneAuth", vObject));
		
		mPanel_PhoneAuth = vObject.Obj as GameObject;
		
		if (mPanel_PhoneAuth != null)
		{
			AddToBone(mPanel_PhoneAuth, string.Empty, eBone.Orginal);

			// The three sub-panels are switched by moving them between the center and x positions
			// of ±1000 rather than by hiding them.
			mObj_GetAuth = mPanel_PhoneAuth.transform.FindChild("Phone").gameObject;
			mObj_SendAuth = mPanel_PhoneAuth.transform.FindChild("AuthCode").gameObject;
			mObj_KeeperAuth = mPanel_PhoneAuth.transform.FindChild("Keeper").gameObject;
			mButton_Back = mPanel_PhoneAuth.transform.FindChild("AuthCode/Button_Back").GetComponent<UIButton>();
			mLabel_Back = mPanel_PhoneAuth.transform.FindChild("AuthCode/Button_Back/Label").GetComponent<UILabel>();
			mLabel_Hint = mPanel_PhoneAuth.transform.FindChild("Phone/Label_Hint").GetComponent<UILabel>();
			mLabel_Send = mPanel_PhoneAuth.transform.FindChild("AuthCode/Label_Send").GetComponent<UILabel>();
			mInput_PhoneNum = mPanel_PhoneAuth.transform.FindChild("Phone/Input_Phone").GetComponent<UIInput>();
			mInput_AuthCode = mPanel_PhoneAuth.transform.FindChild("AuthCode/Input_AuthCode").GetComponent<UIInput>();
			mInput_Name = mPanel_PhoneAuth.transform.FindChild("Keeper/Input_Name").GetComponent<UIInput>();
			mPopupList_Country = mPanel_PhoneAuth.transform.FindChild("Phone/CountryList").GetComponent<UIPopupList>();
			mLable_Title = mPanel_PhoneAuth.transform.FindChild("Title/Value").GetComponent<UILabel>();

			SetWords();
			
			// The keeper form's cancel button and the window's close button share Button_Close.
			OnUIClick("Panel_PhoneAuth/Phone/Button_GetAuth", Button_GetAuth);
			OnUIClick("Panel_PhoneAuth/Phone/Button_GoAuth", Button_GoAuth);
			OnUIClick("Panel_PhoneAuth/AuthCode/Button_SendAuth", Button_PhoneCheck);
			OnUIClick("Panel_PhoneAuth/AuthCode/Button_Back", Button_Back);
			OnUIClick("Panel_PhoneAuth/Button_Close", Button_Close);
			OnUIClick("Panel_PhoneAuth/Keeper/Button_GetAuth", Button_KeeperAuth);
			OnUIClick("Panel_PhoneAuth/Keeper/Button_Cancel", Button_Close);
		}
		#endregion
		
		SetEventMask(mPanel_PhoneAuth);
		
		SetDepth(mShell);

		mUIMgr.HideLoading(mShell);
		
		// A value of 2 parks the phone panel off to the right and centers the keeper form with its
		// own title. Any other int centers the phone panel and uses the phone verification title.
		if ((int)mValue == 2)
		{
			mObj_GetAuth.transform.localPosition = new Vector3(1000, 0, 0);
			mObj_KeeperAuth.transform.localPosition = Vector3.zero;
			mLable_Title.text = Const_Common.GetDataString(60224);
		}
		else
		{
			mObj_GetAuth.transform.localPosition = Vector3.zero;
			mLable_Title.text = Const_Common.GetDataString(45120);
		}
		
		vObject.Dispose();
		vObject = null;
	}

	/// <summary>
	/// 顯示文字
	/// </summary>
	private void SetWords()
	{
		// The title written here is overwritten by BuildUI according to the mode.
		mPanel_PhoneAuth.transform.FindChild("Title/Value").GetComponent<UILabel>().text = Const_Common.GetDataString(45120);
		mObj_GetAuth.transform.FindChild("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45121);
		mObj_GetAuth.transform.FindChild("Label").GetComponent<UILabel>().MakePixelPerfect ();
		mObj_GetAuth.transform.FindChild("Button_GetAuth/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45122);
		mObj_GetAuth.transform.FindChild("Button_GoAuth/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45123);
		mPanel_PhoneAuth.transform.FindChild("Memo/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45124);
		mObj_SendAuth.transform.FindChild("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45125);
		mObj_SendAuth.transform.FindChild("Button_SendAuth/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45088);
		mObj_SendAuth.transform.FindChild("Button_Back/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45126);
		mObj_KeeperAuth.transform.FindChild("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45127);
		mObj_KeeperAuth.transform.FindChild("Button_GetAuth/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45122);
		mObj_KeeperAuth.transform.FindChild("Button_Cancel/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45128);
	}

	/// <summary>
	/// 每幀更新
	/// </summary>
	public override void Update()
	{
		// Update does nothing while no shell is stored, for example before BuildUI has run.
		if (mShell == null)
		{
			return;
		}
		// Counts the wait down each frame and shows whole seconds in the back label; for example,
		// 299.6 shows "(299)". Once the time drops below zero, it is clamped to 0 and the back
		// button is enabled again.
		if (mBackTime > 0f)
		{
			mBackTime -= Time.deltaTime;
			mLabel_Back.text = Const_Common.GetDataString(45129) + "(" + (int)mBackTime + ")";
			if (mBackTime < 0f)
			{
				mBackTime = 0f;
				SetButtonBackState(true);
			}
		}
		
		// Checked every frame. Once verification is reported, a one-button message opens and
		// PhoneAuthSuccess closes this window; the message's OK button runs Button_OK.
		if (Const_Common.CheckIsPhoneAuth())
		{
			GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(
				eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(45130), 
                Const_Common.GetDataString(40001), Button_OK, false, 0, null));
			
			PhoneAuthSuccess();
		}
		
		// The hint labels follow the popup choice every frame.
		UpdateHint();
	}
	
	/// <summary>
	/// 更新上方提示文字
	/// </summary>
	private void UpdateHint()
	{
		int mIndex = GetIndex();
		
		if (mLabel_Hint != null)
		{
			// The selected index picks the message ID from the country tables, so the popup items
			// must be in the same order as these tables.
			mLabel_Hint.text = GameInfo.DataMgr.Data_String.GetTextByID(STRING_COUNTRY[mIndex]); 
		}
		if (mLabel_Send != null)
		{
			mLabel_Send.text = GameInfo.DataMgr.Data_String.GetTextByID(STRING_SENDHINT[mIndex]);
		}
	}
	
	/// <summary>
	/// 更新返回認證碼側的等待時間
	/// </summary>
	/// <param name="vOpen"></param>
	private void SetButtonBackState(bool vOpen)
	{
		// Disabling grays the label and starts the 300-second wait that Update counts down.
		// Enabling only restores the button and the colour and leaves mBackTime unchanged.
		if (vOpen == false)
		{
			mButton_Back.isEnabled = false;
			mLabel_Back.color = Color.gray;
			mBackTime = WAITAUTHTIME;
		}
		else
		{
			mButton_Back.isEnabled = vOpen;
			mLabel_Back.color = Color.white;
		}
	}

	/// <summary>
	/// 取得根據國碼正確的電話號碼
	/// </summary>
	/// <returns>The phone number.</returns>
	/// <param name="iCountryId">國碼類型.</param>
	/// <param name="iPhoneNum">電話號碼.</param>
	private string GetPhoneNum(int iCountryId, string iPhoneNum)
	{
		// Turns the typed number into its local form for the chosen country; only the length and
		// the leading characters are checked.
		switch (iCountryId) 
		{
		case COUNTRY_TAIWAN:
		{
			// Taiwan examples: "886912345678" (12 characters, prefix 886) becomes "0912345678", a
			// 10-character number starting with 0 is kept, and "912345678" (9 characters starting
			// with 9) becomes "0912345678".
			if (iPhoneNum.Length == 12 && iPhoneNum.Substring(0,3) == "886")
			{
				return string.Format("0{0}", iPhoneNum.Substring(3, iPhoneNum.Length - 3));
			}
			else if (iPhoneNum.Length == 10 && iPhoneNum.Substring(0,1) == "0")
			{
				return string.Format("{0}", iPhoneNum);
			}
			else if (iPhoneNum.Length == 9 && iPhoneNum.Substring(0,1) == "9")
			{
				return string.Format("0{0}", iPhoneNum);
			}
			break;
		}

		case COUNTRY_HONGKONG:
		case COUNTRY_MACAU:
		{
			// Hong Kong and Macau accept exactly 8 characters, returned unchanged.
			if (iPhoneNum.Length == 8)
			{
				return string.Format("{0}", iPhoneNum);
			}
			break;
		}
		}
		// Unmatched numbers and unknown country IDs fall through to the empty string, which
		// callers treat as invalid input.
		return string.Empty;
	}

	/// <summary>
	/// 根據國碼不同取得對應之訊息
	/// </summary>
	/// <returns>The phone number string.</returns>
	/// <param name="iCountryId">國碼類型.</param>
	/// <param name="iPhoneNum">電話號碼.</param>
	private string GetPhoneNumStr(int iCountryId, string iPhoneNum)
	{
		// For example, country 0 with "912345678" gives "(+886) 0912345678"; an invalid number
		// gives empty instead of a prefix with no number.
		string mCountryHead = COUNTRY_PHONEHEAD[iCountryId];
		string mPhoneNum = GetPhoneNum(iCountryId, iPhoneNum);
		if (mPhoneNum == string.Empty)
		{
			return string.Empty;
		}
		return string.Format("(+{0}) {1}", mCountryHead, mPhoneNum);
	}
	
	/// <summary>
	/// 取得目前選擇的國家索引
	/// </summary>
	/// <returns>國家索引.</returns>
	private int GetIndex()
	{
		int result = 0;
		if (mPopupList_Country != null)
		{
			// The index is the position of the chosen value within the popup's items.
			result = mPopupList_Country.items.IndexOf(mPopupList_Country.value);
		}
		return result;
	}
	
	/// <summary>
	/// 確認是否輸入無誤
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_GetAuth(object vObject)
	{
		int mIndex = GetIndex();
		string mPhoneNumStr = GetPhoneNumStr(mIndex, mInput_PhoneNum.value);
		// An empty string means the number does not fit the chosen country, so a bubble message is
		// shown and nothing is sent.
		if (mPhoneNumStr == string.Empty)
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(45131), "[FFFF00]", 1f);
			return;
		}
		// The confirm dialog shows the formatted number, and its confirm button calls GetAuth.
		GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, 
		                                      new rUI_HaveBtnMsg(string.Empty, string.Format(Const_Common.GetDataString(45132), mPhoneNumStr), 
		                                      0, 
		                                      GetAuth, null, Const_Common.GetDataString(40028), Const_Common.GetDataString(40029)));
	}

	/// <summary>
	/// 開始取得認證碼
	/// </summary>
	/// <param name="vObject"></param>
	private void GetAuth(object vObject)
	{
		int mIndex = GetIndex();
		// The request number is the bare country prefix plus the local form, for example "886" +
		// "0912345678"; the code stays empty for the Get action.
		string mPhoneNum = COUNTRY_PHONEHEAD[mIndex] + GetPhoneNum(mIndex, mInput_PhoneNum.value);
		string mAuthCode = string.Empty;
		// The request runs on the shared coroutine manager, and the confirm dialog closes right
		// away without waiting for the reply.
		GameInfo.CoroutineMgr.StartCoroutine(PhoneAuthCode_SQL(mPhoneNum, "Get", mAuthCode));
		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
	}

	/// <summary>
	/// 按鈕-已取得認證碼
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_GoAuth(object vObject)
	{
		// Lets a player who already has a code go straight to the code panel; this also starts the
		// back-button wait.
		GoAuth();
	}

	/// <summary>
	/// 認證碼確認
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_PhoneCheck(object vObject)
	{
		string mPhoneNum = mInput_PhoneNum.value;
		string mAuthCode = mInput_AuthCode.value;
		// The Check request passes the phone field as typed, without the country prefix and
		// normalisation that GetAuth applies.
		GameInfo.CoroutineMgr.StartCoroutine(PhoneAuthCode_SQL(mPhoneNum, "Check", mAuthCode));
	}

	/// <summary>
	/// 返回選擇國碼
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_Back(object vObject)
	{
		// Slides the code panel off to the right and the phone panel back to the center over 0.25
		// seconds.
		TweenPosition.Begin(mObj_SendAuth, 0.25f, new Vector3(1000f, 0f, 0f));
		TweenPosition.Begin(mObj_GetAuth, 0.25f, Vector3.zero);
	}
	
	/// <summary>
	/// 保母認證
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_KeeperAuth(object vObject)
	{
		string mName = mInput_Name.value;
		// The typed name is written as a byte string and sent with the keeper command pair; no
		// reply is handled in this method.
		LanmeLor.Memory.ByteArrayBuffer buffer = new LanmeLor.Memory.ByteArrayBuffer();
		buffer.WriteStringByByte(mName);
		GameInfo.NetMgr.SendMessage(239, 11, buffer);
	}
	
	/// <summary>
	/// 關閉視窗
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_Close(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.PhoneAuth);
	}
	
	/// <summary>
	/// 認證成功後關閉畫面
	/// </summary>
	private void PhoneAuthSuccess()
	{
		int mIndex = GetIndex();
		if (mInput_PhoneNum == null)
		{
			return;
		}
		
		string mPhoneNumStr = GetPhoneNumStr(mIndex, mInput_PhoneNum.value);
		
		// The window closes only when the phone input exists, that is, after the panel has loaded.
		GameInfo.UIMgr.CloseUI(eUI.PhoneAuth);
	}

	/// <summary>
	/// 發送手機號碼認證 SQL
	/// </summary>
	/// <param name="vPhoneNum">手機號碼</param>
	/// <param name="vAction">認證動作</param>
	/// <param name="vAuthCode">認證碼</param>
	private IEnumerator PhoneAuthCode_SQL(string vPhoneNum, string vAction, string vAuthCode)
	{
		TResObject vObject = new TResObject();
		string vAccount = GameInfo.RoleMgr.Base.Account;
		// The hash input joins the player ID, phone, action and a fixed string with no separators;
		// the code is not part of it. It is sent MD5-encoded next to the plain fields.
		string vHash = string.Format("{0}{1}{2}{3}", GameInfo.RoleMgr.Base.PlayerID, vPhoneNum, vAction, "YOUR_HASH_SALT");
		string vPath = string.Format("http://{0}/DC_Slot/PhoneCheckNew.aspx?"
		+ "PlayerID={1}&PhoneNum={2}&Action={3}&AuthCode={4}&Hash={5}", GameInfo.GameMgr.GetWebServerIP(), 
		                             GameInfo.RoleMgr.Base.PlayerID, vPhoneNum, vAction, vAuthCode, Extension.ToMD5(vHash));

		Debug.Log("vAction:" + vAction);
		// Waits for the post to finish; on error nothing is shown and the object is only disposed.
		yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));
		
		if (vObject.IsErr == false)
		{
			// The response text becomes an rResult whose Result is 0 on success; a nonzero value
			// indexes Const_Common.PHONEAUTHMESSAGE to pick the message string.
			rResult vResult = Tools.DeserializeObject<rResult>(vObject.Text);
			Debug.Log(vResult.Result);
			
			switch (vAction)
			{
			case "Get":
			{
				// A successful Get moves on to the code panel; a failed one only shows the
				// message.
				if (vResult.Result == 0)
				{
					GoAuth();
				}
				else
				{
					GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[vResult.Result]), "[FFFF00]", 1f);
				}
				break;
			}
				
			case "Check":
			{
				// A successful Check does nothing here; closing the window is left to the
				// CheckIsPhoneAuth test in Update.
				if (vResult.Result != 0)
				{
					GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[vResult.Result]), "[FFFF00]", 1f);
				}
				break;
			}

			case "InteralTest":
			{
				if (vResult.Result != 0)
				{
					GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.PHONEAUTHMESSAGE[vResult.Result]), "[FFFF00]", 1f);
				}
				break;
			}
			}
		}
		
		vObject.Dispose();
		vObject = null;
	}

	/// <summary>
	/// 開啟認證碼畫面
	/// </summary>
	private void GoAuth()
	{
		// Slides the phone panel off to the left and the code panel to near center, then disables
		// Back and starts the 300-second wait.
		TweenPosition.Begin(mObj_GetAuth, 0.25f, new Vector3(-1000f, 0f, 0f));
		TweenPosition.Begin(mObj_SendAuth, 0.25f, new Vector3(0f, -20f, 0f));
		SetButtonBackState(false);
	}
	
	/// <summary>
	/// 按下訊息 OK 按鈕
	/// </summary>
	/// <param name="vObject"></param>
	private void Button_OK(object vObject)
	{
		// Starts the role manager's phone auth coroutine, then closes the message.
		GameInfo.CoroutineMgr.StartCoroutine(GameInfo.RoleMgr.GetPhoneAuth());
		GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
	}
	#endregion
}
