/*
 * Binds one row of the basketball award list: a name label, a money label and a highlight object,
 * all found by child name in Awake and then cleared. The public properties route writes through
 * setters. Shine keeps its own flag, so reading it does not query the object.
 */
using UnityEngine;

public class OUIBasketballAwardInfo : OUIBaseInfo {
    int mID;
    public int ID {
        get { return mID; }
        set { mID = value; }
    }
    public string AwardName {
        get { return mAwardName.text; }
        set { SetName(value); }
    }

    public string AwardMoney {
        get { return mAwardMoney.text; }
        set { SetMoney(value); }
    }

    public bool Shine {
        get { return mBeShie; }
        set { SetShine(value); }
    }

    UILabel                 mAwardName;
    UILabel                 mAwardMoney;
    GameObject              mShine;
    bool                    mBeShie;

    void Awake() {
        base.Awake();
        // Child names must match the row prefab: AwardName, AwardMoney and UI_07.
        mAwardName = transform.FindChild("AwardName").GetComponent<UILabel>();
        mAwardMoney = transform.FindChild("AwardMoney").GetComponent<UILabel>();
        mShine = transform.FindChild("UI_07").gameObject;

        if (mAwardName != null) {
            mAwardName.text = string.Empty;
        }

        if (mAwardMoney != null) {
            mAwardMoney.text = string.Empty;
        }

        if (mShine != null) {
            mShine.SetActive(false);
        }
    }

    void SetName(string vName) {
        mAwardName.text = vName;
    }

    void SetMoney(string vMoney) {
        // A money value of "0" is shown blank. The award list passes "0" for rows that have no
        // money text.
        if (vMoney == "0") { vMoney = string.Empty; }

        mAwardMoney.text = vMoney;
    }

    void SetShine(bool vShine) {
        mBeShie = vShine;
        mShine.SetActive(vShine);
    }
}
