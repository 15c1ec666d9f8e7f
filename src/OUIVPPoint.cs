/*
 * Shows a point badge on game screens. Update polls the player's game kind, and on each change
 * SetGameKind moves this object to a per-kind position and shows the Point child only while the
 * activity window checked in CheckShowObj is open. Game kinds outside 110–123 hide it. The owning
 * UI must be assigned through the UI property before Start, which binds the click that opens the
 * shop with rUI_Shop(2,0) and fills the value label.
 */
using UnityEngine;

public class OUIVPPoint : MonoBehaviour
{

    private TUI_Base mUI;
    public TUI_Base UI
    {
        get { return mUI; }
        set { SetUI(value); }
    }

    private int mGameKind;
    public int GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }

    private GameObject mObj;
    private UILabel mVPPoint;
    /// <summary>
    /// Stored as a double but always truncated to a whole number on write, so 12.9 becomes 12.
    /// </summary>
    private double mPointNum;
    public double PointNum
    {
        get { return mPointNum; }
        set { SetPoint(value); }
    }
    private Vector3 mObjPos = Vector3.zero;

    void Awake()
    {
        mObj = transform.Find("Point").gameObject;
    }
    /// <summary>
    /// Hides Point until the first game-kind change. mGameKind starts at 0, so Point stays hidden
    /// while the player's kind equals that value.
    /// </summary>
    void Start()
    {
        mVPPoint = mObj.transform.Find("Value").GetComponent<UILabel>();
       
        mPointNum = (long)GameInfo.RoleMgr.Base.ViewProduct;
        if (mVPPoint != null)
            mVPPoint.text = mPointNum.ToString();

        mUI.OnUIClick("Panel_VPPoint/Point", OpenProduct);
        mObj.SetActive(false);
    }
   
    void Update()
    {
        if (GameInfo.RoleMgr.GameKind != GameKind)
        {
            GameKind = GameInfo.RoleMgr.GameKind;
        }
    }
    void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
    }
    /// <summary>
    /// Before Start the label has not been found yet, so the value is only stored; Start then
    /// replaces it with the player's ViewProduct.
    /// </summary>
    void SetPoint(double vValue)
    {
        mPointNum = (long)vValue;
        if (mVPPoint != null)
            mVPPoint.text = mPointNum.ToString();
    }
    /// <summary>
    /// 確認商品比價公布欄時間
    /// </summary>
    bool CheckShowObj()
    {
        int aActNum = 29;

        rActivity aActivity;
        if (TActivityMgr.IsInActivity_ByActID(29) == false)
            aActivity = GameInfo.DataMgr.Data_Activity.GetDataByKey(21);
        else aActivity = GameInfo.DataMgr.Data_Activity.GetDataByActNum(aActNum);
        
        // Casting the OADate to int drops the time of day, so the window opens at midnight on the
        // start date; the end keeps its full time.
        double aStartTime = (int)TActivityMgr.GetStartTime(aActivity);
        double aEndTime = TActivityMgr.GetEndTime(aActivity);


        if (GameInfo.GameMgr.ServerTime.ToOADate() < aStartTime)
            return false;

        if (GameInfo.GameMgr.ServerTime.ToOADate() > aEndTime)
            return false;

        return true;
    }
    /// <summary>
    /// Before Awake mObj is null, so only the kind is stored. Known kinds set the position of this
    /// transform, not of Point, and then re-check visibility; unknown kinds hide Point and keep the
    /// old position.
    /// </summary>
    void SetGameKind(int vValue)
    {
        mGameKind = vValue;
        if (mObj == null) return;
        switch (mGameKind)
        {
            case 110:
                mObjPos = new Vector3(-360.0f, 115, 0);
                break;
            case 111:
                mObjPos = new Vector3(-360.0f, 115, 0);
                break;
            case 112:
                mObjPos = new Vector3(-360.0f, 115, 0);
                break;
            case 113:
                mObjPos = new Vector3(-360.0f, 115, 0);
                break;
            case 114:
                mObjPos = new Vector3(-366f, 103.0f, 0);
                break;
            case 115:
                mObjPos = new Vector3(-363f, 45.0f, 0);
                break;
            case 116:
                mObjPos = new Vector3(-363f, 163, 0);
                break;
            case 117:
                mObjPos = new Vector3(52f, 255, 0);
                break;
            case 118:
                mObjPos = new Vector3(-363f, 115, 0);
                break;
            case 119:
                mObjPos = new Vector3(-380f, 145, 0);
                break;
            case 120:
                mObjPos = new Vector3(-363f, 115, 0);
                break;
            case 121:
                mObjPos = new Vector3(-365f, 10, 0);
                break;
            case 122:
                mObjPos = new Vector3(-376.0f, 107, 0);
                break;
            case 123:
                mObjPos = new Vector3(-376.0f, 107, 0);
                break;
            default:
                mObj.SetActive(false);
                return;
        }

        mObj.SetActive(CheckShowObj());
        transform.localPosition = mObjPos;
    }

    void OpenProduct(object vObject)
    {
        GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Shop, new rUI_Shop(2,0));
    }
}
