/*
 * Shows either a texture icon, a model or a player head picture inside a prefab that has
 * "Background", "Pos", "Texture" and "Loading" children, which Awake looks up. Loads run as
 * coroutines on GameInfo.CoroutineMgr and finish through SetIcon or SetModel. mLoading.IsLoading
 * acts as a shared busy flag. Icon, model and head-picture loads return early while it is set, the
 * load coroutines set it, and SetIcon, SetModel, the failure branches, StopPic and Reset clear it.
 * Update counts down mDelayTime and retries the head picture while the icon is still empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OUISymbol : MonoBehaviour
{
	public TUI_Base UI					{ get { return mUI; } 					set { SetUI(value); } }
	public List<rTex> TexPool			{ get { return mTexPool; } 				set { SetTexPool(value); } }
	public int GameType					{ get { return mGameType; } 			set { SetGameType(value); } }
	/// <summary>
	/// Reading IsLoading, like every load path, dereferences mLoading, which Awake sets only when a
	/// "Loading" child exists.
	/// </summary>
	public bool IsLoading				{ get { return mLoading.IsLoading; } }
	public byte EffectKind				{ get { return mEffectKind; } 			set { SetEffectKind(value); } }
	public float DelayTime				{ get { return mDelayTime; } 			set { mDelayTime = value; } }
	public int PlayerID					{ get { return mPlayerID; } 			set { mPlayerID = value; } }
	public UITexture Icon				{ get { return mIcon; } }

	private TUI_Base mUI;										//介面元件
	private List<rTex> mTexPool;								//圖片池
	private GameObject mBackground;
	private GameObject mPos;
	private GameObject mModel;
	private UITexture mIcon;
	private OUILoading mLoading;
	private int mGameType;
	/// <summary>
	/// Handles to running coroutines, kept so OnDestroy and StopPic can stop them. Each
	/// StartCoroutine(out ...) call overwrites the previous handle.
	/// </summary>
	private TCoroutine mCoroutineIcon;
	private TCoroutine mCoroutineModel;
	private TCoroutine mCoroutineLoadHead;
	private TCoroutine mCoroutineLoadWeb;
	//特效類型 0:無動畫特效 1:有動畫特效
	private byte mEffectKind;
	//延遲圖片相關
	private float mDelayTime;
	/// <summary>
	/// The last player ID given to LoadHeadPic or PlayerID. A nonzero value enables the delayed
	/// retry in Update.
	/// </summary>
	private int mPlayerID;
	
    private void Awake()
	{
        Transform vTransform = this.transform.Find("Background");
        if (vTransform != null)
            mBackground = vTransform.gameObject;

        vTransform = this.transform.Find("Pos");
        if (vTransform != null)
            mPos = vTransform.gameObject;
		
		vTransform = this.transform.Find("Texture");
		if(vTransform != null)
			mIcon = vTransform.GetComponent<UITexture>();
		
		vTransform = this.transform.Find("Loading");
		if(vTransform != null)
		{
			mLoading = vTransform.GetComponent<OUILoading>();
			if(mLoading == null)
			{
				mLoading = vTransform.gameObject.AddComponent<OUILoading>();
				mLoading.IsLoading = false;
			}
			else
			{
				mLoading.IsLoading = false;
			}
		}
		// Starts a 60-second countdown, since Update subtracts Time.deltaTime, before Update may
		// retry an empty head picture.
		mDelayTime = 60;
    }
	
	void Start()
	{
		
	}
	
	/// <summary>
	/// Counts mDelayTime down in seconds. Once it is at or below zero, the icon has no texture and
	/// a player ID is set, it calls LoadHeadPic every frame, which returns early while a load runs.
	/// SetIcon adds 300, so a timer at -0.02 becomes 299.98 and the next retry waits about five
	/// minutes.
	/// </summary>
	void Update()
	{
		//判斷延遲計時器
		if ( mDelayTime > 0 )
			mDelayTime -= Time.deltaTime;
		else if ( mDelayTime <= 0 && mIcon.mainTexture == null && mPlayerID != 0 ) //延遲讀取未讀到的大頭貼
			LoadHeadPic(mPlayerID);
	}
	
	public void StopPic()
	{
		// Stops only the head-picture coroutines and clears the busy flag so a new load can start.
		// Icon and model coroutines keep running.
		if (mCoroutineLoadHead != null)
			mCoroutineLoadHead.Stop();
		
		if (mCoroutineLoadWeb != null)
			mCoroutineLoadWeb.Stop();
		
		if (mLoading != null)
			mLoading.IsLoading = false;
	}
	
	void OnDestroy()
	{
		// Every tracked handle is stopped here because these coroutines are started through
		// GameInfo.CoroutineMgr, not on this component.
		if (mCoroutineIcon != null)
			mCoroutineIcon.Stop();
		
		if (mCoroutineModel != null)
			mCoroutineModel.Stop();
		
		if (mCoroutineLoadHead != null)
			mCoroutineLoadHead.Stop();
		
		if (mCoroutineLoadWeb != null)
			mCoroutineLoadWeb.Stop();
	}

    private Texture GetTex(string vName)
    {
		// Creates the pool on first use, so ILoadIcon, which always calls this first, can Add to
		// it later. The search is linear by exact name and returns the first match or null.
		if (mTexPool == null)
			mTexPool = new List<rTex>();
		
        for (int i = 0; i < mTexPool.Count; i++)
        {
            if (mTexPool[i].Name != vName)
                continue;

            return mTexPool[i].Tex;
        }
        return null;
    }

	private void SetUI(TUI_Base vUI)
	{
		mUI = vUI;
	}

    private void SetTexPool(List<rTex> vTexPool)
    {
        // Only the first non-null list is kept. Once mTexPool exists, including one GetTex
        // created, later assignments are ignored, so symbols given the same list share one cache.
        if (mTexPool != null)
            return;

        mTexPool = vTexPool;
    }

    private void SetGameType(int vGameType)
    {
        mGameType = vGameType;
    }
	
	private void SetEffectKind(byte vEffectKind)
    {
        mEffectKind = vEffectKind;
    }

    private void SetIcon(Texture vTex)
    {
		// This is the common end point of icon and head-picture loads. It pushes the retry timer
		// 300 seconds further, for example from 60 to 360, shows the texture and clears the busy
		// flag.
		mDelayTime += 300;
        if (mIcon != null)
            mIcon.mainTexture = vTex;
		
		if (mLoading != null)
			mLoading.IsLoading = false;
    }

    private void SetModel(GameObject vModel)
    {
        // Destroys any previous model before taking the new one, so only one model hangs under Pos
        // at a time.
        if (mModel != null)
        {
            GameObject.Destroy(mModel);
            mModel = null;
        }

        mModel = vModel;
        Vector3 vPos = mModel.transform.localPosition;
        Vector3 vLocalEuler = mModel.transform.localEulerAngles;
        Vector3 vLocalScale = mModel.transform.localScale;
        // Setting parent directly keeps the world transform, so the local position and rotation
        // saved above are written back afterwards. With effect kind 0 the saved scale is applied
        // at once; otherwise the scale grows from zero to it over 0.5 seconds.
        mModel.transform.parent = mPos.transform;
        mModel.transform.localPosition = vPos;
        mModel.transform.localEulerAngles = vLocalEuler;
		
		//動畫設定
		if(mEffectKind == 0)
		{
			mModel.transform.localScale = vLocalScale;
		}
		else
		{
			//設定特效
			mModel.transform.localScale = Vector3.zero;
			TweenScale tModel = TweenScale.Begin(mModel, 0.5f, vLocalScale);
		}
		
		if (mLoading != null)
			mLoading.IsLoading = false;
    }
	
	/// <summary>
    /// 設定LuckyEffect
    /// </summary>
    /// <param name="vName"></param>
    /// <param name="vTime">0.無限時間</param>
    public void SetLuckyEffect(string vName, float vTime)
    {
		// The coroutine runs on the shared manager without a stored handle, so neither OnDestroy
		// nor StopPic stops it.
		GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
	}
	
	/// <summary>
    /// 設定LuckyEffect
    /// </summary>
    /// <param name="vName"></param>
    /// <param name="vTime"></param>
    /// <returns></returns>
    public IEnumerator SetLuckyEffectDeley(string vName, float vTime)
    {
		// Unlike SetLuckyEffect, a caller can yield on this to wait until the effect bundle has
		// loaded and been attached.
		yield return GameInfo.CoroutineMgr.StartCoroutine(Load_Effect(vName, vTime));
    }
	
	/// <summary>
    /// 設定Event
    /// </summary>
    public void OnUIClick(OnUIClickEvent vEvent, object vValue = null)
    {
		// Registers the same handler and value on both the background and the icon, so a click on
		// either fires it. Nothing happens until UI is set.
		if (mUI != null)
		{
			if (mBackground != null)
				mUI.OnUIClick(mBackground, vEvent, vValue);
			
			if (mIcon != null)
				mUI.OnUIClick(mIcon.gameObject, vEvent, vValue);
		}
    }
	
    /// <summary>
    /// 清除圖片
    /// </summary>
    public void Reset()
    {
		// Clears the icon, destroys the model, passes a null handler to both click targets and
		// clears the busy flag. It does not stop running coroutines.
		if (mIcon != null)
			mIcon.mainTexture = null;
		
		//卸除模型
		if ( mModel != null )
		{
			Destroy (mModel);
			mModel = null;
		}
		
		if (mUI != null)
		{
			if (mBackground != null)
				mUI.OnUIClick(mBackground, null, null);
			
			if (mIcon != null)
				mUI.OnUIClick(mIcon.gameObject, null, null);
		}
		
		if (mLoading != null)
			mLoading.IsLoading = false;
    }
	
    public void LoadIcon(int vHeadID)
    {
        // The ID must exist in Data_LuckEffect, because the record's Icon field is read without a
        // check.
        rLuckEffect data = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vHeadID);
		LoadIcon(data.Icon, SetIcon);
    }
	
	public void LoadIcon(string vName)
    {
        LoadIcon(vName, SetIcon);
    }
	
	private void LoadIcon(string vName, EVT_SetTex1 vCallback)
	{
		// Both public overloads end here. The method returns at once while another load runs,
		// clears the icon for an empty, null or "None" name, and starts nothing while the object
		// is inactive.
		if (mLoading.IsLoading)
			return;
		
		if (vName == string.Empty || vName=="None" || vName == null)
		{
			mLoading.IsLoading = false;
			if (mIcon != null)
				mIcon.mainTexture = null;
			
			return;
		}
		
		if(gameObject.activeSelf)
			GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineIcon, ILoadIcon(vName, vCallback));
	}
	
    public void LoadModel(int vHeadID)
    {
        // As with LoadIcon(int), the ID must have a luck-effect record, because its Model field is
        // read without a check.
        rLuckEffect data = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vHeadID);
        LoadModel(data.Model, SetModel);
    }
	
	public void LoadModel(string vName)
    {
        LoadModel(vName, SetModel);
    }
	
	private void LoadModel(string vName, EVT_SetModel vCallback)
	{
		if (mLoading.IsLoading)
			return;
		
		// A "None", empty or null name removes the current model instead of loading one.
		if (vName == string.Empty || vName=="None" || vName == null)
		{
			mLoading.IsLoading = false;
			if(mModel != null)
			{
				GameObject.Destroy(mModel);
				mModel = null;
			}
			return;
		}
		
		if(gameObject.activeSelf)
			GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineModel, ILoadModel(vName, vCallback));
	}
	
	private IEnumerator ILoadIcon(string vName, EVT_SetTex1 vCallback)
	{
		//遊戲中貼圖都再另外這邊抓
        Texture vTex = GetTex(vName);
        // A pool hit calls back in the same frame and never touches the busy flag.
        if (vTex != null)
        {
            if (vCallback != null)
                vCallback(vTex);

            yield break;
        }

		TResObject mObject = new TResObject();

		mLoading.IsLoading = true;
		// On a miss the texture is read from Mat_Luck under the language-specific Lobby/Mats
		// folder in persistent data.
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		//從檢查列表新增的API抓取
		IEnumerator vEnumerator = GameInfo.DataMgr.LoadTexture(vPath, "Mat_Luck",vName, mObject);
		// Steps the loader by hand inside this coroutine and forwards each yielded value, so
		// loading finishes before mObject is read. A null enumerator skips straight to the result
		// check.
		while( ( vEnumerator != null ) && ( vEnumerator.MoveNext() ) )
			yield return vEnumerator.Current;

        vTex = mObject.Obj as Texture;
		if (vTex != null)
        {
			// Only successful loads enter the pool; a failed load just clears IsLoading.
			mTexPool.Add(new rTex(vName, vTex));
            if (vCallback != null)
                vCallback(vTex);
        }
		else
		{
			mLoading.IsLoading = false;
		}

		mObject.Dispose();
        mObject = null;
	}
	
	private IEnumerator ILoadModel(string vName, EVT_SetModel vCallback)
	{
		// Follows the same pattern for a model bundle under Lobby/Pets. SetModel clears the flag
		// on success and the null branch clears it on failure.
		TResObject mObject = new TResObject();
		
		mLoading.IsLoading = true;
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Pets/";
		IEnumerator vEnumerator = GameInfo.DataMgr.LoadBundle(vPath, vName, mObject);
		while( ( vEnumerator != null ) && ( vEnumerator.MoveNext() ) )
			yield return vEnumerator.Current;
		
		GameObject vModel = mObject.Obj as GameObject;
		if (vModel != null)
			if (vCallback != null)
				vCallback(vModel);
		if (vModel == null)
			mLoading.IsLoading = false;

		mObject.Dispose();
        mObject = null;
		// Unity's Resources.UnloadUnusedAssets then releases assets that are no longer referenced,
		// after the bundle holder has been disposed.
		Resources.UnloadUnusedAssets();
    }
	
	IEnumerator Load_Effect(string vName, float vTime)
	{
		// Loads an effect bundle and attaches it under this object, keeping its own local
		// position, rotation and scale.
		TResObject vObj = new TResObject();
		string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj));
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
			Vector3 mPos = vObject.transform.localPosition;
			Vector3 mEuler = vObject.transform.localEulerAngles;
			Vector3 mScale = vObject.transform.localScale;
			
			vObject.transform.parent = transform;
			vObject.transform.localPosition = mPos;
			vObject.transform.localEulerAngles = mEuler;
			vObject.transform.localScale = mScale;
			if (vObject.GetComponent<Renderer>() != null)
				vObject.gameObject.GetComponent<Renderer>().sortingOrder = 1;
			
			//設定所有子物件的排序
			foreach (Transform item in vObject.transform)
			{
				if (item.GetComponent<Renderer>())
				{
					item.gameObject.GetComponent<Renderer>().sortingOrder = 1;
				}
			}
			
			// A vTime of 0 keeps the effect. For example, 3 destroys it 3 seconds after it is
			// attached.
			if (vTime != 0)
			{
				//限定播放時間後自動移除
				Destroy(vObject, vTime);
			}
        }
		
		vObj.Dispose();
        vObj = null;
	}
	
	/// <summary>
	/// 讀取小頭貼 vReLoad為強制讀取
	/// </summary>
	/// <param name="vPlayerID"></param>
	/// <param name="vReLoad"></param>
	public void LoadHeadPic(int vPlayerID, bool vReLoad = false)
	{
		// Returns while a load runs without recording the ID. Otherwise it stores the ID first, so
		// Update's retry uses it.
		if (mLoading.IsLoading)
			return;
		
		//設定ID
		mPlayerID = vPlayerID;
		// A cached picture is applied unless vReLoad forces a download. The cache path starts even
		// when the object is inactive; the download path starts only when it is active.
		if (GameInfo.HeadPicMgr.CheckHeadPic(vPlayerID) && !vReLoad)
		{
			//讀取大頭貼快取區中的大頭貼
			GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineLoadHead, LoadListPic(vPlayerID));
		}
		else
		{
			//針對檔名與伺服器內容檢查，並從伺服器下載大頭貼並儲存之
			if(gameObject.activeSelf)
				GameInfo.CoroutineMgr.StartCoroutine(out mCoroutineLoadWeb, LoadWebHeadPic(vPlayerID));
		}
	}
	
    /// <summary>
    /// 從WEB讀取大頭貼
    /// </summary>
    IEnumerator LoadWebHeadPic(int vPlayerID)
    {
		// Sets the busy flag, waits for HeadPicMgr to download, then shows the cached picture or
		// the placeholder. Either way SetIcon clears the flag.
		mLoading.IsLoading = true;
        yield return StartCoroutine(GameInfo.HeadPicMgr.LoadWebHeadPic(vPlayerID));
		
		if (GameInfo.HeadPicMgr.CheckHeadPic(vPlayerID))
			StartCoroutine(LoadListPic(vPlayerID));
		else
			SetIcon(GameInfo.HeadPicMgr.GetNoHeadPic());
    }
	
    /// <summary>
    /// 讀取大頭貼快取區中的大頭貼
    /// </summary>
    IEnumerator LoadListPic(int vPlayerID)
    {
		// Runs synchronously up to yield break, so the icon is set in the frame this starts. A
		// missing cached texture falls back to the placeholder.
		mLoading.IsLoading = true;
        Texture2D vTex = GameInfo.HeadPicMgr.GetPlayerHeadPic(vPlayerID);
		if(vTex != null)
			SetIcon(vTex);
		else
			SetIcon(GameInfo.HeadPicMgr.GetNoHeadPic());
		
		yield break;
    }
}
