/*
 * Displays one history row. SetRecord sets the two tile sprites and three result icons from an
 * rPushDots_History and makes the row visible again at the position it had at Awake.
 */
using UnityEngine;

public class OPushDots_Record : MonoBehaviour
{
    #region 欄位宣告
    private UISprite mMahjong_L;
    private UISprite mMahjong_R;
    private UISprite mResult01;
    private UISprite mResult02;
    private UISprite mResult03;
    private Vector3 mPosition = Vector3.zero;
    /// <summary>
    /// Indexed by Result1 to Result3, which must be 0 to 2. The role's language string is appended
    /// to pick the sprite; for example, 1 gives "EU_13" followed by that string.
    /// </summary>
    private string[] mResultName = new string[3] { "EU_14", "EU_13", "EU_12" };
    #endregion

    #region 實作函式
    private void Awake()
    {
        // Cached before DisAppear moves the row to y=10000, so Appear can return it here.
        mPosition = transform.localPosition;

        mMahjong_L = transform.Find("Mahjong_L").GetComponent<UISprite>();
        mMahjong_R = transform.Find("Mahjong_R").GetComponent<UISprite>();
        mResult01 = transform.Find("02").GetComponent<UISprite>();
        mResult02 = transform.Find("03").GetComponent<UISprite>();
        mResult03 = transform.Find("04").GetComponent<UISprite>();

        DisAppear();
    }
    public void SetRecord(rPushDots_History vRecord)
    {
        mMahjong_L.spriteName = Const_PushDots.mCardName[vRecord.Mahjong_L];
        mMahjong_R.spriteName = Const_PushDots.mCardName[vRecord.Mahjong_R];
        mResult01.spriteName = mResultName[vRecord.Result1] + GameInfo.RoleMgr.LanguageString;
        mResult02.spriteName = mResultName[vRecord.Result2] + GameInfo.RoleMgr.LanguageString;
        mResult03.spriteName = mResultName[vRecord.Result3] + GameInfo.RoleMgr.LanguageString;

        Appear();
    }
    public void Appear()
    {
        transform.localPosition = mPosition;
    }
    public void DisAppear()
    {
        transform.localPosition = new Vector3(0f, 10000f, 0f);
    }
    public void Free()
    {
        mMahjong_L = null;
        mMahjong_R = null;
        mResult01 = null;
        mResult02 = null;
        mResult03 = null;
    }
    #endregion
}
