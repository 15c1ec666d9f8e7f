/*
 * Displays one row of the award table: a name label, an amount label and a shine effect object,
 * each found by child name on wake and cleared or hidden until a list fills them in through the
 * properties.
 */
using UnityEngine;

/// <summary>
/// 問神統計獎勵
/// </summary>
public class OUIAskGodAwardInfo : OUIBaseInfo
{
    // 獎勵ID
    private int mID;
    // 是否閃爍
    private bool mBeShie;
    // 獎勵名稱文件
    private UILabel mAwardName;
    // 獎勵金額文件
    private UILabel mAwardMoney;
    // 閃爍
    private GameObject mShine;

    public int ID
    {
        get { return mID; }
        set { mID = value; }
    }

    public string AwardName
    {
        get { return mAwardName.text; }
        set { SetName(value); }
    }

    public string AwardMoney
    {
        get { return mAwardMoney.text; }
        set { SetMoney(value); }
    }

    public bool Shine
    {
        get { return mBeShie; }
        set { SetShine(value); }
    }

    private void Awake()
    {
        base.Awake();

        // Children are found by fixed names, so the row prefab needs AwardName, AwardMoney and
        // UI_07 for the setters below to have targets.
        mAwardName = transform.FindChild("AwardName").GetComponent<UILabel>();
        mAwardMoney = transform.FindChild("AwardMoney").GetComponent<UILabel>();
        mShine = transform.FindChild("UI_07").gameObject;

        if (mAwardName != null)
        {
            mAwardName.text = string.Empty;
        }

        if (mAwardMoney != null)
        {
            mAwardMoney.text = string.Empty;
        }

        if (mShine != null)
        {
            mShine.SetActive(false);
        }

    }

    /// <summary>
    /// 設置文件
    /// </summary>
    /// <param name="vName"></param>
    private void SetName(string vName)
    {
        mAwardName.text = vName;
    }

    /// <summary>
    /// 設置金額
    /// </summary>
    /// <param name="vMoney"></param>
    private void SetMoney(string vMoney)
    {
        // An amount of exactly "0" is shown as blank. The award list passes "0" for rows whose
        // amount string has no data, so those rows show only a name.
        if (vMoney == "0")
        {
            vMoney = string.Empty;
        }

        mAwardMoney.text = vMoney;
    }
    /// <summary>
    /// 設置閃爍
    /// </summary>
    /// <param name="vShine"></param>
    private void SetShine(bool vShine)
    {
        // The flag and the effect's active state are set together, so Shine reads back what is on
        // screen.
        mBeShie = vShine;
        mShine.SetActive(vShine);
    }
}
