/*
 * Runs a three-week activity calendar panel. Awake finds the Activity UI, adds a vertical scroll
 * view, clones one activity button template into mActMaxNum buttons and wires their click, drag
 * and press handlers. Start calls Init, which computes the start dates of the previous, current
 * and next week from server time (SetDataInfo), labels three rows of seven day buttons
 * (SetWeekButton), and then lists the activities for the selected day (SetActButton). The week
 * changes through the left/right buttons or a horizontal swipe recorded in mDelta, and a day
 * button sets mDay and refreshes the list. SetActButton starts LoadAllTex to put textures on the
 * visible buttons, and clicking a button fills the detail panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OUIActivity : MonoBehaviour 
{
    /// <summary>
    /// Every child lookup below goes through this UI object with paths under "Panel_Activity".
    /// </summary>
    private TUI_Activity mUI                       = null;                
	private UIScrollBar mScrollBar				   = null;	
    private GameObject mDetailInfo                 = null;
	private UIButton[] mButton_ActDetail		   = null;
    private UILabel mLabel_DetailInfo              = null;
    private UIImageButton mButton_DetailConfirm    = null;

	private UIButton[] mButton_aWeek0              = null;
	private UIButton[] mButton_aWeek1              = null;
	private UIButton[] mButton_aWeek2              = null;
	private UIButton mButton_Left                  = null;
	private UIButton mButton_Right                 = null;

	//活動資料
	private DateTime[] mActTime3Weeks              = null;
	/// <summary>
	/// mActivity holds every activity overlapping the three weeks. mActivityNow is the subset for
	/// the selected day, and its index i matches mButton_ActDetail[i].
	/// </summary>
	private List<rActivity> mActivity              = null;
	private List<rActivity> mActivityNow           = null;
	private Texture[] mActTexture                  = null;
	/// <summary>
	/// Holds a DayOfWeek value (0 = Sunday). It stays -1 until SetDataInfo runs.
	/// </summary>
	private int mDay                               = -1;
	/// <summary>
	/// 0, 1 and 2 mean previous, current and next week, and also index mActTime3Weeks.
	/// </summary>
	private int mWeek                              = 1;
    /// <summary>
    /// Button_SeeActivity sets this to the 1-based index of the shown activity when that activity
    /// is running now.
    /// </summary>
    private int mActIndex                          = 0;									                
	/// <summary>
	/// Awake overwrites this with 10 before cloning, so a value set in the inspector is not used.
	/// </summary>
	public int mActMaxNum						   = 10;			

    /// <summary>
    /// The setter goes through SetWeek, which ignores values outside 0..2, so Week-- at week 0 does
    /// nothing. It does not call SetActButton, so the day highlight and activity list stay as they
    /// were until a day is picked.
    /// </summary>
    public int Week
    {
        get
        {
            return mWeek;
        }
        set
        {
            SetWeek(value);
        }
    }

    private void Awake()
	{
		//初始化
		mUI = (TUI_Activity)GameInfo.UIMgr.GetUI(eUI.Activity);
        // The scroll bar is found first because the new scroll view's verticalScrollBar is set
        // from it.
        mScrollBar = mUI.FindChild("Panel_Activity/Scroll Bar").GetComponent<UIScrollBar>();

		// The scroll view is added at runtime, moves only vertically and has no drag effect.
		UIScrollView vSrcollView = mUI.FindChild("Panel_Activity/Panel_Content").
			AddComponent<UIScrollView>();	
		vSrcollView.dragEffect = UIScrollView.DragEffect.None;
		vSrcollView.movement = UIScrollView.Movement.Vertical;
		vSrcollView.ResetPosition();
		vSrcollView.verticalScrollBar = mScrollBar;

        // Dragging anywhere on the ActDetail container scrolls the view.
        UIDragScrollView vDragScrollView = mUI.FindChild("Panel_Activity/Panel_Content/ActDetail").
            AddComponent<UIDragScrollView>();

        //活動資料介面
        mDetailInfo = mUI.FindChild("Panel_Activity/DetailInfo");
        mLabel_DetailInfo = mDetailInfo.transform.Find("DetailText").GetComponent<UILabel>();
        mButton_DetailConfirm = mDetailInfo.transform.Find("Button_Confirm").GetComponent<UIImageButton>();
        // The confirm button is wired with parameter 0 to Button_ActConfirm.
        mUI.OnUIClick("Panel_Activity/DetailInfo/Button_Confirm", Button_ActConfirm, 0);

		//複製10個按鈕
		mActMaxNum = 10;
		GameObject vActButton = mUI.FindChild("Panel_Activity/Panel_Content/ActDetail/Button_Act1").gameObject;
		// The template's background texture is cleared before cloning so no copy inherits a
		// picture.
		vActButton.transform.Find("Background").GetComponent<UITexture>().mainTexture = null;
		for(int i = 0; i < (mActMaxNum - 1); ++i)
		{
			GameObject vActButtonCopy = GameObject.Instantiate(vActButton) as GameObject;
			vActButtonCopy.name = "Button_Act" + (i + 2).ToString();
			// Copies share the template's parent so that GetComponentsInChildren below collects
			// all of them.
			vActButtonCopy.transform.parent = vActButton.transform.parent;
			vActButtonCopy.transform.localPosition = new Vector3(0f, 0f, 0f);
			vActButtonCopy.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			vActButtonCopy.transform.localScale = new Vector3(1f, 1f, 1f);
		}

		//加入按鈕事件
		mButton_ActDetail = mUI.FindChild("Panel_Activity/Panel_Content/ActDetail").GetComponentsInChildren<UIButton>();
		for(int i = 0; i < mActMaxNum; ++i)
		{
			Transform vTrans = mButton_ActDetail[i].transform;
			// Buttons are parked at x = -640 and spaced 240 apart vertically: button 0 at y 185,
			// button 1 at -55, button 9 at -1975. SetActButton moves the shown ones to x = -15.
			vTrans.localPosition = new Vector3(-640f, 
				185 - i * 240, 0f);

            UIDragScrollView vDSV = 
                mUI.FindChild("Panel_Activity/Panel_Content/ActDetail/Button_Act" + (i + 1).ToString()).AddComponent<UIDragScrollView>();
			// The click parameter is i + 1, so Button_SeeActivity receives a 1-based index.
			mUI.OnUIClick("Panel_Activity/Panel_Content/ActDetail/Button_Act" + (i + 1).ToString(), 
				Button_SeeActivity, i + 1);

            // Presses and drags on any activity button also feed the swipe logic, so a horizontal
            // swipe over a button changes the week.
            UIEventListener.Get(mButton_ActDetail[i].gameObject).onDrag = OnDrag2;
            UIEventListener.Get(mButton_ActDetail[i].gameObject).onPress = OnPress2;
		}

        // The 560×610 collider lets this object receive NGUI press and drag events, handled by
        // OnPress and OnDrag, and lets drags on the panel background scroll the content.
        BoxCollider vCollider = this.gameObject.AddComponent<BoxCollider>();
        vCollider.center = new Vector3(0f, 0f, 0f);
        vCollider.size = new Vector3(560f, 610f, 0f);
        UIDragScrollView vContentSV = this.gameObject.AddComponent<UIDragScrollView>();
	}

	private void Start()
	{
        //初始化
        Init();
	}

    void Update()
    {

    }

	void OnDestroy()
	{
        //變數流程
		mScrollBar					= null;
        mDetailInfo                 = null;
		mButton_ActDetail			= null;
        mLabel_DetailInfo           = null;
        mButton_DetailConfirm       = null;

		mButton_aWeek0 = null;
		mButton_aWeek1 = null;
		mButton_aWeek2 = null;
		mButton_Left = null;
		mButton_Right = null;

		mActTime3Weeks = null;

        // The lists are cleared before their references are dropped.
        if (mActivity != null)
        {
            mActivity.Clear();
            mActivity = null;
        }

        if (mActivityNow != null)
        {
            mActivityNow.Clear();
            mActivityNow = null;
        }

		mActTexture = null;
	}

    /// <summary>
    /// The order matters. SetDataInfo fills mActTime3Weeks, mActivity and mDay. SetWeekButton fills
    /// the day-button arrays. SetActButton then reads all of them.
    /// </summary>
    private void Init()
    {
        // 取得活動時間資料
        SetDataInfo();

        //右上按鈕設定
        SetWeekButton();

        //Left Right 按鈕後邊UI
        SetActButton(Week, mDay);
    }

    /// <summary>
    /// mDelta is shared by both drag/press handler pairs. It holds the single drag step with the
    /// largest |x| since it was last reset.
    /// </summary>
    private Vector2 mDelta = Vector2.zero;
    /// <summary>
    /// On release, a drag that is more horizontal than vertical and longer than 20 units in x
    /// changes the week. (35, 10) runs Week-- (previous week), and (-25, 30) is ignored because |x|
    /// &lt; |y|. mDelta is reset only when a week change fires, so a small or vertical drag leaves
    /// its value for the next release.
    /// </summary>
    private void OnPress(bool vIsPress)
    {
        if (vIsPress == true)
        {
            return;
        }

        if (Mathf.Abs(mDelta.x) < Mathf.Abs(mDelta.y))
        {
            return;
        }

        if (mDelta.x > 20)
        {
            Week--;
            mDelta = Vector2.zero;
        }
        else if (mDelta.x < -20)
        {
            Week++;
            mDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// This is the same rule as OnPress, for press events that UIEventListener delivers from the
    /// activity buttons.
    /// </summary>
    private void OnPress2(GameObject go, bool vIsPress)
    {
        if (vIsPress == true)
        {
            return;
        }

        if (Mathf.Abs(mDelta.x) < Mathf.Abs(mDelta.y))
        {
            return;
        }

        if (mDelta.x > 20)
        {
            Week--;
            mDelta = Vector2.zero;
        }
        else if (mDelta.x < -20)
        {
            Week++;
            mDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// This keeps the largest single step, not a running sum. Steps (5,0), (12,3), (8,1) leave
    /// mDelta at (12,3).
    /// </summary>
    private void OnDrag(Vector2 vDelta)
    {       
        float vDeltaDeltaX = Mathf.Abs(vDelta.x);
        float vDeltaX = Mathf.Abs(mDelta.x);

        if (vDeltaDeltaX > vDeltaX)
        {
            mDelta = vDelta;
        }

    }

    /// <summary>
    /// This is the same rule as OnDrag, for drag events from the activity buttons.
    /// </summary>
    private void OnDrag2(GameObject go, Vector2 vDelta)
    {
        float vDeltaDeltaX = Mathf.Abs(vDelta.x);
        float vDeltaX = Mathf.Abs(mDelta.x);

        if (vDeltaDeltaX > vDeltaX)
        {
            mDelta = vDelta;
        }
    }

    //檢查放入週幾
    private bool CheckWeek(int vWeek)
    {
        // Valid weeks are 0..2 only.
        if (vWeek < 0)
        {
            return false;
        }

        if (vWeek > 2)
        {
            return false;
        }

        return true;
    }

    //目前周
    private void SetWeek(int vNowWeek)
    {
        // An out-of-range week leaves the buttons, rows and mWeek untouched.
        if (CheckWeek(vNowWeek) == false)
        {
            return;
        }

        int vLastWeek = mWeek;
        mWeek = vNowWeek;
        // The left arrow and its sprite are disabled at week 0, and the right arrow at week 2.
        // Changes come in steps of one, so the middle case re-enables whatever an edge disabled.
        if (vNowWeek == 0)
        {
            mButton_Left.enabled = false;
            mButton_Left.transform.Find("Background").GetComponent<UISprite>().enabled = false;
        }
        else if (vNowWeek == 2)
        {
            mButton_Right.enabled = false;
            mButton_Right.transform.Find("Background").GetComponent<UISprite>().enabled = false;
        }
        else
        {
            mButton_Left.enabled = true;
            mButton_Right.enabled = true;
            mButton_Left.transform.Find("Background").GetComponent<UISprite>().enabled = true;
            mButton_Right.transform.Find("Background").GetComponent<UISprite>().enabled = true;
        }

        // The old row slides out to x = 640 when moving back (last > now) and to -640 when moving
        // forward. The new row starts on the opposite side and slides to 0 over 0.1 s. For week
        // 1→0, row 1 goes to 640 and row 0 moves from -640 to 0. Setting the same week again takes
        // both else branches on one row, so it jumps to 640 and slides back to 0.
        GameObject vUI0 = mUI.FindChild("Panel_Activity/ChangeWeek/" +
            "Button_aWeek" + vLastWeek.ToString());

        if(vUI0 != null)
        {
            if (vLastWeek - vNowWeek > 0)
            {
                TweenPosition.Begin(vUI0, 0.1f, new Vector3(640f, 0f, 0f));
            }
            else 
            {
                TweenPosition.Begin(vUI0, 0.1f, new Vector3(-640f, 0f, 0f));
            }
        }

        GameObject vUI1 = mUI.FindChild("Panel_Activity/ChangeWeek/" +
            "Button_aWeek" + vNowWeek.ToString());

        if(vUI1 != null)
        {
            if (vLastWeek - vNowWeek > 0)
            {
                vUI1.transform.localPosition = new Vector3(-640f, 0f, 0f);
                TweenPosition.Begin(vUI1, 0.1f, new Vector3(0f, 0f, 0f));
            }
            else
            {
                vUI1.transform.localPosition = new Vector3(640f, 0f, 0f);
                TweenPosition.Begin(vUI1, 0.1f, new Vector3(0f, 0f, 0f));
            }
        }
    }

    //取得服務器時間和轉換
    private void SetDataInfo()
    {
        //重建資料
        mActivity = new List<rActivity>();
        // All activity data is rebuilt on each call.
        mActivityNow = new List<rActivity>();
        mActTime3Weeks = new DateTime[3];

		//把資料存成3週的資料
		DateTime vActTime = GameInfo.GameMgr.ServerTime;
		// The three dates start as server time one week earlier, now, and one week later, keeping
		// the time of day.
		mActTime3Weeks[0] = vActTime.AddDays(-7);
		mActTime3Weeks[1] = vActTime;
		mActTime3Weeks[2] = vActTime.AddDays(7);

		//小於一代表未週一，所以退回去到週日
		//大於一代表第一週是從週日開始
		int vDayOfWeek = (int)mActTime3Weeks[1].DayOfWeek;
		// Each date is shifted back to the Monday of its week: Wednesday (3) gives -2. Sunday (0)
		// would give +1, so it is forced to -6, which puts Sunday at the end of the week that
		// started the previous Monday.
		int vMinusDay = -vDayOfWeek + 1;
		//遇到週日會結算到明天早上七點
		if (vDayOfWeek == 0)
		{
			vMinusDay = -6;
		}
		for (int i = 0; i < 3; ++i)
		{
			mActTime3Weeks[i] = mActTime3Weeks[i].AddDays(vMinusDay);
		}
		// These are assigned directly rather than through Week, because SetWeek would touch
		// mButton_Left and mButton_Right, which SetWeekButton has not found yet.
		mWeek = 1;
		mDay = vDayOfWeek;

		//取得活動資料  t_rAct_Announcement
		DateTime vStartActTime = mActTime3Weeks[0];
		// The range runs from Monday of the previous week at 00:00:00 to Sunday of the next week
		// at 23:59:59, 21 days in all.
		DateTime vEndActTime = mActTime3Weeks[2].AddDays(6);

		//資料修正
		vStartActTime = new DateTime(vStartActTime.Year, vStartActTime.Month, vStartActTime.Day,
			00, 00, 00);
		vEndActTime = new DateTime(vEndActTime.Year, vEndActTime.Month, vEndActTime.Day,
			23, 59, 59);
		// Activity StartTime and EndTime are compared with ToOADate values. The else-if chain adds
		// each activity at most once. Together the tests accept any activity that overlaps the
		// range: one that spans the range start, one that spans the range end, or one that starts
		// inside the range.
		int vActCount = GameInfo.DataMgr.Data_Activity.GetCount();
		for (int i = 0; i < vActCount; ++i)
		{
			rActivity vAct = GameInfo.DataMgr.Data_Activity.GetDataByIndex(i);
            
			//三周以前、開始、結束是在這區間
			if (vStartActTime.ToOADate() >= vAct.StartTime
				&& vStartActTime.ToOADate() <= vAct.EndTime)
			{
				mActivity.Add(vAct);
			}
			//三周以尾、開始、結束是在這區間
			else if (vEndActTime.ToOADate() >= vAct.StartTime
				&& vEndActTime.ToOADate() <= vAct.EndTime)
			{
				mActivity.Add(vAct);
			}
			//三周之內開始的活動
			else if (vStartActTime.ToOADate() <= vAct.StartTime
				&& vEndActTime.ToOADate() >= vAct.StartTime)
			{
				mActivity.Add(vAct);
			}
		}
    }

    //周日期移動，寫入到最後的三個西期
    private void SetWeekButton()
    {
		//找到左右按鈕
		mButton_Left = mUI.FindChild("Panel_Activity/ChangeWeek/Button_LR/" +
			"Button_Left").GetComponent<UIButton>();
		// Left and right both use Button_LaR, with parameter 0 and 1.
		mButton_Right = mUI.FindChild("Panel_Activity/ChangeWeek/Button_LR/" +
			"Button_Right").GetComponent<UIButton>();

		//找到日期按鈕
		mButton_aWeek0 = mUI.FindChild("Panel_Activity/ChangeWeek/" +
			"Button_aWeek0").GetComponentsInChildren<UIButton>();
		mButton_aWeek1 = mUI.FindChild("Panel_Activity/ChangeWeek/" +
			"Button_aWeek1").GetComponentsInChildren<UIButton>();
		mButton_aWeek2 = mUI.FindChild("Panel_Activity/ChangeWeek/" +
			"Button_aWeek2").GetComponentsInChildren<UIButton>();

		//日期按鈕設定
		mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_LR/" +
			"Button_Left", Button_LaR, 0);
		mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_LR/" +
			"Button_Right", Button_LaR, 1);

		//每日的按鈕按下去
		for (int i = 1; i <= 7; ++i)
		{
			// All three rows share Button_SelectDay with parameter 1..7. The handler cannot tell
			// which row was clicked and uses the current Week.
			mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_aWeek0/" +
				"Button_Day" + i.ToString(), Button_SelectDay, i);
			mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_aWeek1/" +
				"Button_Day" + i.ToString(), Button_SelectDay, i);
			mUI.OnUIClick("Panel_Activity/ChangeWeek/Button_aWeek2/" +
				"Button_Day" + i.ToString(), Button_SelectDay, i);
		}

		//複製對應的資料
		DateTime[] vTime = new DateTime[3];
		//寫入時間
		for (int i = 0; i < 3; ++i)
		{
			// This works on a copy so mActTime3Weeks keeps the week starts while vTime advances.
			vTime[i] = mActTime3Weeks[i];
		}

		//取得當下語系
		string[] vWeek = new string[7];
		for (int i = 0; i < 7; ++i)
		{
			// Seven localized names come from string ids 45605..45611. They are indexed by
			// DayOfWeek, so vWeek[0] is the name used for Sunday.
			vWeek[i] = Const_Common.GetDataString(45605 + i);
		}

		// Each vTime[j] advances one day per slot, so slot 0 is Monday and slot 6 is Sunday in
		// every row. The label format is month/day(name): a Monday on March 4 gives "3/4(" +
		// vWeek[1] + ")". Each row must have at least seven UIButtons in that order.
		for (int i = 0; i < 7; ++i)
		{
			for (int j = 0; j < 3; ++j)
			{
				int vMon = vTime[j].Month;
				int vDay = vTime[j].Day;
				int vDayOfWeek = (int)vTime[j].DayOfWeek;
				string Output = vMon.ToString() + "/" + vDay.ToString() + "(" + vWeek[vDayOfWeek] + ")";

				//找到修正目標
				UILabel vLabel = null;
				if (j == 0)
				{			
					vLabel = mButton_aWeek0[i].transform.Find("Value").GetComponent<UILabel>();
				}
				else if (j == 1)
				{
					vLabel = mButton_aWeek1[i].transform.Find("Value").GetComponent<UILabel>();
				}
				else if(j == 2)
				{
					vLabel = mButton_aWeek2[i].transform.Find("Value").GetComponent<UILabel>();
				}

				if(vLabel != null)
				{
					vLabel.text = Output;
				}

				//下一個日期
				vTime[j] = vTime[j].AddDays(1);
			}
		}

		//清除
		vTime = null;
    }

    private void SetActButton(int vWeek, int vDay)
    {
        // The list scrolls back to the top on each refresh.
        mScrollBar.value = 0f;
        //修正座標
		int[] vWeekPos = new int[]{ 
			6, 0, 1, 2, 3, 4, 5
		};

		//選中對應的日期
		for (int i = 0; i < 7; ++i)
		{
			// Only the slot vWeekPos[vDay] in row vWeek turns yellow; every other label is white.
			// vWeekPos maps DayOfWeek to a slot (Sunday 0→6, Monday 1→0, Saturday 6→5), so vDay
			// must be 0..6.
			UILabel vDayLabel = mButton_aWeek0[i].transform.Find("Value").GetComponent<UILabel>();
			if (vDayLabel != null)
			{
				if (vWeek == 0 && vWeekPos[vDay] == i)
				{
					vDayLabel.color = Color.yellow;
				}
				else
				{
					vDayLabel.color = Color.white;
				}
			}

			vDayLabel = mButton_aWeek1[i].transform.Find("Value").GetComponent<UILabel>();
			if (vDayLabel != null)
			{
				if (vWeek == 1 && vWeekPos[vDay] == i)
				{
					vDayLabel.color = Color.yellow;
				}
				else
				{
					vDayLabel.color = Color.white;
				}
			}

			vDayLabel = mButton_aWeek2[i].transform.Find("Value").GetComponent<UILabel>();
			if (vDayLabel != null)
			{
				if (vWeek == 2 && vWeekPos[vDay] == i)
				{
					vDayLabel.color = Color.yellow;
				}
				else
				{
					vDayLabel.color = Color.white;
				}
			}
		}

		//紀錄當前活動
		mActivityNow.Clear();

		//修正座標
		int[] vWeekPos2 = new int[]{ 
			6, 0, 1, 2, 3, 4, 5
		};

		// The selected date is the week's Monday plus the slot offset. Week 1 with vDay 0 (Sunday)
		// gives that Monday + 6 days.
		DateTime vTime = mActTime3Weeks[vWeek].AddDays(vWeekPos2[vDay]);
		//當前活動時間格式修正
		DateTime vStart = new DateTime(vTime.Year, vTime.Month, vTime.Day, 0, 0, 0);
		DateTime vEnd = new DateTime(vTime.Year, vTime.Month, vTime.Day, 23, 59, 59);

		// An activity is listed if it had started by the day's midnight and has not ended by then,
		// or if it starts later that same day. An activity starting at 10:00 passes the second
		// test. The order of mActivity is kept.
		for (int i = 0; i < mActivity.Count; ++i)
		{
			//早於開始時間在結束時間之前
			if(vStart.ToOADate() >= mActivity[i].StartTime)
			{
                if (vStart.ToOADate() <= mActivity[i].EndTime)
                {
                    mActivityNow.Add(mActivity[i]);
                    continue;
                }
			}
			else
			{
				if(vEnd.ToOADate() >= mActivity[i].StartTime)
				{
					mActivityNow.Add(mActivity[i]);
				}
			}
		}

		// Each of the first mActivityNow.Count buttons is moved to x = -15, activated and has its
		// texture cleared so the previous day's picture is gone. The rest are parked and hidden.
		// Activities beyond mActMaxNum get no button.
		for (int i = 0; i < mActMaxNum; ++i)
		{
			if (mActivityNow.Count > i)
			{
				mButton_ActDetail[i].transform.localPosition = new Vector3(-15, 
													185 - i * 240, 0f);
				mButton_ActDetail[i].gameObject.SetActive(true);
				mButton_ActDetail[i].transform.Find("Background").GetComponent<UITexture>().mainTexture = null;
			}
			else
			{
				mButton_ActDetail[i].transform.localPosition = new Vector3(-640f, 
													185 - i * 240, 0f);
				mButton_ActDetail[i].gameObject.SetActive(false);
			}
		}

        // The coroutine runs on GameInfo.CoroutineMgr, not on this component.
        GameInfo.CoroutineMgr.StartCoroutine(LoadAllTex());
    }

    private IEnumerator LoadAllTex()
    {
        // The "Mat_Activity" textures load only on the first call and are cached in mActTexture.
        // Later calls only reassign them.
        if (mActTexture == null)
        {

            TResObject vObject = new TResObject();
            string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath,
                "Mat_Activity", vObject));

            if (vObject.Objs.Length > 0)
            {
                mActTexture = new Texture[vObject.Objs.Length];

                for (int i = 0; i < vObject.Objs.Length; ++i)
                {
                    Texture vTex = vObject.Objs[i] as Texture;
                    mActTexture[i] = vTex;
                }
            }

            vObject.Dispose();
            vObject = null;
        }

        // Button i gets the first cached texture whose name equals mActivityNow[i].PicName.
        for (int i = 0; i < mActivityNow.Count; ++i)
        {
            for (int j = 0; j < mActTexture.Length; ++j)
            {
                if (mActivityNow[i].PicName == mActTexture[j].name)
                {
                    UITexture vTex = mButton_ActDetail[i].transform.Find("Background").GetComponent<UITexture>();
                    if (vTex != null)
                    {
                        vTex.mainTexture = mActTexture[j];
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Loads one named texture from the same folder and bundle into button Index if the result is a
    /// Texture. The resource object is disposed afterwards either way.
    /// </summary>
    private IEnumerator LoadActTex(string vName, int Index)
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath,
            "Mat_Activity", vName, vObject));

        //撈取資料成功
        Texture vIcon = vObject.Obj as Texture;
        if (vIcon != null)
        {
            //讀取圖片
            UITexture vActTexture = mButton_ActDetail[Index].transform.Find("Background").GetComponent<UITexture>();
            // This uses Unity's object truth test.
            if (vActTexture)
            {
                vActTexture.mainTexture = vIcon;
            }
        }

        //移除
        vObject.Dispose();
        vObject = null;
    }

	//按下左右切換週
	private void Button_LaR(object vObject)
	{
		// A value of 0 means the previous week, and any other value means the next week. The Week
		// setter ignores steps past 0 or 2.
		int vValue = (int)vObject;

		if (vValue == 0)
		{
			Week--;
		}
		else
		{
			Week++;
		}
	}

	//改變日期後改變活動資料
	//vObject是日期變動
	private void Button_SelectDay(object vObject)
	{
		int		     vValue = (int)vObject;
		// pos maps the clicked slot 1..7 back to DayOfWeek (1 Monday→1, 7 Sunday→0), the inverse
		// of vWeekPos. The activity list then refreshes for the current Week.
		int[]		 pos = new int[]{ 
			1, 2, 3, 4, 5, 6, 0
		};

		mDay = pos[vValue - 1];
		SetActButton(Week, mDay);
	}

	//點下觀看內容
	private void Button_SeeActivity(object vObject)
	{
		// Index is 1-based. When it is out of range, the label is left empty and the panel is not
		// moved. vOrgHeight is read after the text is cleared.
		int Index = (int)vObject;
		mLabel_DetailInfo.text = string.Empty;
		int vOrgHeight = mLabel_DetailInfo.height;
        if (Index > 0 && Index <= mActivityNow.Count)
        {
            string Input = mActivityNow[Index - 1].Name;
            Input += "\n\n" + mActivityNow[Index - 1].Detail;
            mLabel_DetailInfo.text = Input;

            DateTime vNowTime = GameInfo.GameMgr.ServerTime;
            // The confirm button is shown only when GameKind > 0 and server time lies between
            // StartTime and EndTime. Otherwise it is parked at (-640, 135).
            if (mActivityNow[Index - 1].GameKind > 0)
            {
                if (vNowTime.ToOADate() >= mActivityNow[Index - 1].StartTime)
                {
                    if (vNowTime.ToOADate() <= mActivityNow[Index - 1].EndTime)
                    {
                        mActIndex = Index;
                        mLabel_DetailInfo.text = Input;
                        int vNewHeight = mLabel_DetailInfo.height;
                        float vDeltaHeight = vNewHeight - vOrgHeight;
                        // The button moves down by however much the label grew: growth of 60 puts
                        // it at y = 75. Its caption comes from string id 45612.
                        mButton_DetailConfirm.transform.localPosition = new Vector3(0f, 135 - vDeltaHeight , 0f);
                        mButton_DetailConfirm.transform.Find("Label").GetComponent<UILabel>().text = Const_Common.GetDataString(45612);
                    }
                    else
                    {
                        mButton_DetailConfirm.transform.localPosition = new Vector3(-640f, 135f, 0f);
                    }
                }
                else
                {
                    mButton_DetailConfirm.transform.localPosition = new Vector3(-640f, 135f, 0f);
                }
            }
            else
            {
                mButton_DetailConfirm.transform.localPosition = new Vector3(-640f, 135f, 0f);
            }

            // The detail panel is shown by moving it to (0, -40).
            mDetailInfo.transform.localPosition = new Vector3(0f, -40f, 0f);
        }
	}

    private void Button_ActConfirm(object vObject)
    {
    }

}
