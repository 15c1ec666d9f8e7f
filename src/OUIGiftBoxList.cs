/*
 * Loads, shows and takes the player's gifts through web requests. Start asks for the list, and Get
 * and Button_All ask to take one gift or all of them. Each of these runs Request, which posts a
 * hashed URL. On a zero result it changes mInfo, rebuilds the rows, then sets the role's gift
 * count and shows the take-all button only while gifts remain. mIsLoading keeps Get and Button_All
 * from sending while a request runs.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The gift box's list: the gifts (rRcvGift) that the web server holds for the player
/// (Gift.aspx, Action Detail), each shown by an OUIGiftBoxInfo. A gift is taken one by one
/// (Action Get, with its RowID) or all at once (Action GetAll, the screen's Button_All, shown
/// while gifts wait); the role's gift count follows what is left.
/// </summary>
public class OUIGiftBoxList : OUIBaseList
{
    /// <summary>
    /// Set at the start of Request and cleared at its end; Start does not check it.
    /// </summary>
    private bool mIsLoading = false;

    public TUI_GiftBox UI { get { return mUI as TUI_GiftBox; } }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.GiftBox);
        Bounds = new Vector4(0f, 0f, 700f, 400f);
        Direction = eDirection.Vertical;
        ItemCount = 5;
        ItemHeight = 90f;
        ItemWidth = 700f;
        FixX = 0f;
        FixY = 160f;
    }

    protected override void Start()
    {
        GameInfo.CoroutineMgr.StartCoroutine(Request(Const_Common.ACTION_GIFT_DETAIL, 0));
    }

    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        OUIGiftBoxInfo vItem = go.GetComponent<OUIGiftBoxInfo>();
        if (vItem == null)
            return;

        vItem.Index = realIndex;
        vItem.Gift = GetInfo<rRcvGift>(realIndex);
    }

    public void Add(rRcvGift vGift)
    {
        mInfo.Add(vGift);
        // When CheckNeedAddItem says no new row is needed, the gift is kept only in mInfo for
        // OnUpdateItem to show.
        if (!CheckNeedAddItem())
            return;

        OUIGiftBoxInfo vItem = Instantiate(Item).AddComponent<OUIGiftBoxInfo>();
        vItem.List = this;
        Add(vItem, false);
    }

    /// <summary>Takes the gift of that row.</summary>
    public void Get(int vRowID)
    {
        if (!mIsLoading)
            GameInfo.CoroutineMgr.StartCoroutine(Request(Const_Common.ACTION_GIFT_GET, vRowID));
    }

    public void Button_All(object vObject)
    {
        if (!mIsLoading && mInfo.Count > 0)
            GameInfo.CoroutineMgr.StartCoroutine(Request(Const_Common.ACTION_GIFT_GETALL, 0));
    }

    private IEnumerator Request(string vAction, int vRowID)
    {
        mIsLoading = true;
        TResObject vObject = new TResObject();
        int vPlayerID = GameInfo.RoleMgr.PlayerID;
        string vIP = GameInfo.GameMgr.GetWebServerIP();
        // The MD5 covers player ID, action and HASH_GIFT only, so a Get's RowID is not part of the
        // hash.
        string vHash = string.Format("{0}{1}{2}", vPlayerID, vAction, Const_Common.HASH_GIFT).ToMD5();
        // Only the Get URL carries RowID; Detail and GetAll use their own formats without it.
        string vPath = (vAction == Const_Common.ACTION_GIFT_GET)
            ? string.Format(Const_Common.URL_GIFT_GET, vIP, vPlayerID, vAction, vRowID, vHash)
            : string.Format(vAction == Const_Common.ACTION_GIFT_DETAIL ? Const_Common.URL_GIFT_DETAIL : Const_Common.URL_GIFT_GETALL, vIP, vPlayerID, vAction, vHash);
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));

        // this != null is Unity's destroyed-object check, skipping the update if the list went
        // away during the post.
        if (!vObject.IsErr && this != null)
        {
            rGiftPacket vPacket = Tools.DeserializeObject<rGiftPacket>(vObject.Text);
            if (vPacket.Result.Result == 0)
            {
                if (vAction == Const_Common.ACTION_GIFT_DETAIL)
                {
                    Clear();
                    for (int i = 0; vPacket.Gift != null && i < vPacket.Gift.Length; i++)
                        Add(vPacket.Gift[i]);
                }
                else if (vAction == Const_Common.ACTION_GIFT_GET)
                {
                    // Removes only the row whose RowID was taken; if none matches, nothing is
                    // removed.
                    int vIndex = mInfo.FindIndex(o => ((rRcvGift)o).RowID == vRowID);
                    if (vIndex >= 0)
                        Del(vIndex);
                }
                else
                {
                    // After GetAll the list is emptied here instead of asking the server again.
                    Clear();
                }
                Reset();
                GameInfo.RoleMgr.GiftCount = mInfo.Count;
                if (UI != null && UI.Button != null)
                    UI.Button.SetActive(mInfo.Count > 0);
            }
        }

        // Reached after errors and non-zero results too, so mIsLoading clears and the next click
        // can send.
        vObject.Dispose();
        vObject = null;
        mIsLoading = false;
    }
}
