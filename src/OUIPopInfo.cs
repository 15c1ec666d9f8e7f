/*
 * Shows a row of up to three gifts, each in a child Gift00 to Gift02 with an icon texture, a count
 * label, a name label and a loading indicator. Awake caches these children and their starting
 * positions. SetItemInfo re-enables all three slots at their saved positions, fills as many as the
 * data provides, and hides or recentres the rest. Icons load through a coroutine and come back
 * through SetIcon with the slot index.
 */
using UnityEngine;

public class OUIPopInfo : OUIBaseInfo
{
    /// <summary>
    /// Number of gift slots, and the most gifts one row displays.
    /// </summary>
    private const int MAX_ITEM = 3;

    private GameObject[] mObj;
    /// <summary>
    /// Slot positions captured in Awake, used to restore the layout before each rebinding.
    /// </summary>
    private Vector3[] mPos;
    private UITexture[] mIcon;
    private UILabel[] mCount;
    private UILabel[] mText;

    private OUILoading[] mLoading;

    private int mItemID;
    private int mItemCount;

    private string mValue = string.Empty;

    /// <summary>
    /// 描述
    /// </summary>
    public string Value { get { return mValue; } set { SetValue(value); } }


    /// <summary>
    /// 設定初始化
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        UI_BASE = GameInfo.UIMgr.GetUI(eUI.ItemList);
        transform.FindChild("Gift00").gameObject.AddComponent<UIDragScrollView>();

        if (mObj == null)
        {
            mObj = new GameObject[MAX_ITEM];
            mPos = new Vector3[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mObj[i] = transform.Find("Gift" + i.ToString("D2")).gameObject;
                mPos[i] = mObj[i].transform.localPosition;
            }
        }

        for (int i = 0; i < MAX_ITEM; i++ )
        {
            // Every slot passes drags on to the scroll view, so the list can be dragged from any
            // gift.
            transform.Find("Gift" + i.ToString("D2")).gameObject.AddComponent<UIDragScrollView>();
        }

        if (mIcon == null)
        {
            mIcon = new UITexture[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mIcon[i] = transform.Find("Gift" + i.ToString("D2") + "/Icon/Texture").GetComponent<UITexture>();
            }
        }

        if (mCount == null)
        {
            mCount = new UILabel[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mCount[i] = transform.Find("Gift" + i.ToString("D2") + "/Icon/Count").GetComponent<UILabel>();
            }
        }

        if (mText == null)
        {
            mText = new UILabel[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mText[i] = transform.Find("Gift" + i.ToString("D2") + "/Text").GetComponent<UILabel>();
            }
        }

        if (mLoading == null)
        {
            mLoading = new OUILoading[MAX_ITEM];
            for (int i = 0; i < MAX_ITEM; i++)
            {
                mLoading[i] = transform.Find("Gift" + i.ToString("D2") + "/Icon/Loading").gameObject.AddComponent<OUILoading>();
            }
        }
    }

    /// <summary>
    /// 設定位置
    /// </summary>
    private void SetPosition()
    {
        // Recentres the visible slots when fewer than three show: two gifts sit at x 125 and 375,
        // and a single gift in slot 0 sits at x 250. Other counts keep the saved positions.
        if (mItemCount == 2)
        {
            mObj[0].transform.localPosition = new Vector3(125f,0f,0f);
            mObj[1].transform.localPosition = new Vector3(375f, 0f, 0f);
        }
        else if (mItemCount == 1)
        {
            mObj[0].transform.localPosition = new Vector3(250f, 0f, 0f);
        }
    }

    /// <summary>
    /// 設定道具ID
    /// </summary>
    /// <param name="vItemID">道具ID</param>
    /// <param name="vIndex">顯示位置</param>
    private void SetItemID(int vItemID, int vIndex)
    {
        // The item record supplies both the name and the icon; no icon load starts for IDs of 0 or
        // below.
        rItemData vData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(vItemID);
        if (mText[vIndex] != null)
        {
            mText[vIndex].text = Const_Common.GetDataGameString(vData.Name);
        }

        if (mIcon[vIndex] != null && vItemID > 0)
        {
            LoadIcon(vData.Icon,vData.Mat, SetIcon,vIndex);
        }
    }

    /// <summary>
    /// 設定道具資訊
    /// </summary>
    /// <param name="vInfo">道具資訊</param>
    public void SetItemInfo(TManItem[] vInfo)
    {
        int num = vInfo.Length;
        mItemCount = vInfo.Length;
        // A rebound row shows again the slots that a shorter row hid or moved.
        for (int i = 0; i < MAX_ITEM; i++)
        {
            mObj[i].SetActive(true);
            mObj[i].transform.localPosition = mPos[i];
        }
        // A single gift goes into the middle slot 1 at its saved position, and slots 0 and 2 are
        // hidden, so SetPosition is not needed.
        if (num == 1)
        {
            SetItemID(vInfo[0].ID, 1);
            mCount[1].text = vInfo[0].Num.ToString();
            transform.Find("Gift" + 0.ToString("D2")).gameObject.SetActive(false);
            transform.Find("Gift" + 2.ToString("D2")).gameObject.SetActive(false);
        }
        else if(num >= 3)
        {
            // Three or more gifts fill every slot; entries past the third are not shown.
            for (int i = 0; i < MAX_ITEM; i++)
            {
                SetItemID(vInfo[i].ID, i);
                mCount[i].text = vInfo[i].Num.ToString();
            }
        }
        else //道具數量少於3個
        {
            // With zero or two gifts, slots at or past num are hidden and SetPosition centres the
            // rest; for example, two gifts move to x 125 and 375 with slot 2 hidden.
            for (int i = 0; i < MAX_ITEM; i++)
            {
                if (i < num)
                {
                    SetItemID(vInfo[i].ID, i);
                    mCount[i].text = vInfo[i].Num.ToString();
                }
                else
                {
                    mObj[i].gameObject.SetActive(false);
                }
            }
            //每種道具都要正確置中
            SetPosition();
        }
    }

    /// <summary>
    /// 設定道具描述
    /// </summary>
    /// <param name="vValue"></param>
    private void SetValue(string vValue)
    {
        mValue = vValue;
    }

    /// <summary>
    /// Callback for LoadTexture; vIndex picks the slot whose texture and loading indicator are
    /// updated.
    /// </summary>
    private void SetIcon(int vIndex, Texture vTex)
    {
        if (mIcon != null)
        {
            mIcon[vIndex].mainTexture = vTex;
        }
        mLoading[vIndex].IsLoading = false;
    }

    private void LoadIcon(string vName, string vMat, EVT_SetTex2 vCallback, int vIndex)
    {
        // The slot is blanked first, so an empty icon or material name leaves it empty without
        // turning its indicator on.
        mIcon[vIndex].mainTexture = null;

        if (vName == null || vName == string.Empty) return;
        if (vMat == null || vMat == string.Empty) return;

        mLoading[vIndex].IsLoading = true;

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // The load starts only while this row is active.
        if(this.gameObject.activeSelf)
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(vPath, vMat, vName, vIndex, vCallback));
    }
}
