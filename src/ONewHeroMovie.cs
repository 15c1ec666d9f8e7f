/*
 * Plays a sequence of hero clips for a slot game and decides when each spin's clip cycle is over.
 * Awake gets the hero slot UI, adds an audio source and a trigger collider, creates a TNewMovie
 * data helper and starts loading a bonus panel. Start plays the looping "Hero" clip and loads the
 * video data. Each frame Update_Movie uses a play-time counter to pick the next clip from the
 * owning slot's VideoData, based on the slot's Stage and Mode, and plays it through DoPlay and the
 * Play coroutine. EndThisCycle tells it when to call the slot's DoReset. The Slot property must be
 * set before Init or Update run, because both use mSlot without a null check.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class ONewHeroMovie : MonoBehaviour
{
    /// <summary>
    /// Read only through GetUI, which LoadAllVideoAudio uses to get the game type for the audio
    /// bundle path.
    /// </summary>
    TUI_NewHeroSlot mUI;
    /// <summary>
    /// Set by Play only after the clip has loaded. DoPlay compares mName with the requested name to
    /// avoid restarting the same clip.
    /// </summary>
    string mPath = string.Empty;
    string mName = string.Empty;

    /// <summary>
    /// Owning slot. It supplies Stage, Mode, VideoData and BalanceEnd to the clip-sequencing logic
    /// and receives DoEffect and DoReset calls.
    /// </summary>
    ONewHeroSlot mSlot;

    public ONewHeroSlot Slot
    {
        get { return this.mSlot; }
        set { this.SetSlot(value); }
    }

    /// <summary>
    /// Sound source added in Awake. Play loads each clip's AudioClip into it, and Update_Audio
    /// mirrors its state into the A* fields.
    /// </summary>
    TAudio mAudio;
    bool mMIsPlaying;
    bool mMIsLoop;

    /// <summary>
    /// When false, Play exits at once, so no clip starts or changes.
    /// </summary>
    bool mIsPlay = true;
    /// <summary>
    /// Starts true. Play clears it whenever the slot's stage is not Off.
    /// </summary>
    bool mIsFinish = true;

    public string Path
    {
        get { return this.mPath; }
    }

    public string Name
    {
        get { return this.mName; }
    }

    public float CanBalanceTimer
    {
        get { return mCanBalanceTimer; }
        set { this.SetBalanceTime(value); }
    }

    public double Length
    {
        // Constant 1, so assigning Length to CanBalanceTimer stores 1 / 1.2 ≈ 0.833 seconds.
        get { return 1f; }
    }

    public bool MIsPlaying
    {
        get { return this.mMIsPlaying; }
    }

    public bool MIsLoop
    {
        get { return this.mMIsLoop; }
    }

    bool mAIsPlaying;
    bool mAIsLoop;

    /// <summary>
    /// Set when the last StopBar3 clip is chosen, or once by CheckCanChange when StopBar3 has at
    /// most one clip.
    /// </summary>
    bool mCanStartTimer;
    /// <summary>
    /// Gate for EndThisCycle: the cycle cannot end on the normal path until this is true.
    /// ChangeMovie (last StopBar3 clip) and ChangeBonusMovie (last Bet clip) set it.
    /// </summary>
    bool mAllMovieIsEnd;
    bool mMovieEnd;

    AudioClip mAClip;

    public bool AIsPlaying
    {
        get { return this.mAIsPlaying; }
    }

    public bool AIsLoop
    {
        get { return this.mAIsLoop; }
    }

    public AudioClip AClip
    {
        get { return this.mAClip; }
    }

    public bool IsPlay
    {
        get { return this.mIsPlay; }
        set { this.SetIsPlay(value); }
    }

    public bool IsFinish
    {
        get { return mIsFinish; }
        set { this.mIsFinish = value; }
    }

    public bool IsBonus
    {
        get { return this.mIsBonus; }
        set { this.SetIsBonus(value); }
    }

    public bool CanStartTimer
    {
        get { return this.mCanStartTimer; }
        set { this.mCanStartTimer = value; }
    }

    public bool AllMovieIsEnd
    {
        get { return this.mAllMovieIsEnd; }
        set { this.mAllMovieIsEnd = value; }
    }

    public bool MovieEnd
    {
        get { return this.mMovieEnd; }
    }

    /// <summary>
    /// Selects the Movie_512 folder instead of Movie_256 for the opening clip in Start.
    /// </summary>
    bool mIsHigh;
    /// <summary>
    /// Toggled by OnClick to choose which of the two scale and position targets to tween to.
    /// </summary>
    bool mIsBig;

    bool mIsBonus;

    public OUINum BonusCount
    {
        get { return mBonusCount; }
        set { this.mBonusCount = value; }
    }

    public OUINum BonusMoney
    {
        get { return mBonusMoney; }
        set { this.mBonusMoney = value; }
    }

    public OUINum BonusStatus1
    {
        get { return mBonusStatus1; }
        set { this.mBonusStatus1 = value; }
    }

    public OUINum BonusStatus2
    {
        get { return mBonusStatus2; }
        set { this.mBonusStatus2 = value; }
    }

    TNewMovie mMovie;

    /// <summary>
    /// True once Play has finished loading a clip. Cleared when a stage change picks the next clip.
    /// </summary>
    bool mMovieStart;
    /// <summary>
    /// Counts idle seconds while nothing plays. Update_Movie stops adding to it once it reaches 1.
    /// </summary>
    float mStopTimer;
    float mCanBalanceTimer;

    /// <summary>
    /// Seconds spent in StopBar3, counted by EndThisCycle up to 15. At 15 it forces the cycle to
    /// end.
    /// </summary>
    float mSaveTimer;

    OUINum mBonusCount;
    OUINum mBonusMoney;
    OUINum mBonusStatus1;
    OUINum mBonusStatus2;

    GameObject mBonusObj;

    /// <summary>
    /// Index of the current clip within the active stage's sequence. It is cast to int and compared
    /// with the VideoData clip counts.
    /// </summary>
    eHeroMovieStage mMovieStage;

    public eHeroMovieStage MovieStage
    {
        get { return this.mMovieStage; }
        set { this.SetMovieStage(value); }
    }

    public float StopTimer
    {
        get { return this.mStopTimer; }
    }

    public bool MovieStart
    {
        get { return this.mMovieStart; }
    }

    /// <summary>
    /// Clip name to AudioClip map, filled by LoadAllVideoAudio and read by LoadVideoAudio.
    /// </summary>
    Dictionary<string, AudioClip> mAudClip_Dict;

    /// <summary>
    /// Play resets this to 0. A stage change sets it to -2, which keeps it below the 0.1 and 0.2
    /// thresholds in Update_Movie until the started Play coroutine resets it.
    /// </summary>
    float mMoviePlayTime;

    public float MoviePlayTime
    {
        get { return this.mMoviePlayTime; }
        set { this.mMoviePlayTime = value; }
    }

    public float SaveTimer
    {
        get { return this.mSaveTimer; }
    }

    void Awake()
    {
        this.mUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        this.mAudio = GameInfo.AudioMgr.Add(this.gameObject, eAudio.Sound);
        this.mAudio.playOnAwake = false;
        this.mAudio.loop = false;
        // As a trigger, the collider does not block physics but lets the object receive clicks for
        // OnClick.
        BoxCollider vCollider = this.gameObject.AddComponent<BoxCollider>();
        vCollider.isTrigger = true;
        this.mMovie = new TNewMovie(this);
        // Runs on the shared coroutine manager rather than this MonoBehaviour.
        GameInfo.CoroutineMgr.StartCoroutine(this.Init());
    }

    void Start()
    {
        this.SetShader();
        if (mIsHigh)
        {
            // The boolean makes the opening "Hero" clip loop.
            GameInfo.CoroutineMgr.StartCoroutine(this.Play(Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Movies/Movie_512/", "Hero", true));
        }
        else
        {
            GameInfo.CoroutineMgr.StartCoroutine(this.Play(Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Movies/Movie_256/", "Hero", true));
        }
        // Loads the data that the GetVideo* lookups below read.
        GameInfo.CoroutineMgr.StartCoroutine(this.mMovie.LoadData());
    }

    void Update()
    {
        this.Update_Movie();
        this.Update_Audio();
    }

    void OnDestroy()
    {
        // Releases the movie helper and audio source. The clip map is cleared only if
        // LoadAllVideoAudio built it.
        this.mMovie.Free();
        this.mAudio.Free();
        if (this.mAudClip_Dict != null)
        {
            this.mAudClip_Dict.Clear();
            this.mAudClip_Dict = null;
        }
    }

    void OnClick()
    {
        // Each click flips between the large and small layouts, tweening scale and position over 1
        // second from wherever the object is now.
        if (this.mIsBig)
        {
            this.mIsBig = false;
            TweenScale.Begin(this.gameObject, 1.0f, new Vector3(0.63f, 1, 0.37f));
            TweenPosition.Begin(this.gameObject, 1.0f, new Vector3(-0.0001f, 7.251756f, 1));
        }
        else
        {
            this.mIsBig = true;
            TweenScale.Begin(this.gameObject, 1.0f, new Vector3(1.08f, 1, 0.5f));
            TweenPosition.Begin(this.gameObject, 1.0f, new Vector3(0.0f, 7.45f, 1));
        }
    }

    IEnumerator Init()
    {
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/UIs/Panels/";
        // Waits for the bundle to load before using vObj.Obj. A failed load leaves Obj null, and
        // the panel setup below is skipped.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Bonus", vObj, true));
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            // Setting transform.parent keeps the world pose, so the prefab's local position,
            // rotation and scale are saved first and restored after reparenting.
            Vector3 vPosition = vObject.transform.localPosition;
            Vector3 vRotate = vObject.transform.localEulerAngles;
            Vector3 vScale = vObject.transform.localScale;
            vObject.transform.parent = this.transform;
            vObject.transform.localPosition = vPosition;
            vObject.transform.localEulerAngles = vRotate;
            vObject.transform.localScale = vScale;

            // Each Find assumes the named child exists in the Panel_Bonus prefab. A missing one
            // throws on .gameObject.
            this.mBonusCount = vObject.transform.Find("Count/Num").gameObject.AddComponent<OUINum>();
            this.mBonusMoney = vObject.transform.Find("Money/Num").gameObject.AddComponent<OUINum>();
            this.mBonusStatus1 = vObject.transform.Find("Status/Num1").gameObject.AddComponent<OUINum>();
            this.mBonusStatus2 = vObject.transform.Find("Status/Num2").gameObject.AddComponent<OUINum>();

            this.mBonusCount.Init("number_0", eNumKind.ALL, -2, 0);
            this.mBonusMoney.Init("number_0", eNumKind.ALL, -2, 0);
            this.mBonusStatus1.Init("number_0", eNumKind.ALL, -2, 0);
            this.mBonusStatus2.Init("number_0", eNumKind.ALL, -2, 0);

            // mBonusObj being non-null is what later allows SetIsBonus to work.
            this.mBonusObj = this.transform.Find("Panel_Bonus").gameObject;

            // The panel starts hidden. SetIsBonus shows it.
            vObject.SetActive(false);
        }
        vObj.Dispose();
        vObj = null;

        // Set whether or not the panel loaded, so the slot is not left waiting on a failed load.
        this.Slot.InitFinish = true;
    }

    void Update_Movie()
    {
        // A change is tried when the current clip has stopped after at least 0.1 seconds, or when
        // the counter passes 5. Bonus modes use only the Bet sequence, through ChangeBonusMovie.
        if ((!this.mMIsPlaying && this.mMoviePlayTime >= 0.1f) || this.mMoviePlayTime > 5)
        {
            if (!this.CheckIsBonus())
            {
                this.ChangeMovie();
            }
            else if (this.CheckIsBonus() || this.CheckOnlyBetMovie())
            {
                this.ChangeBonusMovie();
            }
        }
        if (this.mMIsPlaying)
        {
            // Counts time only while a clip plays. The -2 set after a stage change stays in place
            // until Play resets the counter to 0.
            this.mMoviePlayTime = this.mMoviePlayTime + Time.deltaTime;
        }
        // Idle fallback: nothing playing and the counter at or below 0.1. Example: after about 1
        // second of idling (≈60 frames at 60 fps), mStopTimer reaches 1 and the counter jumps to
        // 0.2.
        if (!this.mMIsPlaying && this.mMoviePlayTime <= 0.1f && this.mStopTimer < 1f)
        {
            this.mStopTimer = this.mStopTimer + Time.deltaTime;
            if (this.mStopTimer >= 1f)
            {
                // 0.2 meets the next frame's change condition (≥0.1, not playing) and the
                // end-of-cycle check just below.
                this.mMoviePlayTime = 0.2f;
            }
        }

        if (this.mMoviePlayTime >= 0.2f) 
        {
            // Evaluated every frame once the counter reaches 0.2, so EndThisCycle's own timers
            // also advance only while that holds.
            if (this.EndThisCycle())
            {
                this.mSlot.DoReset();
            }
        }
    }

    void Update_Audio()
    {
        if (this.mAudio == null)
        {
            return;
        }
        // Copies the source state into fields so that the public getters expose the latest frame's
        // values.
        this.mAIsPlaying = this.mAudio.isPlaying;
        this.mAIsLoop = this.mAudio.loop;
        this.mAClip = this.mAudio.clip;
    }

    void CheckAchievement(string vName)
    {
        // Checks the current clip name in mName; the vName argument is not read. More than one
        // achievement mark can be checked for one name.
        if (mName == "SS004")
        {
            GameInfo.AchievementMgr.CheckAchievementByMark(43);
        }
        if (mName == "CT018")
        {
            GameInfo.AchievementMgr.CheckAchievementByMark(47);
        }
        if (mName == "ST018")
        {
            GameInfo.AchievementMgr.CheckAchievementByMark(48);
        }
        if (mName == "GT018")
        {
            GameInfo.AchievementMgr.CheckAchievementByMark(49);
        }
    }

    public rHeroVideoData GetVideoData(ushort vVideoID, eHeroMode vMode, eHeroScene vScene, byte vStatus1, byte vStatus2, eHeroEnding vEnding, eHeroMode vNextMode)
    {
        // In ANY7 and HERO modes any given ID is ignored, and the clip is always resolved by
        // story.
        if (vMode == eHeroMode.ANY7 || vMode == eHeroMode.HERO)
        {
            vVideoID = 0;
        }
        // A non-zero ID goes straight to an ID lookup and skips story resolution.
        if (vVideoID != 0)
        {
            return this.mMovie.GetVideoDataByID(vVideoID);
        }
        byte vStoryID = this.GetVideoStoryID(vMode, vScene, vStatus1, vStatus2, vEnding, vNextMode);
        GameInfo.DebugMsg(string.Format("Mode: {0} Scene: {1} Get StoryID: {2}", vMode.ToString(), vScene.ToString(), vStoryID));
        // Story 0 means no match, and the caller gets a new default rHeroVideoData instead of a
        // lookup result.
        if (vStoryID == 0)
        {
            return new rHeroVideoData();
        }
        return this.mMovie.GetVideoDataByStory(vStoryID, vMode, vStatus1, vStatus2);
    }

    /// <summary>
    /// The Get* methods below only forward to the TNewMovie helper created in Awake.
    /// </summary>
    public ushort GetVideoID(int vRateIndex, byte vStoryID, byte vOrigin)
    {
        return this.mMovie.GetVideoID(vRateIndex, vStoryID, vOrigin);
    }

    public rHeroVideoData GetFixVideoData(ushort vID, eHeroPrize vPrize, eHeroScene vScene, byte vStory)
    {
        return this.mMovie.GetFixVideoData(vID, vPrize, vScene, vStory);
    }

    public byte GetVideoStoryID(eHeroMode vMode, eHeroScene vScene, byte vStatus1, byte vStatus2, eHeroEnding vEnding, eHeroMode vNextMode)
    {
        return this.mMovie.GetVideoStoryID(vMode, vScene, vStatus1, vStatus2, vEnding, vNextMode);
    }

    public byte GetVideoCycle(eHeroMode vMode, eHeroScene vScene, byte vStoryID)
    {
        return this.mMovie.GetVideoCycle(vMode, vScene, vStoryID);
    }

    void SetSlot(ONewHeroSlot vSlot)
    {
        this.mSlot = vSlot;
    }

    void SetShader()
    {
    }

    void SetIsPlay(bool vIsPlay)
    {
        this.mIsPlay = vIsPlay;
    }

    void SetIsBonus(bool vIsBonus)
    {
        // Ignored until Init has built the bonus panel, so an early call leaves mIsBonus
        // unchanged.
        if (this.mBonusObj == null)
        {
            return;
        }
        // Repeating the current value does nothing, so the panel's active state is only changed on
        // a real change.
        if (this.mIsBonus == vIsBonus)
        {
            return;
        }
        this.mIsBonus = vIsBonus;
        this.transform.Find("Panel_Bonus").gameObject.SetActive(vIsBonus);
    }

    public IEnumerator Play(string vPath, string vName, bool vIsLoop = false)
    {
        // Each early exit leaves mName, the counters and mMovieStart untouched.
        if (!this.mIsPlay)
        {
            yield break;
        }
        if (this.mAudio == null)
        {
            yield break;
        }
        // Existence is checked on the .ogv file, but the clip is loaded as audio. A missing file
        // falls back to the "none" clip. The name check stops that fallback from calling itself
        // again when "none" is also missing.
        if (!File.Exists(vPath + vName + ".ogv"))
        {
            if (vName != "none")
            {
                DoPlay("none", false);
            }
            yield break;
        }
        TResObject vObj = new TResObject();
        // Waits for the load. Until it completes, the previous name, counters and audio keep
        // playing.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAudioMP3(vPath, vName, vObj));
        this.mPath = vPath;
        // Trim strips '@' only from both ends, so "@SS001@" becomes "SS001" and inner characters
        // stay.
        this.mName = vName.Trim(new char[] { '@' });
        this.CheckAchievement(this.mName);
        // Each listed clip name triggers one DoEffect with a language-suffixed item name and the
        // same two numeric arguments.
        if(this.mName == "SS001")
        {
            this.mSlot.DoEffect(1, "Item_Hero004" + GameInfo.RoleMgr.LanguageString , 1.1f);
        }
        if (this.mName == "SS002")
        {
            this.mSlot.DoEffect(1, "Item_Hero007" + GameInfo.RoleMgr.LanguageString, 1.1f);
        }
        if (this.mName == "SS003")
        {
            this.mSlot.DoEffect(1, "Item_Hero003" + GameInfo.RoleMgr.LanguageString, 1.1f);
        }
        if (this.mName == "SS004")
        {
            this.mSlot.DoEffect(1, "Item_Hero006" + GameInfo.RoleMgr.LanguageString, 1.1f);
        }
        if (this.mName == "SS005")
        {
            this.mSlot.DoEffect(1, "Item_Hero002" + GameInfo.RoleMgr.LanguageString, 1.1f);
        }
        // The old clip is stopped even if the new load returned nothing. In that case the source
        // is left with no clip.
        this.mAudio.Stop();
         if (this.mSlot.Stage != eHeroSlotStage.Off)
        {
            this.IsFinish = false;
        }
        // The loop flag is applied only when a clip was loaded.
        if (vObj.Obj != null)
        {
            this.mAudio.clip = vObj.Obj as AudioClip;
            this.mAudio.loop = vIsLoop;
            this.mAudio.Play();
        }
        else
        {
            this.mAudio.clip = null;
        }
        vObj.Dispose();
        vObj = null;
        // Zeroing both counters restarts the change and idle timing in Update_Movie for the new
        // clip.
        this.mMoviePlayTime = 0;
        this.mStopTimer = 0;

        this.mMovieStart = true;
    }

    public void DoPlay(string vName, bool vIsLoop = false)
    {
        // Always uses the Movie_256 folder, whatever mIsHigh chose in Start.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HeroSlot/Movies/Movie_256/";
        // mName changes only when a Play load finishes, so two DoPlay calls with the same new name
        // before then both start Play.
        if (this.mName == vName)
        {
            return;
        }
        GameInfo.CoroutineMgr.StartCoroutine(this.Play(vPath, vName, vIsLoop));
    }

    void ChangeMovie()
    {
        if (!CheckCanChange())
        {
            return;
        }

        string vName = string.Empty;
        bool vIsLoop = false;

        // Each stage case follows the same pattern. It needs more than one clip and a current
        // index that has not passed the last one. It then advances mMovieStage, takes the loop
        // flag from that stage's Play field only for the last clip, and plays the clip named for
        // the new index.
        switch (this.mSlot.Stage)
        {
            case eHeroSlotStage.Bet:
                if (this.mSlot.VideoData.Bet1Count <= 1)
                {
                    return;
                }
                // With Bet1Count 3, the last index is 2, so that step loops when Play1 is
                // non-zero. Earlier clips play once.
                if (this.mSlot.VideoData.Bet1Count - 1 < (int)this.mMovieStage)
                {
                    return;
                }
                this.mMovieStart = false;
                this.mMovieStage = this.mMovieStage + 1;
                if (this.mSlot.VideoData.Bet1Count - 1 == (int)this.mMovieStage)
                {
                    vIsLoop = Convert.ToBoolean(this.mSlot.VideoData.Play1);
                }
                if (this.mMovieStage == eHeroMovieStage.Stage1)
                {
                    vName = this.mSlot.VideoData.Bet2;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage2)
                {
                    vName = this.mSlot.VideoData.Bet3;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage3)
                {
                    vName = this.mSlot.VideoData.Bet4;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage4)
                {
                    vName = this.mSlot.VideoData.Bet5;
                }
                if (vName != string.Empty || vName != null)
                {
                    this.DoPlay(vName, vIsLoop);
                    // -2 blocks Update_Movie from starting another change while the new clip
                    // loads.
                    this.mMoviePlayTime = -2f;
                }
                break;
            case eHeroSlotStage.StartUp:
                if (this.mSlot.VideoData.StartupCount <= 1)
                {
                    return;
                }
                if (this.mSlot.VideoData.StartupCount - 1 < (int)this.mMovieStage)
                {
                    return;
                }
                this.mMovieStage = this.mMovieStage + 1;
                this.mMovieStart = false;
                if (this.mSlot.VideoData.StartupCount - 1 == (int)this.mMovieStage)
                {
                    vIsLoop = Convert.ToBoolean(this.mSlot.VideoData.Play2);
                }
                if (this.mMovieStage == eHeroMovieStage.Stage1)
                {
                    vName = this.mSlot.VideoData.Startup2;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage2)
                {
                    vName = this.mSlot.VideoData.Startup3;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage3)
                {
                    vName = this.mSlot.VideoData.Startup4;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage4)
                {
                    vName = this.mSlot.VideoData.Startup5;
                }
                if (vName != string.Empty || vName != null)
                {
                    this.DoPlay(vName, vIsLoop);
                    this.mMoviePlayTime = -2f;
                }
                break;
            case eHeroSlotStage.StopBar1:
                if (this.mSlot.VideoData.Stop1Count <= 1)
                {
                    return;
                }
                if (this.mSlot.VideoData.Stop1Count - 1 < (int)this.mMovieStage)
                {
                    return;
                }
                this.mMovieStage = this.mMovieStage + 1;
                this.mMovieStart = false;
                if (this.mSlot.VideoData.Stop1Count - 1 == (int)this.mMovieStage)
                {
                    vIsLoop = Convert.ToBoolean(this.mSlot.VideoData.Play3);
                }
                if (this.mMovieStage == eHeroMovieStage.Stage1)
                {
                    vName = this.mSlot.VideoData.Stop1_2;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage2)
                {
                    vName = this.mSlot.VideoData.Stop1_3;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage3)
                {
                    vName = this.mSlot.VideoData.Stop1_4;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage4)
                {
                    vName = this.mSlot.VideoData.Stop1_5;
                }
                if (vName != string.Empty)
                {
                    this.DoPlay(vName, vIsLoop);
                    this.mMoviePlayTime = -2f;
                }
                break;
            case eHeroSlotStage.StopBar2:
                if (this.mSlot.VideoData.Stop2Count <= 1)
                {
                    return;
                }
                if (this.mSlot.VideoData.Stop2Count - 1 < (int)this.mMovieStage)
                {
                    return;
                }
                this.mMovieStage = this.mMovieStage + 1;
                this.mMovieStart = false;
                if (this.mSlot.VideoData.Stop2Count - 1 == (int)this.mMovieStage)
                {
                    vIsLoop = Convert.ToBoolean(this.mSlot.VideoData.Play4);
                }
                if (this.mMovieStage == eHeroMovieStage.Stage1)
                {
                    vName = this.mSlot.VideoData.Stop2_2;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage2)
                {
                    vName = this.mSlot.VideoData.Stop2_3;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage3)
                {
                    vName = this.mSlot.VideoData.Stop2_4;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage4)
                {
                    vName = this.mSlot.VideoData.Stop2_5;
                }
                if (vName != string.Empty)
                {
                    this.DoPlay(vName, vIsLoop);
                    this.mMoviePlayTime = -2f;
                }
                break;
            case eHeroSlotStage.StopBar3:
                if (this.mSlot.VideoData.Stop3Count <= 1 )
                {
                    return;
                }
                // Compares against Stop3Count itself rather than Stop3Count - 1 as the other
                // stages do.
                if (this.mSlot.VideoData.Stop3Count < (int)this.mMovieStage)
                {
                    return;
                }
                this.mMovieStage = this.mMovieStage + 1;
                this.mMovieStart = false;
                if (this.mSlot.VideoData.Stop3Count - 1 == (int)this.mMovieStage)
                {
                    vIsLoop = Convert.ToBoolean(this.mSlot.VideoData.Play5);

                    // Reaching the last StopBar3 clip lets EndThisCycle finish once the balance is
                    // done.
                    this.mCanStartTimer = true;
                    this.mAllMovieIsEnd = true;
                }
                if (this.mMovieStage == eHeroMovieStage.Stage1)
                {
                    vName = this.mSlot.VideoData.Stop3_2;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage2)
                {
                    vName = this.mSlot.VideoData.Stop3_3;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage3)
                {
                    vName = this.mSlot.VideoData.Stop3_4;
                }
                else if (this.mMovieStage == eHeroMovieStage.Stage4)
                {
                    vName = this.mSlot.VideoData.Stop3_5;
                }
                if (vName != string.Empty)
                {
                    this.DoPlay(vName, vIsLoop);
                    if (this.mSlot.VideoData.Stop3Count - 1 == (int)this.mMovieStage)
                    {
                        // Trace through SetBalanceTime: Length 1 gives 0.833, then the <1 check
                        // sets 1, which again gives 0.833. For a loop, 1.5 gives 1.25, which
                        // stays.
                        this.CanBalanceTimer = (float)Length;
                        if (vIsLoop == true)
                        {
                            this.CanBalanceTimer = 1.5f;
                        }
                        if (this.CanBalanceTimer < 1f)
                        {
                            this.CanBalanceTimer = 1f;
                        }
                    }
                    this.mMoviePlayTime = -2f;
                }
                break;
        }
    }

    void SetMovieStage(eHeroMovieStage vStage)
    {
        this.mMovieStage = vStage;
    }

    bool CheckCanChange()
    {
        // With at most one StopBar3 clip there is nothing to advance. The balance timer is started
        // once (≈0.833 seconds) and every change is refused.
        if (this.mSlot.VideoData.Stop3Count <= 1 && mSlot.Stage == eHeroSlotStage.StopBar3)
        {
            if (!this.mCanStartTimer)
            {
                this.mCanStartTimer = true;
                this.CanBalanceTimer = (float)Length;
            }
            return false;
        }
        // No change while the current clip plays, so clips are not cut off mid-play.
        if (this.mMIsPlaying)
        {
            return false;
        }    
        else
        {
            return true;
        }
    }

    public void Reset()
    {
        // Clears the per-cycle flags and timers. mMovieStage, mMoviePlayTime and mStopTimer are
        // not touched here.
        this.mCanStartTimer = false;
        this.mMovieStart = false;
        this.mAllMovieIsEnd = false;
        this.mMovieEnd = false;
        this.mCanBalanceTimer = 0;
        this.mSaveTimer = 0;
    }

    bool CheckIsBonus()
    {
        // Only BIGBONUS, CRAZYBONUS and SUPERBONUS count as bonus. Every other mode uses the
        // stage-based ChangeMovie.
        if (this.mSlot.Mode == eHeroMode.BIGBONUS)
        {
            return true;
        }
        if (this.mSlot.Mode == eHeroMode.CRAZYBONUS)
        {
            return true;
        }
        if (this.mSlot.Mode == eHeroMode.SUPERBONUS)
        {
            return true;
        }
        return false;
    }

    void ChangeBonusMovie()
    {
        // Same step pattern as ChangeMovie's Bet case. Here reaching the last Bet clip also sets
        // mAllMovieIsEnd, so a bonus cycle can end on the Bet sequence.
        if (!CheckCanChange())
        {
            return;
        }

        string vName = string.Empty;
        bool vIsLoop = false;

        if (this.mSlot.VideoData.Bet1Count <= 1)
        {
            return;
        }
        if (this.mSlot.VideoData.Bet1Count - 1 < (int)this.mMovieStage)
        {
            return;
        }
        this.mMovieStage = this.mMovieStage + 1;
        this.mMovieStart = false;
        if (this.mSlot.VideoData.Bet1Count - 1 == (int)this.mMovieStage)
        {
            vIsLoop = Convert.ToBoolean(this.mSlot.VideoData.Play1);
            this.mAllMovieIsEnd = true;
        }
        if (this.mMovieStage == eHeroMovieStage.Stage1)
        {
            vName = this.mSlot.VideoData.Bet2;
        }
        else if (this.mMovieStage == eHeroMovieStage.Stage2)
        {
            vName = this.mSlot.VideoData.Bet3;
        }
        else if (this.mMovieStage == eHeroMovieStage.Stage3)
        {
            vName = this.mSlot.VideoData.Bet4;
        }
        else if (this.mMovieStage == eHeroMovieStage.Stage4)
        {
            vName = this.mSlot.VideoData.Bet5;
        }
        if (vName != string.Empty || vName != null)
        {
            this.DoPlay(vName, vIsLoop);
            this.mMoviePlayTime = -2f;
        }
    }

    /// <summary>
    /// True only when Bet has more than one clip and the Startup and all three Stop counts are
    /// zero.
    /// </summary>
    bool CheckOnlyBetMovie()
    {
        if (this.mSlot.VideoData.Bet1Count <= 1)
        {
            return false;
        }
        if (this.mSlot.VideoData.StartupCount > 0)
        {
            return false;
        }
        if (this.mSlot.VideoData.Stop1Count > 0)
        {
            return false;
        }
        if (this.mSlot.VideoData.Stop2Count > 0)
        {
            return false;
        }
        if (this.mSlot.VideoData.Stop3Count > 0)
        {
            return false;
        }
        return true;
    }

    //判斷是否每種循環都結束了(不一定有播完)
    public bool EndThisCycle() 
    {
        // Only StopBar3 can end a cycle. In any other stage this returns false without touching
        // the timers.
        if (this.mSlot.Stage != eHeroSlotStage.StopBar3)
        {
            return false;
        }
        //循環跑太久，click退出可能 Balance 沒完成
        if (this.mSaveTimer < 15)
        {
            // Grows by one frame's time per call until it reaches 15. From then on every call
            // returns true, whatever the other flags are.
            this.mSaveTimer = this.mSaveTimer + Time.deltaTime;
        }
        else
        {
            return true;
        }
    
        if (!this.mAllMovieIsEnd)
        {
            return false;
        }
        if (!this.mSlot.BalanceEnd)
        {
            return false;
        }   
        // A one-shot clip still playing holds the cycle open until it stops.
        if (this.mMIsPlaying && !this.mMIsLoop)
        {
            return false;
        }
        else if(this.MIsPlaying && this.mMIsLoop)
        {
            // A looping clip would never stop, so the balance timer counts down instead, capped at
            // 1.5. Example: at 0.833, about 50 frames at 60 fps pass before it goes below zero.
            mCanBalanceTimer = mCanBalanceTimer - Time.deltaTime;

            if (mCanBalanceTimer > 1.5f)
            {
                mCanBalanceTimer = 1.5f;
            }
            if (mCanBalanceTimer < 0 && this.mSlot.BalanceEnd)
            {
                return true;
            }
            return false;
        }
        // Reached when no clip is playing and the balance is done.
        return true;
    }

    void SetBalanceTime(float vTime)
    {
        // Divides by 1.2, then caps at 1.5. For example 1 becomes 0.833, 1.5 becomes 1.25, and 3
        // becomes 2.5, which is cut to 1.5.
        float vSpeed = 1.2f;

        this.mCanBalanceTimer = vTime / vSpeed;

       if (this.mCanBalanceTimer > 1.5f)
       {
           this.mCanBalanceTimer = 1.5f;
       }
    }

    #region(FIX BUG)

    TUI_NewHeroSlot GetUI()
    {
        return this.mUI;
    }

    IEnumerator LoadAllVideoAudio(string vName)
    {
        TResObject vObject = new TResObject();

        string vPath = Const_Common.GetGameBundle(this.GetUI().GameType, eBundleKind.Audio);

        // Runs on this MonoBehaviour, so it stops if the object is disabled or destroyed.
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));

        if (vObject.Objs != null)
        {
            // Rebuilt from scratch on each successful load. Dictionary.Add throws if two loaded
            // assets share a name.
            this.mAudClip_Dict = new Dictionary<string, AudioClip>();
            this.mAudClip_Dict.Clear();
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                this.mAudClip_Dict.Add(vObject.Objs[i].name, vObject.Objs[i] as AudioClip);
            }
        }
        vObject.Dispose();
        vObject = null;
    }

    IEnumerator LoadVideoAudio(string vName, TResObject vObj)
    {
        // LoadAllVideoAudio must have built the map first. An unknown name leaves vObj.Obj
        // unchanged.
        if (!this.mAudClip_Dict.ContainsKey(vName))
        {
            yield break;
        }

        vObj.Obj = this.mAudClip_Dict[vName];
    }
    #endregion(FIX BUG)
}
