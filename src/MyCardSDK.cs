/*
 * Runs a purchase in stages. A BuyMyCard coroutine sends a signed query to the billing server's
 * getauthcode page, and StartPay passes the reply to the current Android activity's OpenMyCard
 * method. PayCompleted then parses the JSON result and, on success, starts AddPoint to call the
 * addpoint page. mAuthCode is the only state shared between the stages: StartPay sets it and
 * AddPoint reads it, so AddPoint uses the auth code from the latest StartPay call. A failed web
 * request is logged and ends its coroutine without any later step.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json;

public class GetAuthCodeResult
{
	public string ReturnCode{ set; get; }
	public string ReturnMsg{ set; get; }
	public string AuthCode{ set; get; }
	public string TradeSeq{ set; get; }
}
/// <summary>
/// Target of the JsonConvert call in PayCompleted; every field is a string, so codes are compared
/// as text such as "1" and "3".
/// </summary>
public class SDKResult
{
	public string ReturnCode { get; set; }
	public string ReturnMsg { get; set; }
	public string PayResult { get; set; } //1.取消, 2.失敗, 3.成功, 4.待支付
	public string FacTradeSeq { get; set; }
	public string PaymentType { get; set; }
	public string Amount { get; set; }
	public string Currency { get; set; }

	public string MyCardTradeNo { get; set; }
	public string MyCardType { get; set; }
	public string PromoCode { get; set; }
	public string SerialId { get; set; }

}

public class TMyCardSDK : MonoBehaviour {
	/// <summary>
	/// Empty until StartPay runs; AddPoint sends whatever is stored here.
	/// </summary>
	private	string mAuthCode = string.Empty;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// ExtraInfo is "A_" + vGameType + "_" + today's yyyyMMdd + "_" + eight random letters, so buys
	/// on one day differ only by the random suffix.
	/// </summary>
	public IEnumerator BuyMyCard_IND(int vCount, string vGameType)
	{
		string MyType = "A";
		string aServerId = GameInfo.DBID.ToString();
		string aCustomerId = GameInfo.RoleMgr.Base.Account.ToString();
		string aAmount = vCount.ToString();
		string aGameType = vGameType;
		string aExtraInfo = string.Format("{0}_{1}_{2}_{3}", MyType, aGameType, System.DateTime.Now.ToString("yyyyMMdd"), GenerateRandomString(8));
		string aFlowId = GameInfo.GSID.ToString();
		string aCheckCode = "<IND_CHECK_CODE>";
        GameInfo.DebugMsg(string.Format("GameType:{0} - Amount:{1}", vGameType, aAmount));

		// The hash covers MyType, ServerId, CustomerId, Amount, GameType, ExtraInfo and the check
		// code in that order, but not FlowNo; changing a field or the order changes the signature
		// sent.
		string aHash = (MyType + aServerId + aCustomerId + aAmount + aGameType + aExtraInfo + aCheckCode).ToMD5().ToLower();
		// Stepm 3-1
		string aParam = string.Format(
			"?MyType={0}&ServerId={1}&CustomerId={2}&Amount={3}&GameType={4}&ExtraInfo={5}&FlowNo={6}&hash={7}"
			, MyType, aServerId, aCustomerId, aAmount, aGameType, aExtraInfo, aFlowId, aHash);
		Debug.LogWarning("http://worldstorebilling.lorletix.net/mycard/getauthcode.aspx" + aParam);
		// Step 3-2
		WWW aWWW = new WWW("http://worldstorebilling.lorletix.net/mycard/getauthcode.aspx" + aParam);

		yield return aWWW;

		// On error StartPay is never reached, so no native payment screen opens.
		if (aWWW.error != null)
		{
			Debug.LogError(aWWW.error);
            GameInfo.DebugMsg("aWWW: " + aWWW.ToString());
			yield break;
		}

		Debug.LogWarning(aWWW.text);
        
        GameInfo.DebugMsg("aWWW.text: " + aWWW.text);
		// The whole response body is used as the auth code, unparsed.
		StartPay(false, aWWW.text);
	}

    /// <summary>
    /// Same flow as BuyMyCard_IND with a fixed game type, TWD and ProductName vCount + "Points" (50
    /// gives "50Points"); here FlowId is inside the hash.
    /// </summary>
    public IEnumerator BuyMyCard_TW(int vCount)
    {
		string aGameType = "86";
		string PlatformName = "A";
		string aFacTradeSeq = string.Format("{0}_{1}_{2}_{3}", PlatformName, aGameType, System.DateTime.Now.ToString("yyyyMMdd"), GenerateRandomString(8));
		string aTradeType = "1";
		string aServerId = GameInfo.DBID.ToString();
		string aCustomerId = GameInfo.RoleMgr.Base.Account.ToString();
		string aProductName = string.Format("{0}Points", vCount);
		string aAmount = vCount.ToString();
		string aCurrency = "TWD";
		string aFlowId = GameInfo.GSID.ToString();
		string aCheckCode = "<TW_CHECK_CODE>";
		string aHash = (aFacTradeSeq+aTradeType+aServerId+aCustomerId+aProductName+aAmount+aCurrency+aGameType+aFlowId+aCheckCode).ToMD5().ToLower();
		string aParam = string.Format(
			"?FacTradeSeq={0}&TradeType={1}&ServerId={2}&CustomerId={3}&ProductName={4}&Amount={5}&Currency={6}&GameType={7}&FlowId={8}&hash={9}"
			, aFacTradeSeq, aTradeType, aServerId, aCustomerId, aProductName, aAmount, aCurrency, aGameType, aFlowId, aHash);
		Debug.LogWarning("http://worldstorebilling.lorletix.net/mycard/getauthcode.aspx" + aParam);

		WWW aWWW = new WWW("http://worldstorebilling.lorletix.net/mycard/getauthcode.aspx" + aParam);

		yield return aWWW;

		if (aWWW.error != null)
		{
			Debug.LogError(aWWW.error);
            GameInfo.DebugMsg("aWWW: " + aWWW.ToString());
			yield break;
		}
		Debug.LogWarning(aWWW.text);

        GameInfo.DebugMsg("aWWW.text: " + aWWW.text);
		StartPay(false, aWWW.text);
    }
    public IEnumerator BuyMyCard(int vCount)
    {
		string aGameType = "49";
		// "49_" + a 14-digit yyyyMMddHHmmss stamp + four random letters with no separator, so two
		// buys in the same second differ only by those letters.
		string aFacTradeSeq = string.Format("{0}_{1}{2}", aGameType, System.DateTime.Now.ToString("yyyyMMddHHmmss"), GenerateRandomString(4));
		string aTradeType = "1";
		string aServerId = GameInfo.DBID.ToString();
		string aCustomerId = GameInfo.RoleMgr.Base.Account.ToString();
		string aProductName = string.Format("{0}Points", vCount);
		string aAmount = vCount.ToString();
		string aCurrency = "TWD";
		string aFlowId = GameInfo.GSID.ToString();
		string aCheckCode = "<TW_CHECK_CODE>";
		string aHash = (aFacTradeSeq+aTradeType+aServerId+aCustomerId+aProductName+aAmount+aCurrency+aGameType+aFlowId+aCheckCode).ToMD5().ToLower();
		string aParam = string.Format(
			"?FacTradeSeq={0}&TradeType={1}&ServerId={2}&CustomerId={3}&ProductName={4}&Amount={5}&Currency={6}&GameType={7}&FlowId={8}&hash={9}"
			, aFacTradeSeq, aTradeType, aServerId, aCustomerId, aProductName, aAmount, aCurrency, aGameType, aFlowId, aHash);
		Debug.LogWarning("http://worldstorebilling.lorletix.net/mycard/getauthcode.aspx" + aParam);

		WWW aWWW = new WWW("http://worldstorebilling.lorletix.net/mycard/getauthcode.aspx" + aParam);

		yield return aWWW;

		if (aWWW.error != null)
		{
			Debug.LogError(aWWW.error);
			yield break;
		}
		Debug.LogWarning(aWWW.text);

		StartPay(false, aWWW.text);
    }

	/// <summary>
	/// Each position is a coin flip between cases; Random.Next excludes its upper bound, so case 0
	/// gives codes 65–90 ('A'–'Z') and case 1 gives 97–121. Length 0 returns an empty string.
	/// </summary>
	private string GenerateRandomString(int length)
	{
		string aResult = string.Empty;

		// A new Guid's hash seeds each call, so calls made close together don't share a
		// clock-based seed.
		System.Random random = new System.Random(System.Guid.NewGuid().GetHashCode());

		for (int i = 0; i < length; i++)
		{
			switch (random.Next(0, 2))
			{
			case 0: aResult += (char)(random.Next(65, 91)); break;
			case 1: aResult += (char)(random.Next(97, 122)); break;
			}
		}
		return aResult;
	}

	/// <summary>
	/// Turns the MyCard UI's loading indicator off if that UI is open, stores the auth code for
	/// AddPoint, then calls OpenMyCard with the sandbox flag, the auth code and a fixed GameObject
	/// name. The three callers all pass false.
	/// </summary>
	public void StartPay(bool iSandBoxMode, string iAuthCode)
	{
		string aGameObjectName = "MyCardSDK";
		TUI_MyCard vUI = (TUI_MyCard)GameInfo.UIMgr.GetUI (eUI.MyCard);
		if(vUI != null)
		{
			vUI.SetLoadingOff();
		}
		mAuthCode = iAuthCode;
		using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("OpenMyCard", iSandBoxMode, iAuthCode, aGameObjectName);
		}
	}

	/// <summary>
	/// Only ReturnCode "1" together with PayResult "3" starts AddPoint; any other pair shows
	/// ReturnMsg followed by localized string 60262.
	/// </summary>
	private void PayCompleted(string result)
	{
		UnityEngine.Debug.Log(result);
		SDKResult aResult = JsonConvert.DeserializeObject<SDKResult>(result);
		if (aResult.ReturnCode == "1" && aResult.PayResult == "3") //購買成功
		{
			StartCoroutine(AddPoint());
		}
		else
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, aResult.ReturnMsg + Const_Common.GetDataString(60262)));
		}
	}

	/// <summary>
	/// Shows the server's reply text, then resets the card list only if the MyCard UI is still
	/// open; a request error shows nothing.
	/// </summary>
	IEnumerator AddPoint()
	{
		string aParam = string.Format("?authcode={0}", mAuthCode);

		WWW aWWW = new WWW("http://worldstorebilling.lorletix.net/mycard/addpoint.aspx" + aParam);

		yield return aWWW;

		if (aWWW.error != null)
		{
			Debug.LogError(aWWW.error);
			yield break;
		}

		GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, aWWW.text));

		TUI_MyCard vCard = (TUI_MyCard)GameInfo.UIMgr.GetUI(eUI.MyCard);
		if(vCard == null)
		{
			yield break;
		}
		vCard.MyCardList.Reset();
	}
}
