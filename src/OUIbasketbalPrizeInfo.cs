/*
 * Binds one row of the prize list. The row has a time label and a count label, both found by child
 * name in Awake and blanked there. The DateTime and Count setters write a label only if it was
 * found, so a prefab missing a child leaves that field empty.
 */
using UnityEngine;

public class OUIbasketbalPrizeInfo : OUIBaseInfo {

    public string DateTime {
        get { return mDateTime.text; }
        set { SetDateTime(value); }
    }

    public string Count {
        get { return mCount.text; }
        set { SetCount(value); }
    }

    TUI_Basketball mUI;
    UILabel mDateTime;
    UILabel mCount;

    void Awake() {
        base.Awake();

        mUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);

        // Child names must match the row prefab: Time and Count.
        mDateTime = transform.FindChild("Time").GetComponent<UILabel>();
        mCount = transform.FindChild("Count").GetComponent<UILabel>();

        if (mDateTime != null) {
            mDateTime.text = string.Empty;
        }

        if (mCount != null) {
            mCount.text = string.Empty;
        }

    }

    void SetDateTime(string vDateTime) {
        if (mDateTime != null) {
            mDateTime.text = vDateTime;
        }
    }

    void SetCount(string vCount) {
        if (mCount != null) {
            mCount.text = vCount;
        }
    }


}
