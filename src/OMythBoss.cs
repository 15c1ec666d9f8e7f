/*
 * Drives one of seven boss models in the MythSlot UI through debut, idle, hit and die clips, and
 * shows two hit-light particle effects. Awake caches each boss's Animation, inner body transform
 * and default local position, plus the two particle systems. BossBefall or BossShow picks the boss
 * from the slot's BossInfo.Kind (1–7) and starts its debut or idle clip, and HitBoss adds a light
 * and the hit clip. Update then counts down the one-shot clips: it returns to idle after debut
 * (enabling attacks) or after a hit, and hides the boss after the die clip. mKind and mPlayIndex
 * are shared by all these paths; kinds above 7 are stored but show nothing.
 */
using UnityEngine;

/// <summary>
/// FunCatchBoss
/// </summary>
public class OMythBoss : MonoBehaviour
{
    #region Variables
    protected TUI_Base mUI;

    /// <summary>
    /// Indexed by B_Start..B_Die. {0} becomes the kind padded to two digits, so kind 3 with B_Hit
    /// gives "NPC_03_HIT_A".
    /// </summary>
    public static string[] BossActName = new string[] 
    { 
        "NPC_{0}_ST_A",
        "NPC_{0}_IDLE_A",
        "NPC_{0}_HIT_A",
        "NPC_{0}_DIE_A"
    };
    /// <summary>
    /// These four values index BossActName and are stored in mPlayIndex, so their order must match
    /// the array.
    /// </summary>
    private const int B_Start = 0;              // Boss 出場
    private const int B_Idle = 1;               // Boss 閒置
    private const int B_Hit = 2;                // Boss 受傷
    private const int B_Die = 3;                // Boss 死亡

    // boss action
    private Animation[] mBosses;                // 怪物 動畫
    private Transform[] mBossesTrans;           // 怪物 座標
    private Vector3[] mBossesPos;               // 怪物 默認座標

    // light
    private ParticleSystem[] mHitLight;         // 怪物 被攻擊光效

    private int mKind;                          // 當前關卡
    /// <summary>
    /// -1 means no clip has been requested yet, so none of Update's state branches run until
    /// PlayAnim is called.
    /// </summary>
    private int mPlayIndex = -1;                // 正在撥放動畫
    /// <summary>
    /// Fallback timer set by PlayAnim. Update ends a one-shot clip once this reaches 0, even if the
    /// Animation still reports playing.
    /// </summary>
    private float mPlayingTime;                 // 總撥放秒數
    #endregion Variables

    #region Initialize
    void Awake()
    {
        mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot);

        // 怪獸
        mBosses = new Animation[7];
        mBossesTrans = new Transform[7];
        mBossesPos = new Vector3[7];

        for (int iPos = 0; iPos < 7; ++iPos)
        {
            // Boss i is child "01".."07" (i+1 padded to two digits). All seven children, each with
            // an Animation, must exist or this line fails.
            mBosses[iPos] = transform.FindChild((iPos + 1).ToString("00")).GetComponent<Animation>();
            mBossesTrans[iPos] = mBosses[iPos].transform.FindChild("A_NPC_Bady1");
            // Stored so BossShow and the end of the debut can restore the body's position.
            mBossesPos[iPos] = mBossesTrans[iPos].localPosition;

            // Clips start only through PlayAnim, never on activation.
            mBosses[iPos].playAutomatically = false;
        }

