/*
 * Builds the community screen, a three-tab view (friends, confirmations, invites) over one friend
 * list component. BuildUI shows the loading overlay and creates the mask. It then loads
 * Panel_Community, caches the child labels, sprites and containers by path, and seeds the count
 * labels. Finally it wires every button to a handler, hides the loading overlay and opens the
 * friends tab. Tab handlers set the list's Kind and move the two containers on or off screen. They
 * also restyle the three tab buttons so the chosen one stands out. The count fields are kept in
 * step with their labels through the property setters.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TUI_Community : TUI_Base
{
    private GameObject mPanel_Community = null;
    private GameObject mPanel_List = null;
    private GameObject mPanel_Invite = null;
    private GameObject mContainer_Friends = null;
    private GameObject mContainer_Invites = null;
    private GameObject[] mFlagAry = null;

    private UILabel mFCount = null;
    private UILabel mICount = null;

    private UILabel mWFriends = null;
    private UILabel mWConfirms = null;
    private UILabel mWInvites = null;

    private UISprite mPFriends = null;
    private UISprite mPConfirms = null;
    private UISprite mPInvites = null;

    private OUIFriendList mFriendList = null;

    /// <summary>
    /// The N and T fields hold the two sides of an "N/T" display. Each setter rewrites the label
    /// from both values, so they can be changed in either order.
    /// </summary>
    private int mFrientNCount = 0;
    private int mFrientTCount = 0;
    private int mInviteNCount = 0;
    private int mInviteTCount = 0;

    public TUI_Community(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Community = null;
        mPanel_List = null;
        mPanel_Invite = null;
        mContainer_Friends = null;
        mContainer_Invites = null;
        mFlagAry = null;

        mFCount = null;
        mICount = null;

        mWFriends = null;
        mWConfirms = null;
        mWInvites = null;

        mPFriends = null;
        mPConfirms = null;
        mPInvites = null;

        mFriendList = null;
    }

    public GameObject Panel_Invite
    {
        get { return mPanel_Invite; }
    }

    public GameObject[] FlagAry
    {
        get { return mFlagAry; }
    }

    public int FriendNCount
    {
        get { return mFrientNCount; }
        set { SetFriendNCount(value); }
    }

    public int FriendTCount
    {
        get { return mFrientTCount; }
        set { SetFriendTCount(value); }
    }

    public int InviteNCount
    {
        get { return mInviteNCount; }
        set { SetInviteNCount(value); }
    }

    public int InviteTCount
    {
        get { return mInviteTCount; }
        set { SetInviteTCount(value); }
    }

    public override void CloseUI()
    {
        mPanel_Community = null;
        mPanel_List = null;
        mPanel_Invite = null;
        mContainer_Friends = null;
        mContainer_Invites = null;
        mFlagAry = null;

        mFCount = null;
        mICount = null;

        mWFriends = null;
        mWConfirms = null;
        mWInvites = null;

        mPFriends = null;
        mPConfirms = null;
        mPInvites = null;

        mFriendList = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        mUIMgr.ShowLoading(mShell, true);
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask(), null);

        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Community", vObject, true),null);
        mPanel_Community = vObject.Obj as GameObject;
        if (mPanel_Community != null)
        {
            AddToBone(mPanel_Community, string.Empty, eBone.Orginal);

            mPanel_List          = FindChild("Panel_Community/Panel_List");
            mPanel_Invite        = FindChild("Panel_Community/Panel_Invite");
            mContainer_Friends   = FindChild("Panel_Community/Container_Friends");
            mContainer_Invites   = FindChild("Panel_Community/Container_Invites");            
            // Three flags, one per Target1 to Target3 child of the invite panel, all hidden at
            // start.
            mFlagAry = new GameObject[3];
            for (int i = 0; i < mFlagAry.Length; i++)
            {
                mFlagAry[i] = FindChild("Panel_Community/Panel_Invite/Target" + (i + 1) + "/Flag");
                mFlagAry[i].SetActive(false);
            }
                
            mFCount = FindChild("Panel_Community/Container_Friends/Count/Value").GetComponent<UILabel>();
            mICount = FindChild("Panel_Community/Panel_Invite/Count").GetComponent<UILabel>();

            mWFriends   = FindChild("Panel_Community/Button_Friends/Label").GetComponent<UILabel>();
            mWConfirms  = FindChild("Panel_Community/Button_Confirms/Label").GetComponent<UILabel>();
            mWInvites   = FindChild("Panel_Community/Button_Invites/Label").GetComponent<UILabel>();

            mPFriends = FindChild("Panel_Community/Button_Friends/Background").GetComponent<UISprite>();
            mPConfirms = FindChild("Panel_Community/Button_Confirms/Background").GetComponent<UISprite>();
            mPInvites  = FindChild("Panel_Community/Button_Invites/Background").GetComponent<UISprite>();
            
            // supportEncoding lets the search label interpret bracketed color markup like the tab
            // labels use.
            UILabel vInput = FindChild("Panel_Community/Container_Invites/Search/Input/Label").GetComponent<UILabel>();
            vInput.supportEncoding = true;

            // These run after mFCount and mICount are found, so the labels show 0/99 right away.
            // Set earlier, the setters would only store the numbers.
            FriendNCount = 0;
            FriendTCount = 99;
            InviteNCount = 0;
            InviteTCount = 99;

            // The list component lives on Panel_List. The Item child is handed to it as its item
            // object.
            mFriendList = mPanel_List.AddComponent<OUIFriendList>();
            mFriendList.Item = FindChild("Panel_Community/Item");

            OnUIClick("Panel_Community/Button_Back"      , Button_Back, null);
            OnUIClick("Panel_Community/Button_Friends"   , Button_Friends, null);
            OnUIClick("Panel_Community/Button_Confirms"  , Button_Confirms, null);
            OnUIClick("Panel_Community/Button_Invites", Button_Invites, null);
            OnUIClick("Panel_Community/Button_Invite"    , Button_FBInvite, null);

            OnUIClick("Panel_Community/Panel_Invite/Button_Back", Button_FBBack, null);
            OnUIClick("Panel_Community/Panel_Invite/Button_FB"   , Button_FB, null);

            OnUIClick("Panel_Community/Container_Friends/Button_GetAll", Button_GetAll, null);
            OnUIClick("Panel_Community/Container_Invites/Button_Search", Button_Search, null);
            OnUIClick("Panel_Community/Container_Invites/Button_More"  , Button_More, null);
        }
            
        // SetEventMask is called on both panels even when the community panel did not load.
        SetEventMask(mPanel_Community);
        SetEventMask(mPanel_Invite);
        SetDepth(mShell);
        
        mUIMgr.HideLoading(mShell);

        // Pushes the whole shell to z = 200 in local space after the depth pass.
        mShell.Transform.localPosition = new Vector3(0, 0, 200);
        
        vObject.Dispose();
        vObject = null;

        // Opens the friends tab by default, with a null sender like a button press without an
        // argument.
        Button_Friends(null);
    }

    private void SetFriendNCount(int vFriendNCount)
    {
        mFrientNCount = vFriendNCount;
        if (mFCount != null)
        {
            // With N = 3 and T = 99, the label reads "3/99".
            mFCount.text = string.Format("{0}/{1}", mFrientNCount, mFrientTCount);
        }
    }

    private void SetFriendTCount(int vFriendTCount)
    {
        mFrientTCount = vFriendTCount;
        if (mFCount != null)
        {
            mFCount.text = string.Format("{0}/{1}", mFrientNCount, mFrientTCount);
        }

    }

    private void SetInviteNCount(int vInviteNCount)
    {
        mInviteNCount = vInviteNCount;
        if (mICount != null)
        {
            // Uses the same N/T pair with a fixed text prefix; with N = 0 and T = 99 the number
            // part reads 0/99.
            mICount.text = string.Format("目前邀請 {0}/{1}", mInviteNCount, mInviteTCount);
        }

    }

    private void SetInviteTCount(int vInviteTCount)
    {
        mInviteTCount = vInviteTCount;
        if (mICount != null)
        {
            mICount.text = string.Format("目前邀請 {0}/{1}", mInviteNCount, mInviteTCount);
        }
    }

    private void Button_Back(object vObject)
    {
        // Closes this screen through the manager, using this UI's own eUI value.
        mUIMgr.CloseUI(mUI);
    }

    /// <summary>
    /// The Kind is set only when the list exists, but the containers, labels and sprites below are
    /// used without null checks.
    /// </summary>
    private void Button_Friends(object vObject)
    {
        if (mFriendList != null)
        {
            mFriendList.Kind = eFriend.FRIEND;
        }

        // Tabs are switched by position: the active container sits at x = 0 and an inactive one is
        // moved to x = 1000. Both keep y = -190.
        mContainer_Friends.transform.localPosition    = new Vector3(0, -190, 0);
        mContainer_Invites.transform.localPosition   = new Vector3(1000, -190, 0);

        // Bracketed hex codes are color markup. The selected tab's text is red and the others are
        // white, and the outline effect color is swapped to match.
        mWFriends.text  = "[FF0000]好友";
        mWConfirms.text = "[FFFFFF]等待確認";
        mWInvites.text  = "[FFFFFF]邀請好友";

        mWFriends.effectColor  = Color.white;
        mWConfirms.effectColor = Color.black;
        mWInvites.effectColor  = Color.black;

        mPFriends.spriteName  = "item_btn_on";
        mPConfirms.spriteName = "item_btn_out";
        mPInvites.spriteName = "item_btn_out";

        // The selected tab's background gets depth 4 and the others depth 2, so it draws above its
        // neighbours.
        mPFriends.depth  = 4;
        mPConfirms.depth = 2;
        mPInvites.depth = 2;
    }

    private void Button_Confirms(object vObject)
    {
        if (mFriendList != null)
        {
            mFriendList.Kind = eFriend.CONFIRM;
        }

        // On the confirmations tab both containers are moved to x = 1000, leaving only the friend
        // list and tab bar in view.
        mContainer_Friends.transform.localPosition   = new Vector3(1000, -190, 0);
        mContainer_Invites.transform.localPosition   = new Vector3(1000, -190, 0);

        mWFriends.text  = "[FFFFFF]好友";
        mWConfirms.text = "[FF0000]等待確認";
        mWInvites.text  = "[FFFFFF]邀請好友";

        mWFriends.effectColor  = Color.black;
        mWConfirms.effectColor = Color.white;
        mWInvites.effectColor  = Color.black;

        mPFriends.spriteName = "item_btn_out";
        mPConfirms.spriteName = "item_btn_on";
        mPInvites.spriteName = "item_btn_out";

        mPFriends.depth = 2;
        mPConfirms.depth = 4;
        mPInvites.depth = 2;
    }

    private void Button_Invites(object vObject)
    {
        if (mFriendList != null)
        {
            mFriendList.Kind = eFriend.INVITE;
        }

        // The reverse of the friends tab: the invites container moves to x = 0 and the friends
        // container moves to x = 1000.
        mContainer_Friends.transform.localPosition    = new Vector3(1000, -190, 0);
        mContainer_Invites.transform.localPosition   = new Vector3(0, -190, 0);

        mWFriends.text  = "[FFFFFF]好友";
        mWConfirms.text = "[FFFFFF]等待確認";
        mWInvites.text  = "[FF0000]邀請好友";

        mWFriends.effectColor  = Color.black;
        mWConfirms.effectColor = Color.black;
        mWInvites.effectColor  = Color.white;

        mPFriends.spriteName  = "item_btn_out";
        mPConfirms.spriteName = "item_btn_out";
        mPInvites.spriteName = "item_btn_on";

        mPFriends.depth = 2;
        mPConfirms.depth = 2;
        mPInvites.depth = 4;
    }

    private void Button_FBInvite(object vObject)
    {
        
    }

    private void Button_FBBack(object vObject)
    {
        // Hides the invite panel by moving it to x = -1500 instead of deactivating it.
        mPanel_Invite.transform.localPosition = new Vector3(-1500, 0, 0);
    }

    private void Button_FB(object vObject)
    {
        
    }

    /// <summary>
    /// GetAll, Search and More forward the click argument to the matching friend list method and do
    /// nothing if the list was never created. Search calls the list's Button_Add.
    /// </summary>
    private void Button_GetAll(object vObject)
    {
        if (mFriendList != null)
        {
            mFriendList.Button_GetAll(vObject);
        }
    }

    private void Button_Search(object vObject)
    {
        if (mFriendList != null)
        {
            mFriendList.Button_Add(vObject);
        }
    }

    private void Button_More(object vObject)
    {
        if (mFriendList != null)
        {
            mFriendList.Button_More(vObject);
        }
    }
}
