/*
 * Sequences race commentary clips for the horse-race screen, one clip at a time. SetAudioRandom
 * picks one row of Const_HorseRace.AudioPartKind for each race status. Setting AudioStatus
 * restarts playback at the start of that status's row. Each frame, Update first records whether
 * the AudioSource is playing, then UpdateAudio takes the next kind from the row and turns it into
 * a clip name and folder. It then starts the PlayAudio coroutine, which loads and plays the clip
 * and clears mToPlayAudio so the next kind can follow.
 */
using System.Collections;
using UnityEngine;

public class OHorseRaceAudio : MonoBehaviour
{
    //base
    private bool mStartPlayAudio = false;
    private bool mIsPlay = false;
    private bool mToPlayAudio = false;
    private int mAudioPartCount = 0;
    private int mAudioPlayIndex = 0;
    /// <summary>
    /// Indexed by (int)eHorseRaceAudioStatus; each entry is a row index into
    /// Const_HorseRace.AudioPartKind, filled by SetAudioRandom and zeroed by Reset.
    /// </summary>
    private int[] mAudioRandomOrder = null;
    private TUI_HorseRace mUI = null;
    private TAudio mAudio = null;
    private eHorseRaceAudioStatus mAudioStatus = eHorseRaceAudioStatus.None;
    /// <summary>
    /// The setter does more than store the value: it rewinds the play index and restarts the
    /// sequence, even when the same status is assigned again.
    /// </summary>
    public eHorseRaceAudioStatus AudioStatus
    {
        get
        {
            return mAudioStatus;
        }
        set
        {
            SetAudioStatus(value);
        }
    }
    private void Awake()
    {
        mUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
        mAudio = GameInfo.AudioMgr.Add(this.gameObject, eAudio.Sound);
        mAudio.playOnAwake = false;
        mAudio.loop = false;
        // Sized by Const_HorseRace.AudioCount, so every status cast to int must be below that
        // count.
        mAudioRandomOrder = new int[Const_HorseRace.AudioCount];
    }
    private void Start()
    {

    }
    private void Update()
    {
        UpdateAudioStatus();
        UpdateAudio();
    }
    /// <summary>
    /// mIsPlay is refreshed only while a sequence is active; it is read by both UpdateAudio and
    /// PlayAudio, and Update calls this first so those checks see this frame's state.
    /// </summary>
    private void UpdateAudioStatus()
    {
        if (!mStartPlayAudio)
            return;
        if (mAudio == null)
            return;
        mIsPlay = mAudio.isPlaying;
    }
    /// <summary>
    /// Loads the clip through the data manager's coroutine and waits for it. Any current sound is
    /// stopped, then the new clip plays once without looping, or the clip is cleared if loading
    /// gave nothing.
    /// </summary>
    private IEnumerator PlayAudio(string vPath, string vName, string vAudioName)
    {
        // Leaves while a clip is still sounding; mToPlayAudio then stays set, and UpdateAudio
        // waits until the next SetAudio call clears the way.
        if (mIsPlay)
            yield break;

        TResObject vObj = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObj));
        // Stopping before the clip is swapped keeps the old clip from being cut mid-assignment.
        mAudio.Stop();
        if (vObj.Obj != null)
        {
            mAudio.clip = vObj.Obj as AudioClip;
            mAudio.loop = false;
            mAudio.Play();
        }
        else
            mAudio.clip = null;
        // Cleared once the load has finished, whether or not a clip started, so a clip that fails
        // to load is skipped and the next one in the sequence follows.
        mToPlayAudio = false;

        // The load holder is released once the clip reference has been taken from it.
        vObj.Dispose();
        vObj = null;
        yield break;
    }
    private void OnDestroy()
    {
        mAudio.Free();
    }
    /// <summary>
    /// The clip name and folder are both derived from the current mAudioPlayIndex; UpdateAudio
    /// advances that index only after this call, so both refer to the same kind.
    /// </summary>
    private void SetAudio()
    {
        string vName = string.Empty;
        string vPath = string.Empty;
        vName = GetAudioName();

        vPath = (Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/Audios/");
        // Set before the coroutine starts so UpdateAudio does not start a second load on the
        // following frames while this one is pending.
        mToPlayAudio = true;
        StartCoroutine(PlayAudio(vPath, GetAudioPathName(GetAudioKind()), vName));
    }
    /// <summary>
    /// Builds the clip name as AudioNameTitle[kind] followed by a number chosen by kind. Kinds 4 to
    /// 14 draw that number from the row index or the live race state, and the rest draw it at
    /// random.
    /// </summary>
    private string GetAudioName()
    {
        string vName = string.Empty;
        int vNumber = 0;
        int vStatus = (int)mAudioStatus;
        int vRandOrder = mAudioRandomOrder[vStatus];
        int vKind = GetAudioKind();
        switch (vKind)
        {
            case 1:
            case 2:
            case 3:
            case 11:
            case 13:
            {
                #region
                // Random.Range with ints excludes the upper bound: kinds 1 and 3 get 1 to 6; kinds
                // 2, 11 and 13 always get 1.
                if (vKind == 1 || vKind == 3)
                    vNumber = Random.Range(1, 7);
                else
                    vNumber = 1;

                vName = (Const_HorseRace.AudioNameTitle[vKind] + vNumber.ToString());
                break;
                #endregion
            }
            case 4:
            {
                #region
                // The number is the chosen row index plus one, e.g. row 7 gives suffix 8.
                vName = (Const_HorseRace.AudioNameTitle[vKind] + (vRandOrder + 1).ToString());
                break;
                #endregion
            }
            case 5:
            case 6:
            case 8:
            {
                #region
                // Kind 5 uses the fastest horse and kinds 6 and 8 the horses ranked 1 and 2. Each
                // is named by its 1-based slot in HorseStatus, not by its HorseNumber.
                int vHorseNumber = 0;
                if (vKind == 5)
                    vHorseNumber = GetSpeedHighHorseNumber();
                else if (vKind == 6)
                    vHorseNumber = GetRankHorseNumber(1);
                else
                    vHorseNumber = GetRankHorseNumber(2);

                vName = (Const_HorseRace.AudioNameTitle[vKind] + vHorseNumber.ToString());
                break;
                #endregion
            }
            case 7:
            case 9:
            case 10:
            case 12:
            case 14:
            {
                #region
                // These kinds use the HorseStatus.HorseNumber value: ranks 1, 2, 6 and 7, or the
                // fastest horse for kind 10. If no horse matches, the suffix is 0.
                int vHorseName = 0;
                if (vKind == 7)
                    vHorseName = GetRankHorseNameID(1);
                else if (vKind == 9)
                    vHorseName = GetRankHorseNameID(2);
                else if (vKind == 10)
                    vHorseName = GetSpeedHighHorseNameID();
                else if (vKind == 12)
                    vHorseName = GetRankHorseNameID(6);
                else
                    vHorseName = GetRankHorseNameID(7);

                vName = (Const_HorseRace.AudioNameTitle[vKind] + vHorseName.ToString());
                break;
                #endregion
            }
            default:
                {
                    #region
                    // Any other kind gets a random suffix from 1 to 3.
                    vNumber = Random.Range(1, 4);
                    vName = (Const_HorseRace.AudioNameTitle[vKind] + vNumber.ToString());
                    break;
                    #endregion
                }
        }
        return vName;
    }
    /// <summary>
    /// Returns the 1-based slot of the horse with the highest AniSpeed. A strict comparison means a
    /// tie keeps the lower slot, and 0 is returned when no speed is above zero.
    /// </summary>
    private int GetSpeedHighHorseNumber()
    {
        float vSpeed = 0.0f;
        int vNumber = 0;

        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mUI.HorseRace.HorseStatus[i].AniSpeed > vSpeed)
            {
                vSpeed = mUI.HorseRace.HorseStatus[i].AniSpeed;
                vNumber = (i + 1);
            }
        }
        return vNumber;
    }
    /// <summary>
    /// Same scan as GetSpeedHighHorseNumber, but returns the HorseNumber of the fastest horse, or 0
    /// when no speed is positive.
    /// </summary>
    private int GetSpeedHighHorseNameID()
    {
        float vSpeed = 0.0f;
        int vNumber = 0;

        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mUI.HorseRace.HorseStatus[i].AniSpeed > vSpeed)
            {
                vSpeed = mUI.HorseRace.HorseStatus[i].AniSpeed;
                vNumber = (mUI.HorseRace.HorseStatus[i].HorseNumber);
            }
        }
        return vNumber;
    }
    /// <summary>
    /// Returns the HorseNumber of the first slot with the given rank, or 0 when no slot holds it.
    /// </summary>
    private int GetRankHorseNameID(int vRank)
    {
        int vNumber = 0;

        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if ((mUI.HorseRace.HorseStatus[i].Rank == vRank))
            {
                vNumber = (mUI.HorseRace.HorseStatus[i].HorseNumber);
                break;
            }
        }
        return vNumber;
    }
    /// <summary>
    /// Returns the 1-based slot of the first horse with the given rank, or 0 when none matches.
    /// </summary>
    private int GetRankHorseNumber(int vRank)
    {
        int vNumber = 0;

        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if ((mUI.HorseRace.HorseStatus[i].Rank == vRank))
            {
                vNumber = i + 1;
                break;
            }
        }
        return vNumber;
    }
    /// <summary>
    /// Reads the kind at the current play index in the row chosen for the current status.
    /// </summary>
    private int GetAudioKind()
    {
        int vStatus = (int)mAudioStatus;
        int vRandOrder = mAudioRandomOrder[vStatus];
        int vValue = Const_HorseRace.AudioPartKind[vRandOrder][mAudioPlayIndex];
        return vValue;
    }
    /// <summary>
    /// Offsets a base row and wraps it back into range by subtracting the range size. For example,
    /// base 8, distance 2, max 9 and count 6 gives 10, which is above 9, so the result is 4.
    /// </summary>
    private int GetRandomValue(int vValue, int vDistance, int vMax, int vCount)
    {
        int vRand = vValue;
        vRand += vDistance;
        if (vRand > vMax)
            vRand -= vCount;

        return vRand;
    }
    /// <summary>
    /// Picks a random row per status; the ranges are half-open, e.g. StartGame gets 0 to 3 and
    /// FinishLast_3 gets 28 to 31.
    /// </summary>
    public void SetAudioRandom()
    {
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.StartGame]    = Random.Range(0, 4);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.Secne1]       = Random.Range(4, 10);
        // Offsets of 2 and 4 inside the six rows 4 to 9 keep these two rows within 4 to 9 and
        // different from entry 1. With entry 1 at 6, this line gives 8 and the next gives 10,
        // which wraps to 4.
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.Secne2]       = GetRandomValue(mAudioRandomOrder[1], 2, 9, 6);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.Secne3]       = GetRandomValue(mAudioRandomOrder[1], 4, 9, 6);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.Secne4]       = Random.Range(16, 20);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.Secne5]       = Random.Range(11, 17);
        // Same scheme over rows 11 to 16 from entry 5: base 15 gives 17, wrapped to 11, here and
        // 19, wrapped to 13, on the next line.
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.Secne6]       = GetRandomValue(mAudioRandomOrder[5], 2, 16, 6);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.Secne7]       = GetRandomValue(mAudioRandomOrder[5], 4, 16, 6);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.FinishAll]    = Random.Range(16, 20);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.FinishLast_1] = Random.Range(20, 24);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.FinishLast_2] = Random.Range(24, 28);
        mAudioRandomOrder[(int) eHorseRaceAudioStatus.FinishLast_3] = Random.Range(28, 32);
    }
    /// <summary>
    /// Clears the chosen rows and stops sequencing; the AudioSource itself and mIsPlay are left as
    /// they are.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < mAudioRandomOrder.Length; i++)
            mAudioRandomOrder[i] = 0;

        mAudioStatus        = eHorseRaceAudioStatus.None;
        mAudioPlayIndex     = 0;
        mAudioPartCount     = 0;
        mStartPlayAudio     = false;
        mToPlayAudio        = false;
    }
    /// <summary>
    /// Starts at most one clip per frame, and only when nothing is playing or loading. The race
    /// object must exist and not be at its halfway pause. While IsHalfway is true the index holds
    /// still, and the sequence resumes afterward.
    /// </summary>
    private void UpdateAudio()
    {
        if (mIsPlay)
            return;
        if (!mStartPlayAudio)
            return;
        if (mToPlayAudio)
            return;
        if (mUI.HorseRace == null)
            return;
        if (mUI.HorseRace.IsHalfway)
            return;
        // When the row is used up, sequencing stops until AudioStatus is set again.
        if (mAudioPlayIndex >= Const_HorseRace.AudioPartKind[mAudioRandomOrder[(int) mAudioStatus]].Length)
        {
            mStartPlayAudio = false;
            return;
        }
        SetAudio();
        mAudioPlayIndex++;
    }
    /// <summary>
    /// A status change during a clip does not cut it: UpdateAudio waits for mIsPlay to clear before
    /// starting the new row at index 0.
    /// </summary>
    private void SetAudioStatus(eHorseRaceAudioStatus vStatus)
    {
        mAudioStatus        = vStatus;
        mAudioPlayIndex     = 0;
        mAudioPartCount     = Const_HorseRace.AudioPartCount[(int) vStatus];
        mStartPlayAudio     = true;
    }
    /// <summary>
    /// Maps a kind to its audio subfolder, using the same kind groups as GetAudioName so that each
    /// name is looked up in the matching folder.
    /// </summary>
    private string GetAudioPathName(int vKind)
    {
        string vName = string.Empty;
        switch (vKind)
        {
            case 4:
                {
                    vName = ("Aud_Content");
                    break;
                }
            case 5:
            case 6:
            case 8:
                {
                    vName = ("Aud_Number");
                    break;
                }
            case 7:
            case 9:
            case 10:
            case 12:
            case 14:
                {
                    vName = ("Aud_HorseName");
                    break;
                }
            default:
                {
                    vName = ("Aud_Word");
                    break;
                }
        }
        return vName;
    }
}
