/*
 * Lets the player pick and throw one mahjong tile sprite, either by pressing it twice or by
 * dragging it upward. Start registers OnMousePress and UnMousePress as press and release callbacks
 * on the mahjong UI. The first press selects the tile and starts a drag, Update moves it with the
 * mouse, and release either raises it to y 25, throws it when above y 50, or tweens it back to its
 * slot. Each handler first returns unless the game exists, has finished init, allows throwing, and
 * the sprite is enabled. PlayerAction must be set before any press, since selecting and throwing
 * call into it.
 */
using UnityEngine;

public class OUIMahjongAction : MonoBehaviour
{
    #region 成員變數宣告
    //按下
    private bool bPress = false;
    //點擊
    private bool bClick = false;
    //可否出
    private bool bEnabled = false;
    /// <summary>
    /// Tile index, used as the key into Const_Mahjong.MahjongPos, as the click index and as the
    /// value sent when thrown.
    /// </summary>
    private byte mID = 0;
    /// <summary>
    /// Depth the sprite had at Start; a press lifts it to 10 and release puts it back.
    /// </summary>
    private int mDepth;
    //麻將介面
    TUI_Mahjong mUI;
    //偏移量
    private float OffsetX = 0.0f;
    private float OffsetY = 0.0f;
    private UISprite mSprite;
    private OMahjongPlayerAction mPlayerAction;
    /// <summary>
    /// Last mouse position, so each frame moves the tile only by that frame's mouse delta.
    /// </summary>
    Vector3 mPrePos = new Vector3();
    #endregion

    #region 屬性

    public byte ID
    {
        get
        {
            return mID;
        }
        set
        {
            SetID(value);
        }
    }
    public bool Click
    {
        get 
        { 
            return bClick; 
        }
        set 
        {
            SetClick(value); 
        }
    }

    public OMahjongPlayerAction PlayerAction 
    {
        set { mPlayerAction = value; }
    }
    #endregion
    void Start()
    {
        mPrePos = new Vector3();
        mUI = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
        mSprite = GetComponent<UISprite>();
        mDepth = mSprite.depth;
        // Callbacks are registered only when the mahjong UI is found.
        if (mUI != null)
        {
          mUI.OnUIPress(mSprite.gameObject, OnMousePress, UnMousePress);
        }
    }
    void Update()
    {
        MahjongMove();
    }

    #region 按下後的事件

    void OnMousePress(int value)
    {
        if (mUI.MahJong == null)
        {
            return;
        }
        if (!mUI.MahJong.IsInitFinish)
        {
            return;
        }
        if (!mUI.MahJong.CanThrowCard)
        {
            return;
        }
        if (!mSprite.enabled)
        {
            return;
        }
         // A second press on a selected tile only throws when the tile sits at y 25, and returns
         // before bPress is set, so it never starts a drag.
         if (!bClick)
         {
             bClick = true;
             mPlayerAction.ClickIndex = mID;
         }
         else
         {
             if (transform.localPosition.y == 25f)
             {
                 ThrowCard();
                 bClick = false;
             }
             return;
         }
        // Drawing at depth 10 while pressed keeps the dragged tile above its neighbours.
        bPress = true;
        mSprite.depth =10;
        mPrePos = Input.mousePosition;
    }
    private void MahjongMove()
    {
        if (mUI.MahJong == null)
        {
            return;
        }
        if (!mUI.MahJong.IsInitFinish)
        {
            return;
        }
        if (!mUI.MahJong.CanThrowCard)
        {
            return;
        }
        if (!mSprite.enabled)
        {
            return;
        }
        if (!bPress)
        {
            return;
        }
        // Button_Card runs on every frame while the tile is held, before it is moved.
        mUI.MahJong.Button_Card((int)mID);
        Vector3 a = Input.mousePosition;
        // Screen pixel deltas are added straight to the local position: a mouse going from (100,
        // 200) to (100, 230) raises the tile by 30.
        Vector3 s = a - mPrePos;
        transform.localPosition += s;
        mPrePos = Input.mousePosition;
    }
    #endregion

    #region UnMousePress
    void UnMousePress(int value)
    {
        if (mUI.MahJong == null)
        {
            return;
        }
        if (!mUI.MahJong.IsInitFinish)
        {
            return;
        }
        if (!mUI.MahJong.CanThrowCard)
        {
            return;
        }
        if (!mSprite.enabled)
        {
            return;
        }
        bPress = false;
        // A selected tile released at y 4 is set to y 25, the height the next press checks before
        // throwing.
        if (transform.localPosition.y == 4 && bClick)
        {
            Vector3 vPos = transform.localPosition;
            vPos.y = 25f;
            transform.localPosition = vPos;
        }
        // Released above y 50, the tile is thrown; released at y 40, it is neither thrown nor at
        // 25, so the click index becomes -1 and it tweens back to its slot over 0.2 seconds.
        if (transform.localPosition.y > 50f)
        {
            ThrowCard();
        }
        else if (transform.localPosition.y != 25f)
        {
            mPlayerAction.ClickIndex = -1;
            TweenPosition.Begin(mSprite.gameObject, 0.2f, Const_Mahjong.MahjongPos[mID]);
        }
        mSprite.depth = mDepth;
    }
    #endregion
    #region Reset
    /// <summary>
    /// Clears the flags only and leaves the tile where it is; ResetPos also snaps it to its slot.
    /// </summary>
    public void Reset()
    {
        bPress = false;
        bClick = false;
    }
    #endregion
    #region 設定ID
    private void SetID(byte vID)
    {
        mID = vID;
    }
    #endregion
    #region Free_Edit
    public void Free()
    {
        mSprite = null;
    }
    #endregion
    /// <summary>
    /// The game checks are repeated here because this is reached from both press and release.
    /// </summary>
    void ThrowCard()
    {
        if (mUI.MahJong == null)
        {
            return;
        }
        if (!mUI.MahJong.IsInitFinish)
        {
            return;
        }
        if (!mUI.MahJong.CanThrowCard)
        {
            return;
        }
        mUI.MahJong.ThrowCardIndex = mID;
            Reset();    
            mPlayerAction.ResetMask();
            // With CanThrowCard false, every handler in this class returns early until it is set
            // again.
            mUI.MahJong.CanThrowCard = false;
            // When ReadyLisen is set, the tile index goes out through SendListen instead of
            // SendThrowCard.
            if (mUI.MahJong.ReadyLisen)
            {
                mPlayerAction.SendListen(mID);
            }
            else
            {
                mPlayerAction.SendThrowCard(mID);
            }
    }
    #region 重置位置
    public void ResetPos()
    {
        bPress = false;
        bClick = false;
        transform.localPosition = Const_Mahjong.MahjongPos[mID];
    }
    #endregion
    #region 設定是否點擊
    /// <summary>
    /// Setting the click flag also snaps the tile back to its slot position.
    /// </summary>
    private void SetClick(bool vClick)
    {
        bClick = vClick;
        transform.localPosition = Const_Mahjong.MahjongPos[mID];
    }
    #endregion
}
