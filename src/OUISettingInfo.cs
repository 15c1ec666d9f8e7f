/*
 * Registers itself with the slot manager, hides the "Dot" child used as a lottery guide marker,
 * and each frame raises the stored click action through the UI base whenever the role manager's
 * game kind differs from its own, then records the new kind. Init must run before that first
 * happens.
 */
using UnityEngine;
using System.Collections;

public class OUISettingInfo : MonoBehaviour
{
	private GameObject mGuideLottery;

	public bool GuideLottery
	{
		get { return this.mGuideLottery.activeSelf; }
		set { SetGuidePoint(value); }
	}
	
	private int mGameKind = 0;
	public int GameKind
	{
		get { return this.mGameKind; }
		set { SetGameKind(value); }
	}

	private OnUIClickEvent act_SettingInfo = null;
	private TUI_Base mUI_Base = null;

	public void Init(OnUIClickEvent mAction, TUI_Base mUI)
	{
		act_SettingInfo = mAction;
		mUI_Base = mUI;
	}

	void Awake()
    {
		mGuideLottery = transform.FindChild("Dot").gameObject;
		mGuideLottery.SetActive(false);

		GameInfo.SlotMgr.mSettingInfo = this;
    }
	
	// Update is called once per frame
	void Update()
    {
		// mGameKind starts at 0, so any nonzero kind fires on the first frame.
		if (GameInfo.RoleMgr.GameKind != GameKind)
		{
			SetGameKind(GameInfo.RoleMgr.GameKind);
		}
	}

	private void SetGameKind(int vValue)
	{
		mUI_Base.OnUIClick(gameObject, act_SettingInfo, null);
		mGameKind = vValue;
	}

	public IEnumerator SetGuideLottery()
	{
		yield return new WaitForSeconds(2f);	
		
		if (!mGuideLottery.activeSelf)
		{
			SetGuidePoint(true);
		}
	}

	private void SetGuidePoint(bool vDisplay)
	{
		mGuideLottery.SetActive(vDisplay);
	}
}
