/*
 * Shows a floating number label that moves upward and grows, then destroys its own GameObject.
 * InitSet must be called after Awake to start it: it sets the text, applies a random offset, sets
 * the start and end font sizes and starts a position tween. Update then grows the first label's
 * font size linearly over the given seconds and destroys the object once that time has passed. The
 * object is also destroyed after 10 s even if InitSet is never called, and destroyed at once if it
 * has no UILabel child.
 */
using UnityEngine;

/// <summary>
/// FunCatch Boss效果 - 顯示跳現獲奬數字
/// </summary>
public class OMythJumpNum : MonoBehaviour
{
    #region Variables
    private UILabel[] mJumpNum;                 // 跳數字
    private bool mbIsSetting;                   // 是否設定完畢

    private float mShowSec;                     // 動畫跳數秒數
    private float mKegSec;                      // 動畫跳數秒數 (計時用)

    /// <summary>
    /// Hard lifetime cap, counted down every frame whether or not InitSet has run.
    /// </summary>
    private float mMaxSec = 10f;                // 最大存在時間

    private float mFontSize_Begin = 32;         // 字體大小開始
    private int mFontSize_Sub;                  // 字體大小差距
    private int mFontSize_End = 60;             // 字體大小結束
    #endregion Variables

    #region Initialize
    void Awake()
    {
        mJumpNum = GetComponentsInChildren<UILabel>();
        mMaxSec = 10.0f;
    }
    #endregion Initialize
    #region Main
    void Start()
    {

    }

    void Update()
    {
        // 最大時間
        if (mJumpNum == null || mJumpNum.Length <= 0)
        {
            // With no labels there is nothing to show, so the object removes itself on the first
            // frame.
            DestroyImmediate(this.gameObject);
            return;
        }
        mMaxSec -= Time.deltaTime;
        if (mMaxSec < 0)
        {
            DestroyImmediate(this.gameObject);
            return;
        }

        // 設定
        if (!mbIsSetting)
            return;

        // Destroys the object on the first frame after the elapsed time passes the vSec given to
        // InitSet.
        if (mKegSec > mShowSec)
        {
            DestroyImmediate(this.gameObject);
            return;
        }


        // 更新顯示秒數
        mKegSec += Time.deltaTime;

        float tempInSub = mFontSize_Sub;
        // Grows by the size gap per second of vSec. For example, begin 32, end 60 and vSec 2 give
        // 14 per second, about 46 after 1 s; the result is truncated to int and capped at the end
        // size.
        mFontSize_Begin += tempInSub / mShowSec * Time.deltaTime;
        int tempFont = (int)mFontSize_Begin;
        if (tempFont >= mFontSize_End)
            tempFont = mFontSize_End;
        mJumpNum[0].fontSize = tempFont;
    }
    #endregion Main
    #region Function
    public void InitSet(string vText, float vSec, int vEFontSize = 0, int vBFontSize = 0)
    {
        mShowSec = vSec;
        mKegSec = 0;

        if (mJumpNum != null && mJumpNum.Length > 0)
        {
            // position
            float plusX = Random.Range(-30f, 30f);
            // Random offset of ±30 horizontally and 40–50 downward from the label's current
            // position.
            float plusY = Random.Range(-50f, -40f);
            Vector3 tempVec3 = mJumpNum[0].transform.localPosition;
            mJumpNum[0].transform.localPosition = new Vector3(tempVec3.x + plusX, tempVec3.y + plusY, tempVec3.z);

            // text
            mJumpNum[0].text = vText;

            // font size
            if (vBFontSize > 0)
                mJumpNum[0].fontSize = vBFontSize;

            if (vEFontSize > 0)
                mFontSize_End = vEFontSize;

            mFontSize_Begin = mJumpNum[0].fontSize;
            // The gap is measured from the label's current size: vBFontSize if one was given,
            // otherwise the size the label already had.
            mFontSize_Sub = mFontSize_End - mJumpNum[0].fontSize;

            // play ani 1
            Vector3 pos = mJumpNum[0].transform.localPosition;
            // The tween lasts 90% of vSec and rises 95 units from the offset position, so it
            // finishes before Update destroys the object.
            TweenPosition.Begin(mJumpNum[0].gameObject, vSec * 0.9f, new Vector3(pos.x, pos.y + 95, pos.z));
        }

        mbIsSetting = true;
    }
    #endregion Function
}
