/*
 * Shows a four-option money picker: Awake looks up the four amount labels and the highlight marker
 * and hides everything, SetUI wires the four choice buttons plus confirm and cancel through the
 * TUI_Base click registry, and SetMoney fills in the amounts. Choosing a button moves the marker
 * and records the choice; confirm sends that choice to the server as one byte and hides the panel.
 * Panels here are hidden by moving them to y=10000 rather than by deactivating them.
 */
using System;
using UnityEngine;

public class OPushDots_MoneySelect : MonoBehaviour
{
    #region 欄位宣告
    protected TUI_Base mUI;
    private GameObject mSelect;
    private UILabel[] mMoney;
    private int mSelectIdx;
    /// <summary>
    /// Marker positions, one per choice button, indexed from 0 in the same order as Btn_Select01 to
    /// Btn_Select04.
    /// </summary>
    private Vector3[] mSelect_Pos = new Vector3[] {
        new Vector3(-131f,97f,0f),new Vector3(-131f,36f,0f),new Vector3(-131f,-26.5f,0f),new Vector3(-131f,-90.5f,0f)
    };
    #endregion

    #region 實作函式
    public TUI_Base UI { get { return mUI; } set { SetUI(value); } }
    private void Awake()
    {
        mSelect = transform.FindChild("Select").gameObject;
        mMoney = new UILabel[4];
        for (int i = 0; i < mMoney.Length; i++)
        {
            mMoney[i] = transform.FindChild("Background/Money" + (i + 1).ToString("00")).GetComponent<UILabel>();
            mMoney[i].text = string.Empty;
        }
        mSelectIdx = 0;

        HideSelect();
        DisAppear();
    }
    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
        for (int i = 0; i < 4; i++)
        {
            // The loop index is passed as the click argument, which Button_Select casts back to
            // int.
            mUI.OnUIClick("Panel_PushDots/UI_M/05/Btn_Select" + (i + 1).ToString("00"), new OnUIClickEvent(Button_Select), i);
        }

        mUI.OnUIClick("Panel_PushDots/UI_M/05/Button01", new OnUIClickEvent(Button_Comfirm), null);
        mUI.OnUIClick("Panel_PushDots/UI_M/05/Button02", new OnUIClickEvent(Button_Cancel), null);
    }
    public void Appear()
    {
        HideSelect();
        transform.localPosition = Vector3.zero;
    }
    public void DisAppear()
    {
        HideSelect();
        transform.localPosition = new Vector3(0f, 10000f, 0f);
    }
    private void HideSelect()
    {
        mSelect.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }
    private void SetSelect(int vIndex)
    {
        mSelect.transform.localPosition = mSelect_Pos[vIndex];
    }

    /// <summary>
    /// Fills the labels in order. Amounts past the fourth are dropped, and labels with no matching
    /// amount keep their old text.
    /// </summary>
    public void SetMoney(int[] vMoney)
    {
        for (int i = 0; i < vMoney.Length; i++)
        {
            if (i >= mMoney.Length)
            {
                return;
            }

            mMoney[i].text = vMoney[i].ToString();
        }
    }

    public void Free()
    {
        mSelect = null;
        for (int i = 0; i < mMoney.Length; i++)
        {
            mMoney[i] = null;
        }
        
        mUI = null;
    }
    #endregion

    #region 事件函式
    private void Button_Select(object vObject)
    {
        int idx = (int)vObject;
        // Stored one-based, so Btn_Select01 (index 0) is sent as 1. It stays 0 after Awake until a
        // choice is made.
        mSelectIdx = idx + 1;
        SetSelect(idx);
    }

    private void Button_Comfirm(object vObject)
    {
        LanmeLor.Memory.ByteArrayBuffer buffer = new LanmeLor.Memory.ByteArrayBuffer();
        buffer.WriteByte((byte)mSelectIdx);
        GameInfo.NetMgr.SendMessage(33, 4, buffer);
        DisAppear();
    }

    private void Button_Cancel(object vObject)
    {
        DisAppear();
    }
    #endregion
}
