/*
 * Manages a sliding history panel of seven rows, Record01 to Record07, each given an
 * OPushDots_Record component at Awake. SetActive toggles the panel between on-screen and
 * off-screen with a 0.2 s tween, and mIsShow tracks the target state.
 */
using UnityEngine;

public class OPushDots_Records : MonoBehaviour
{
    #region 欄位宣告
    private OPushDots_Record[] mRecords;
    public bool mIsShow = false;
    #endregion

    #region 實作函式
    private void Awake()
    {
        mRecords = new OPushDots_Record[7];
        for (int i = 0; i < mRecords.Length; i++)
        {
            mRecords[i] = transform.Find("Record0" + (i + 1).ToString()).gameObject.AddComponent<OPushDots_Record>();
        }

        Clear();
        DisAppear();
    }
    private void Update()
    {
    }
    /// <summary>
    /// Rows below vCount are filled from vRecord in order and the rest are hidden. Counts above
    /// seven are cut to the seven rows, and vRecord needs at least min(vCount, 7) entries.
    /// </summary>
    public void SetRecord(int vCount, rPushDots_History[] vRecord)
    {
        for (int i = 0; i < mRecords.Length; i++)
        {
            if (i < vCount)
            {

                mRecords[i].SetRecord(vRecord[i]);

            }
            else
            {
                mRecords[i].DisAppear();
            }
        }
    }
    public void Clear()
    {
        for (int i = 0; i < mRecords.Length; i++)
        {
            mRecords[i].DisAppear();
        }
    }
    public void Free()
    {
        for (int i = 0; i < mRecords.Length; i++)
        {
            mRecords[i].Free();
            mRecords[i] = null;
        }
    }

    public void SetActive()
    {
        if (mIsShow)
        {
            DisAppear();
        }
        else
        {
            Appear();
        }
    }
    public void DisAppear()
    {
        // Set at once, before the tween ends.
        mIsShow = false;
        TweenPosition.Begin(gameObject, 0.2f, new Vector3(-1000f, -32f, 0f));
    }
    public void Appear()
    {
        mIsShow = true;
        TweenPosition.Begin(gameObject, 0.2f, new Vector3(-317f, -32f, 0f));
    }
    #endregion
}
