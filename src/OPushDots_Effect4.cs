/*
 * Shows the waiting, please-bet and wait-for-bet prompts and a countdown number for the betting
 * phase. Awake resolves language-specific children and starts with only the wait-start prompt
 * visible. Callers toggle the prompts and set the countdown, while Update hides the two betting
 * prompts whenever the stage is not BetTime.
 */
using UnityEngine;

public class OPushDots_Effect4 : MonoBehaviour
{
    private GameObject mWaitStartEff;
    private GameObject mPleaseBetEff;
    private GameObject mPlzWaitBetEff;
    private OUICountDownNum mNum_CountDown;
    public TAudio mAud_PlzBet;
    public TAudio mAud_CountDonw;

    void Awake()
    {
        // Each effect child name carries the role manager's language suffix, so the prefab needs
        // children for the current language.
        mWaitStartEff = this.transform.FindChild("A01" + GameInfo.RoleMgr.LanguageString).gameObject;
        mPleaseBetEff = this.transform.FindChild("A02" + GameInfo.RoleMgr.LanguageString).gameObject;
        mPlzWaitBetEff = this.transform.FindChild("A03" + GameInfo.RoleMgr.LanguageString).gameObject;
        // The countdown component is added at runtime to the Num child of the please-bet effect,
        // so it moves with that effect.
        mNum_CountDown = this.transform.FindChild("A02" + GameInfo.RoleMgr.LanguageString + "/Num").gameObject.AddComponent<OUICountDownNum>();
        mNum_CountDown.Init("EU_0", eNumKind.ALL, 0, 0);

        ShowWaitStart();
        HidePleaseBet();
        HidePlzWaitBet();
    }

    // Update is called once per frame
    void Update()
    {
        Show();
    }

    private void Show()
    {
        TUI_PushDots vUIPushDots = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUIPushDots == null)
            return;
        if (vUIPushDots.PushDots == null)
            return;

        // Outside BetTime both bet prompts are hidden every frame, which also calls Stop on the
        // please-bet sound every frame. The wait-start prompt is left as it is.
        if (vUIPushDots.PushDots.Stage != Const_PushDots.Stage.BetTime)
        {
            HidePleaseBet();
            HidePlzWaitBet();
        }
    }

    public void ShowWaitStart()
    {
        mWaitStartEff.transform.localPosition = Vector3.zero;
    }

    public void HideWaitStart()
    {
        mWaitStartEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void ShowPleaseBet()
    {
        mPleaseBetEff.transform.localPosition = Vector3.zero;
        if (mAud_PlzBet != null)
            mAud_PlzBet.Play();
    }

    public void HidePleaseBet()
    {
        mPleaseBetEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
        if (mAud_PlzBet != null)
            mAud_PlzBet.Stop();
    }

    public void ShowPlzWaitBet()
    {
        mPlzWaitBetEff.transform.localPosition = Vector3.zero;
    }

    public void HidePlzWaitBet()
    {
        mPlzWaitBetEff.transform.localPosition = new Vector3(0f, 10000f, 0f);
    }

    public void SetCountDown(float vSec)
    {
        mNum_CountDown.SetCountDown(vSec);
        // The countdown sound is handed over once, on the first call where the component has none.
        if (mNum_CountDown.mAud_CountDown == null)
            mNum_CountDown.mAud_CountDown = mAud_CountDonw;
    }

    public void Free()
    {
        mNum_CountDown = null;
        mWaitStartEff = null;
        mPleaseBetEff = null;
        mPlzWaitBetEff = null;
    }
}
