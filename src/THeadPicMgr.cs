/*
 * Caches player head-picture textures downloaded from the web server, plus a fallback texture for
 * players without one. LoadWebHeadPic downloads a PNG and hands it to AddData, which keeps the
 * local player's picture in its own slot and other players' pictures in a capped list.
 * CheckHeadPic and GetPlayerHeadPic read from those same two places. The constructor registers the
 * instance in GameInfo.HeadPicMgr and Free unregisters it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class THeadPicMgr
{
	#region 常數

	/// <summary>
	/// Upper bound on cached pictures of other players; the local player's picture lives in
	/// mPlayerHeadPic and is not counted.
	/// </summary>
	private const int MAX_HEADPICNUM = 20;

	#endregion

	#region 成員

	private MonoBehaviour mMono;
	private List<rHeadPicData> mHeadPicList;
	private rHeadPicData mPlayerHeadPic;
	private Texture2D mNoHeadPic;

	#endregion

	#region 初始與釋放

	public THeadPicMgr(MonoBehaviour vMono)
	{
		mMono = vMono;
		GameInfo.HeadPicMgr = this;
		if(mHeadPicList != null)
		{
			mHeadPicList.Clear();
		}
		else
		{
			mHeadPicList = new List<rHeadPicData>();
		}
		mPlayerHeadPic=new rHeadPicData();
	}
	
	public void Free()
	{
		mMono = null;
		GameInfo.HeadPicMgr = null;
		mNoHeadPic = null;
		if(mHeadPicList != null)
		{
			mHeadPicList.Clear();
			mHeadPicList = null;
		}
	}

	#endregion

	#region 載入無頭像資料

	/// <summary>
	/// Must finish before GetNoHeadPic can return anything but null.
	/// </summary>
	public IEnumerator LoadNoHead()
	{
		var vObject = new TResObject();
		var vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadTexture( vPath , "Mat_Head" , "NoHead" , vObject ) );
		mNoHeadPic = vObject.Obj as Texture2D;
		vObject.Dispose();
		vObject = null;
	}

	#endregion

	#region 資料管理

	public void AddData(int vPlayerID,Texture2D vTexture2D)
	{
		var vHeadPicData = new rHeadPicData(vPlayerID,vTexture2D);
		if(CheckPlayerID(vPlayerID))
		{
			// The local player's picture replaces the previous one outright, so that slot never
			// grows.
			mPlayerHeadPic = vHeadPicData;
		}
		else
		{
			mHeadPicList.Add(vHeadPicData);
			// Example: adding the 21st entry makes Count 21 > 20, so ClearData drops index 0, the
			// oldest, bringing the list back to 20.
			if(mHeadPicList.Count > MAX_HEADPICNUM)
			{
				ClearData();
			}
		}
	}

	public void ClearData()
	{
		mHeadPicList.RemoveAt(0);
		Resources.UnloadUnusedAssets();
	}

	public bool CheckHeadPic(int vPlayerID)
	{
		// The local player's ID only counts as cached if the dedicated slot already holds that ID;
		// otherwise the list is still scanned.
		if(CheckPlayerID(vPlayerID) && mPlayerHeadPic.PlayerID == vPlayerID)
		{
			return true;
		}
		for(int i = 0; i < mHeadPicList.Count; ++i)
		{
			var vHeadPicData = mHeadPicList[i];
			if(vHeadPicData.PlayerID == vPlayerID)
			{
				return true;
			}
		}
		return false;
	}

	private bool CheckPlayerID(int vPlayerID)
	{
		if(GameInfo.RoleMgr.Base.PlayerID == vPlayerID)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	#endregion

	#region 取得頭像

	public Texture2D GetNoHeadPic()
	{
		if(mNoHeadPic != null)
		{
			return mNoHeadPic;
		}
		else
		{
			return null;
		}
	}

	public Texture2D GetPlayerHeadPic(int vPlayerID)
	{
		if(CheckPlayerID(vPlayerID))
		{
			if(GameInfo.RoleMgr.Base.PlayerID == vPlayerID)
			{
				return mPlayerHeadPic.HeadPic;
			}
		}
		for(int i = 0; i < mHeadPicList.Count; ++i)
		{
			var vHeadPicData = mHeadPicList[i];
			if(vHeadPicData.PlayerID == vPlayerID)
			{
				return vHeadPicData.HeadPic;
			}
		}
		return null;
	}

	#endregion

	#region WebServer取得 頭像PNG

	public IEnumerator LoadWebHeadPic(int vPlayerID)
	{
		// The changing Time value makes each request URL distinct, so an earlier cached download
		// is not reused.
		var vPath = string.Format("http://{0}/DC_Slot/Pic/{1}.png?Time={2}",
			GameInfo.GameMgr.GetWebServerIP(),
			vPlayerID,
			Time.realtimeSinceStartup);
		var vHeadData = new WWW(vPath);
		yield return vHeadData;
		// On a failed download nothing is stored and no error reaches the caller.
		if(vHeadData.error == null)
		{
			AddData(vPlayerID,vHeadData.texture);
		}
	}

	#endregion
}