        // 光柱背景
        mHitLight = new ParticleSystem[2];
        string AnimName = "Panel_MythSlot/EffectContainer/BossHit/P04";
        mHitLight[0] = mUI.FindChild(AnimName).GetComponent<ParticleSystem>();
        AnimName = "Panel_MythSlot/EffectContainer/BossHit/P05";
        mHitLight[1] = mUI.FindChild(AnimName).GetComponent<ParticleSystem>();
        return;
    }

    #endregion Initialize
    #region Main
    void Start()
    {
        return;
    }

    void Update()
    {
        if (BaseUI == null)
            return;
        // Nothing runs until the slot core exists and reports that initialisation has finished.
        if (BaseUI.Slot == null || BaseUI.Slot.IsInitFinish == false)
            return;
        // bouns kind
        if (mKind > 7)
        {
            return;
        }

        if (mPlayIndex == B_Start)  // 出場
        {
            mPlayingTime -= Time.deltaTime;

            // The debut ends when the clip stops or when the 2.5 s timer from PlayAnim runs out,
            // whichever comes first.
            if (!mBosses[mKind - 1].isPlaying || mPlayingTime <= 0)
            {
                // Resets the body to its stored position and unit scale before the idle loop
                // starts.
                mBossesTrans[mKind - 1].localPosition = mBossesPos[mKind - 1];
                mBossesTrans[mKind - 1].localScale = new Vector3(1, 1, 1);

                PlayAnim(B_Idle);

                // 出場動畫結束，怪物能被打
                BaseUI.Slot.bIsCanATK = true;
            }
        }

        if (mPlayIndex == B_Hit)   // 受傷
        {
            mPlayingTime -= Time.deltaTime;

            // A hit ends after 1.5 s or when the clip stops, and the boss goes back to looping
            // idle.
            if (!mBosses[mKind - 1].isPlaying || mPlayingTime <= 0)
            {
                PlayAnim(B_Idle);
            }
        }

        if (mPlayIndex == B_Die)    // 消失
        {
            mPlayingTime -= Time.deltaTime;

            if (!mBosses[mKind - 1].isPlaying || mPlayingTime <= 0)
            {
                // mPlayIndex stays B_Die, so BossHide is called again each frame until another
                // PlayAnim changes the state.
                BossHide();
            }
        }

        // 光柱處理
        for (int iPos = 0; iPos < 2; ++iPos)
        {
            // A light object is switched off once its particles stop. The next ShowLightBall then
            // activates it instead of calling Play.
            if (mHitLight[iPos].gameObject.activeSelf && !mHitLight[iPos].isPlaying)
            {
                mHitLight[iPos].gameObject.SetActive(false);
            }
        }
    }
    #endregion Main

    #region Property
    public int BossKind
    {
        get { return mKind; }
    }

    // parent ui
    public TUI_MythSlot BaseUI
    {
        get { return (TUI_MythSlot)mUI; }
    }
    #endregion Property

    #region Function
    public void BossBefall()
    {
        BossHide();
        // Kinds of 0 or less only hide the bosses; bonus kinds above 7 are stored but not shown.
        if (BaseUI.Slot.BossInfo.Kind <= 0)
            return;

        // mKind is written before the range check, so kinds above 7 still reach BossKind and
        // Update's early return.
        mKind = BaseUI.Slot.BossInfo.Kind;

        if (mKind > 7)
            return;

        // Activates only the chosen boss, because BossHide turned all seven off first. The debut
        // then runs until Update switches to idle and sets bIsCanATK.
        mBosses[mKind - 1].gameObject.SetActive(true);
        PlayAnim(B_Start);
    }
    //  顯示Boss
    public void BossShow()
    {
        BossHide();
        if (BaseUI.Slot.BossInfo.Kind <= 0)
            return;

        mKind = BaseUI.Slot.BossInfo.Kind;

        if (mKind > 7)
            return;

        // Unlike BossBefall, this skips the debut and goes straight to idle, so no debut sound
        // plays.
        mBosses[mKind - 1].gameObject.SetActive(true);
        PlayAnim(B_Idle);
        mBossesTrans[mKind - 1].localPosition = mBossesPos[mKind - 1];
        mBossesTrans[mKind - 1].localScale = new Vector3(1, 1, 1);
    }

    // 隱藏Boss
    public void BossHide()
    {
        // Deactivates all seven models but leaves mKind and mPlayIndex unchanged.
        for (int iPos = 0; iPos < 7; ++iPos)
        {
            if (mBosses[iPos].gameObject.activeSelf)
            {
                mBosses[iPos].gameObject.SetActive(false);
            }
        }
    }

    // 光彈
    public void ShowLightBall(byte vKind)
    {
        // 1 uses light 0 with the normal attack sound, and 2 uses light 1 with the special attack
        // sound. Any other value does nothing.
        if (vKind == 1 || vKind == 2)
        {
            if (!mHitLight[vKind - 1].gameObject.activeSelf)
            {
                mHitLight[vKind - 1].gameObject.SetActive(true);
            }
            else
            {
                mHitLight[vKind - 1].Play();                
            }

            // Sound: 光彈出現
            if (vKind == 1)
                BaseUI.Slot.mAud_NormalATK.Play();
            else
                BaseUI.Slot.mAud_SpecialATK.Play();
        }
    }

    public void HitBoss(byte vKind)
    {
        // The light and its sound play even while the debut runs, but PlayAnim drops the hit clip
        // in that state.
        ShowLightBall(vKind);

        PlayAnim(B_Hit);
    }

    public void PlayAnim(int vIndex)
    {
        // Guards every mKind - 1 index below. Kinds 0 or less, or above 7, change neither the clip
        // nor mPlayIndex.
        if (mKind <= 0 || mKind > 7)
            return;

        switch (vIndex)
        {
            case B_Start:
                mBosses[mKind - 1].wrapMode = WrapMode.Once;
                // Timer values: debut 2.5 s, idle 0 (looping, no countdown), hit 1.5 s, die 2 s.
                mPlayingTime = 2.5f;

                // sound: Boss Debut
                BaseUI.Slot.mAud_BossDebut[mKind - 1].Play();
                break;

            case B_Idle:
                mBosses[mKind - 1].wrapMode = WrapMode.Loop;
                mPlayingTime = 0;
                break;

            case B_Hit: 
                // Returns before mPlayIndex is set, so the debut continues and no hit sound plays.
                if (mPlayIndex == B_Start)
                    return;

                mBosses[mKind - 1].wrapMode = WrapMode.Once;
                mPlayingTime = 1.5f;

                // sound: Boss受傷
                BaseUI.Slot.mAud_BossHit[mKind - 1].Play();
                break;

            case B_Die:
                mBosses[mKind - 1].wrapMode = WrapMode.Once;
                mPlayingTime = 2;

                // sound: Boss消失
                BaseUI.Slot.mAud_BossDie[mKind - 1].Play();
                break;

            default:
                break;
        };

        mPlayIndex = vIndex;
        // For example, mKind 5 with B_Idle plays "NPC_05_IDLE_A" on boss index 4.
        string AnimName = string.Format(BossActName[mPlayIndex], mKind.ToString("00"));
        mBosses[mKind - 1].Play(AnimName);
    }

    /// <summary>
    /// 檢查是否雙倍打擊
    /// </summary>
    private bool IsPrizeDouble()
    {
        // Passes the check on to the slot core.
        return BaseUI.Slot.IsPrizeDouble();
    }
    #endregion Function
}
