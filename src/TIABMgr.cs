/*
 * Runs Google Play in-app billing through the Prime31 GoogleIAB plugin and fetches a product price
 * list over HTTP. The constructor subscribes to the plugin's events and initializes it.
 * QueryInventory stores a one-shot callback that the inventory success or failure handler invokes.
 * Each owned or newly bought purchase goes to VerifyPurchase, which first logs it with
 * AddBillingLog, then posts it to the billing server and consumes the product only on an accepted
 * reply. All coroutines run on the MonoBehaviour passed to the constructor.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using Newtonsoft.Json;
using UnityEngine;

public class rMyCardBillingDetail
{
	public string product;
	public string item;
	public int    amount;
	public string img;
	public string cDate;
	public int    price;
	public string name;
	public int    id;
}

public class rMyCardBillingInfo
{
	public rMyCardBillingDetail[] ProductItemPriceList;
}

public class rMyCardFactoryDetail
{
	public string FactoryId;
	public int    FactoryPriority;
	public string FactoryName;
	public int    Price;
	public string StoreProductServiceId;
	public string FactoryTypeDesc;
	public string FactoryTypePriority;
}

public class rMyCardFactoryInfo
{
	public rMyCardFactoryDetail[] Table;
}

public class TIABMgr
{
	private MonoBehaviour mMono;
	private GameObject mIABEventListenerObj;
	private GoogleIABEventListener mIABEventListener;
	private List<GooglePurchase> mPurchases;
	private List<GoogleSkuInfo> mSkus;
	/// <summary>
	/// Holds one pending inventory callback; a second QueryInventory before results arrive replaces
	/// it, and each result handler clears it after one call.
	/// </summary>
	private QueryDelegate mFunc;
	private QueryMyCardDelegate mMyCardFunc;
	private List<rMyCardBillingDetail> mMyCardPurchases = new List<rMyCardBillingDetail>();

	private string mAndroidKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	public string[] mProducts = new string[]{"com.macau.jiaozi.gold1", "com.macau.jiaozi.gold2" ,"com.macau.jiaozi.gold3" ,"com.macau.jiaozi.gold4" ,"com.macau.jiaozi.gold5" ,"com.macau.jiaozi.gold6" };
	public int[] mPrices = new int[]{50, 150, 300, 450, 1000, 1500};

	public TIABMgr(MonoBehaviour vMono)
	{
		GameInfo.IABMgr = this;
		mMono = vMono;

		// Any exception during listener creation, subscription or init is caught and discarded, so
		// construction still completes.
		try
		{
			mIABEventListenerObj = new GameObject("IABEventListener");
			mIABEventListener = mIABEventListenerObj.AddComponent<GoogleIABEventListener>();
			GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
			GoogleIAB.init(mAndroidKey);
		}
		catch
		{
		}
	}

	public void QueryInventory(QueryDelegate iFunc)
	{
		mPurchases = null;
		mSkus = null;
		mFunc = iFunc;
		GoogleIAB.queryInventory(mProducts);
	}

	public void QueryCreditCard(QueryMyCardDelegate iFunc)
	{
		mMyCardFunc = iFunc;
		mMono.StartCoroutine(IQueryCreditCard());
	}

	private IEnumerator IQueryCreditCard()
	{
		var aResObj = new TResObject();
		yield return mMono.StartCoroutine(Tools.Poster("http://pricelist.example/inappbilling/GetProductPriceListSv?product=CHG", aResObj));
		// If the request reports an error the coroutine stops here and the callback is never
		// called.
		if (aResObj.IsErr) yield break;
		var aCreditCardInfo = JsonConvert.DeserializeObject<rMyCardBillingInfo>(aResObj.Text);
		// The same list instance is cleared and refilled on each query, so a callback that keeps
		// the reference sees later results.
		mMyCardPurchases.Clear();
		for (var i = 0; i < aCreditCardInfo.ProductItemPriceList.Length; ++i)
		{
			mMyCardPurchases.Add(aCreditCardInfo.ProductItemPriceList[i]);
		}
		if (mMyCardPurchases != null) mMyCardFunc.Invoke(mMyCardPurchases);
		aResObj.Dispose();
		aResObj = null;
	}

	public void Update()
	{

	}
	
	public void Free()
	{
		mIABEventListenerObj = null;
		mIABEventListener = null;
	}

	#region GoogleIAB

	private void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
	}

	private void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log("queryInventorySucceededEvent");
		Utils.logObject(purchases);
		Utils.logObject(skus);
		// Every purchase still owned is sent for verification, so unconsumed purchases are
		// verified again on each inventory query.
		for (var i = 0; i < purchases.Count; ++i)
		{
			mMono.StartCoroutine(VerifyPurchase(purchases[i]));
		}
		if (mFunc != null)
		{
			mFunc.Invoke(purchases, skus);
			mFunc = null;
		}
	}

	private void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		if (mFunc != null)
		{
			mFunc.Invoke(null, null);
			mFunc = null;
		}
	}

	private IEnumerator VerifyPurchase(GooglePurchase purchase)
	{
		var aAccount = (string)GameInfo.RoleMgr.Base.Account;
		yield return mMono.StartCoroutine(AddBillingLog(1, aAccount, GameInfo.DBID, GameInfo.GSID, purchase.signature.Replace("+", "_"), purchase.originalJson));

		// The message carries the signature with '+' replaced by '_', but the MD5 hash covers the
		// unreplaced signature: account, DBID, GSID and signature concatenated as text, then the
		// constant suffix, with the hex digest lowercased.
		var aParam = string.Format("uid={0}&serverno={1}&flow={2}&signature={3}&message={4}&hash={5}", aAccount, GameInfo.DBID, GameInfo.GSID, purchase.signature.Replace("+", "_"), purchase.originalJson, (aAccount + GameInfo.DBID + GameInfo.GSID + purchase.signature + "YOUR_PURCHASE_HASH_SALT").ToMD5().ToLower());
		var aWWW = new WWW("http://billing.example/googleaddpoint.aspx", Encoding.Default.GetBytes(aParam));
		yield return aWWW;
		if (aWWW.error != null)
		{
			Debug.Log(aWWW.error);
			// After a network error it waits 30 seconds and starts a new VerifyPurchase without
			// waiting on it, so the AddBillingLog step runs again as well.
			yield return new WaitForSeconds(30);
			mMono.StartCoroutine(VerifyPurchase(purchase));
			yield break;
		}
		switch (aWWW.text)
		{
		// Replies "0" and "2" consume the product; any other reply leaves it owned and shows the
		// reply in a message box.
		case "0":
		case "2":
			GoogleIAB.consumeProduct(purchase.productId);
			break;
		default:
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, string.Format(Const_Common.GetDataString(60282), aWWW.text), null));
			break;
		}
	}

	private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}

	private void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		mMono.StartCoroutine(VerifyPurchase(purchase));
	}

	private void purchaseFailedEvent(string error, int response)
	{
		Debug.Log("purchaseFailedEvent: " + error);
		// Re-querying with no callback lets queryInventorySucceededEvent verify anything already
		// owned without notifying a caller.
		QueryInventory(null);
	}

	private void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}

	private void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}

	#endregion

	#region WebServer

	private IEnumerator AddBillingLog(int iKind, string iAccount, int iDBID, int iGSID, string iSignature, string iMessage)
	{
		// Int and string parts concatenate as text: kind 1, account "abc", DBID 3, GSID 4 give
		// "1abc34", then signature, message and the constant suffix are appended before hashing.
		var aChkCode = iKind + iAccount + iDBID + iGSID + iSignature + iMessage + "YOUR_BILLING_LOG_HASH_SALT";
		var aPath = string.Format("http://{0}/DC_Slot/StorePoint.aspx?Kind={1}&Account={2}&DBID={3}&GSID={4}&signature={5}&message={6}&Hash={7}",
              GameInfo.GameMgr.GetWebServerIP(),
              iKind,
              iAccount,
              iDBID,
              iGSID,
              iSignature,
              iMessage,
              aChkCode.ToMD5().ToLower());
		Debug.Log(aPath);
		var aWWW = new WWW(aPath);
		yield return aWWW;
		// A network error or any reply other than "0" restarts the request at once, with no delay;
		// because the caller yields on this coroutine, VerifyPurchase waits until the server
		// answers "0".
		if (aWWW.error != null)
		{
			Debug.Log(aWWW.error);
			yield return mMono.StartCoroutine(AddBillingLog(iKind, iAccount, iDBID, iGSID, iSignature, iMessage));
			yield break;
		}
		if (aWWW.text != "0")
		{
			Debug.Log(aWWW.text);
			yield return mMono.StartCoroutine(AddBillingLog(iKind, iAccount, iDBID, iGSID, iSignature, iMessage));
			yield break;
		}
	}

	#endregion
}
