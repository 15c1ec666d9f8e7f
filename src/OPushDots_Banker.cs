/*
 * Drives the banker panel: the banker's name, money and coin, plus the people, round and
 * next-banker lines. Awake looks up the labels by fixed child paths, records the coin and money
 * base positions, then blanks everything. SetSystemBanker and SetPlayerBanker switch between two
 * layouts. They move objects between their base positions and y 10000 and place the name at a spot
 * that depends on the mode. SetInfo fills the info lines from numbered text templates, and Free
 * drops the cached references.
 */
using UnityEngine;

public class OPushDots_Banker : MonoBehaviour
{
    private int mPlayerID;
    private UILabel mName;
    private UILabel mMoney;
    private GameObject mCoin;
    private UILabel mPeople;
    private UILabel mRound;
    private UILabel mNext;

    private Vector3 mCoin_Pos = Vector3.zero;
    private Vector3 mSystemBanker_Pos = new Vector3(-100f, 5f, 0f);
    private Vector3 mPlayerBanker_Pos = new Vector3(-95f, 21f, 0f);
    private Vector3 mMoney_Pos = Vector3.zero;
    //----------------------------------------------
    // UnityEngine
    //----------------------------------------------
    void Awake()
    {
        // Child paths are fixed: name, money and coin sit under the "01" child, and the info
        // labels sit directly under this object.
        mName = this.transform.Find("01/Name").GetComponent<UILabel>();
        mMoney = this.transform.Find("01/Money").GetComponent<UILabel>();
        mCoin = this.transform.Find("01/01").gameObject;
        mPeople = this.transform.Find("People").GetComponent<UILabel>() as UILabel;
        mRound = this.transform.Find("Round").GetComponent<UILabel>() as UILabel;
        mNext = this.transform.Find("Next").GetComponent<UILabel>() as UILabel;

        // Base positions are captured before HideCoin and HideMoney move these objects to y 10000.
        // Reading them afterwards would store the parked position, and ShowCoin or ShowMoney could
        // never bring them back.
        mCoin_Pos = mCoin.transform.localPosition;
        mMoney_Pos = mMoney.transform.localPosition;

        HideCoin();
        ClearName();
        ClearMoney();
        // Starts the info lines at 0 people, round 1 and an empty next line.
        SetInfo(0, 1, string.Empty);
    }

    // Update is called once per frame
    void Update()
    {

    }
    //----------------------------------------------
    // Internal
    //----------------------------------------------
    private void HideCoin()
    {
        // Hiding parks the coin at y 10000 instead of deactivating it, so the object stays active.
        mCoin.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    private void ShowCoin()
    {
        mCoin.transform.localPosition = mCoin_Pos;
    }

    private void ShowMoney()
    {
        mMoney.transform.localPosition = mMoney_Pos;
    }

    private void HideMoney()
    {
        mMoney.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    private void ClearName()
    {
        mName.text = string.Empty;
    }

    private void ClearMoney()
    {
        mMoney.text = string.Empty;
    }

    private void SetName(string vName)
    {
        mName.text = vName;
    }

    private void SetMoney(int vMoney)
    {
        mMoney.text = vMoney.ToString();
    }
    //----------------------------------------------
    // Usage
    //----------------------------------------------
    public void SetSystemBanker(string vName)
    {
        HideCoin();
        SetName(vName);
        ClearMoney();
        HideMoney();
        // A system banker has no player, so the stored ID is reset to 0.
        mPlayerID = 0;
        // The name is moved because the two layouts place it differently: (-100, 5) for the system
        // banker and (-95, 21) for a player banker.
        mName.transform.localPosition = mSystemBanker_Pos;
    }

    public void SetPlayerBanker(int vPlayerID, string vName, int vMoney)
    {
        mPlayerID = vPlayerID;
        ShowCoin();
        SetName(vName);
        SetMoney(vMoney);
        ShowMoney();
        mName.transform.localPosition = mPlayerBanker_Pos;
    }

    public void SetBankerMoney(int vMoney)
    {
        // Only the text changes. Visibility stays as the last banker call left it, so after
        // SetSystemBanker a new amount is written to a label still parked at y 10000.
        SetMoney(vMoney);
    }

    public void SetInfo(int vPeople, int vRound, string vName)
    {
        mPeople.text = string.Format(Const_Common.GetDataString("50954"), vPeople);
        mRound.text = string.Format(Const_Common.GetDataString("50955"), vRound);
        // An empty name blanks the next line instead of formatting the third template.
        if (vName == string.Empty)
            mNext.text = string.Empty;
        else
            mNext.text = string.Format(Const_Common.GetDataString("50956"), vName);
    }

    public void Free()
    {
        // Only references are cleared; positions and mPlayerID are kept.
        mName = null;
        mMoney = null;
        mCoin = null;
        mPeople = null;
        mRound = null;
        mNext = null;
    }
}
