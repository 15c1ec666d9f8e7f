/*
 * Holds the hero machine's tables as TLoader subclasses: base prize weights, prize rates,
 * mode-change weights, video clips, story weights and a cyclic random-number table. Some classes
 * turn loaded weights into running totals in an Init step. Their lookups then compare one random
 * number against those rising bounds and return the first outcome whose bound reaches it. Init, or
 * Analyze for story weights, must run after loading and before any lookup, because the arrays and
 * lists they fill start empty or null. Common story picks remember the last story chosen and skip
 * it on the next pick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 英雄機基本機率
public class Data_HeroBaseProb : TLoader<rHeroBaseProb>
{
    /// <summary>
    /// Entries in ID order, filled by Init at slot ID-1. The array is null until Init runs and
    /// again after Clear or Free.
    /// </summary>
    private rHeroBaseProb[] mBaseProb;

    #region ●初始相關
    public Data_HeroBaseProb() { }

    public override void Clear()
    {
        // Dropping the array lets the next Init allocate one sized to the newly loaded data.
        mBaseProb = null;

        base.Clear();
    }

    public override void Free()
    {
        mBaseProb = null;

        base.Free();
    }
    #endregion

    #region ●分析 - 轉換為陣列
    public void Init()
    {
        // The array is allocated only when null, so its length is DataList.Count as it stood at
        // the first Init after construction, Clear or Free.
        if (mBaseProb == null)
        {
            mBaseProb = new rHeroBaseProb[DataList.Count];
        }

        rHeroBaseProb tBaseProb;
        rHeroBaseProb tData;
        // Each ProbN is written as the sum of Prob0 through ProbN read from tBaseProb. This turns
        // per-outcome weights into the rising bounds GetBasePrize compares against.
        foreach (KeyValuePair<string, rHeroBaseProb> tInfo in DataList)
        {
            tBaseProb = tInfo.Value;

            tData = tInfo.Value;
            tData.Prob0 = tBaseProb.Prob0;
            tData.Prob1 = tBaseProb.Prob0 + tBaseProb.Prob1;
            tData.Prob2 = tBaseProb.Prob0 + tBaseProb.Prob1 + tBaseProb.Prob2;
            tData.Prob3 = tBaseProb.Prob0 + tBaseProb.Prob1 + tBaseProb.Prob2 + tBaseProb.Prob3;
            tData.Prob4 = tBaseProb.Prob0 + tBaseProb.Prob1 + tBaseProb.Prob2 + tBaseProb.Prob3 + tBaseProb.Prob4;
            tData.Prob5 = tBaseProb.Prob0 + tBaseProb.Prob1 + tBaseProb.Prob2 + tBaseProb.Prob3 + tBaseProb.Prob4 + tBaseProb.Prob5;

            // IDs must run from 1 to DataList.Count; an ID of 0 or above the count lies outside
            // the array.
            mBaseProb[tBaseProb.ID - 1] = tData;
        }
    }
    #endregion

    #region ●取得圖騰符號
    /// <summary>
    /// Uses the first entry whose Mode equals vProbMode and returns the first prize whose bound is
    /// at least vRand. For example, stored bounds 50, 70, 80, 90, 95, 100 with vRand 75 pass 50 and
    /// 70 and stop at Prob2, giving BELL. Init must have run first.
    /// </summary>
    public eHeroPrize GetBasePrize(int vProbMode, int vRand)
    {
        for (int i = 0; i < mBaseProb.Length; i++)
        {
            if (mBaseProb[i].Mode != vProbMode)
            {
                continue;
            }

            if (mBaseProb[i].Prob0 >= vRand)
            {
                //NONE
                return eHeroPrize.NONE;
            }
            else if (mBaseProb[i].Prob1 >= vRand)
            {
                //REPLAY
                return eHeroPrize.REPLAY;
            }
            else if (mBaseProb[i].Prob2 >= vRand)
            {
                //BELL
                return eHeroPrize.BELL;
            }
            else if (mBaseProb[i].Prob3 >= vRand)
            {
                //FLOWER1
                return eHeroPrize.FLOWER1;
            }
            else if (mBaseProb[i].Prob4 >= vRand)
            {
                //FLOWER2
                return eHeroPrize.FLOWER2;
            }
            else if (mBaseProb[i].Prob5 >= vRand)
            {
                //MELON
                return eHeroPrize.MELON;
            }
            else
            {
                // A vRand above Prob5 gives NONE, the same result as the lowest band.
                return eHeroPrize.NONE;
            }
        }
        // Reached only when no entry has the requested mode.
        return eHeroPrize.NONE;
    }
    #endregion
}

// 英雄機基本賠率
public class Data_HeroBaseRate : TLoader<rHeroBaseRate>
{
    #region ●初始相關
    public Data_HeroBaseRate() { }
    #endregion
    
    #region ●取得賠率
    /// <summary>
    /// Returns the Rate of the first entry, in DataList enumeration order, whose Prize matches, or
    /// 0 when none matches.
    /// </summary>
    public byte GetRate(int vPrize)
    {
        foreach (KeyValuePair<string, rHeroBaseRate> tInfo in DataList)
        {
            if (tInfo.Value.Prize == vPrize)
            {
                return tInfo.Value.Rate;
            }
        }
        return 0;
    }
    #endregion
}

public class Data_HeroMode : TLoader<rHeroMode>
{
    /// <summary>
    /// The BIGBONUS entry. If several are loaded, Init keeps the last one enumerated.
    /// </summary>
    private rHeroMode mBonus;
    /// <summary>
    /// Ten-slot tables indexed by Prize, one per mode, so every Prize loaded for these modes must
    /// be 0 to 9.
    /// </summary>
    private rHeroMode[] mModeA = new rHeroMode[10];
    private rHeroMode[] mModeB = new rHeroMode[10];
    private rHeroMode[] mHeaven = new rHeroMode[10];

    #region ●初始相關
    public Data_HeroMode() { }

    public override void Clear()
    {
        // Nothing in this class reallocates these arrays, so they stay null after Clear or Free.
        mModeA = null;
        mModeB = null;
        mHeaven = null;

        base.Clear();
    }

    public override void Free()
    {
        mModeA = null;
        mModeB = null;
        mHeaven = null;

        base.Free();
    }
    #endregion

    #region ●初始化機率
    public void Init()
    {
        // Files each entry into its mode's array by Prize. A later entry with the same mode and
        // Prize replaces an earlier one, and entries of other modes are ignored.
        foreach (KeyValuePair<string, rHeroMode> tInfo in DataList)
        {
            switch (tInfo.Value.NowMode)
            {
                case (byte)eHeroMode.MODEA:
                    mModeA[tInfo.Value.Prize] = tInfo.Value;
                    break;
                case (byte)eHeroMode.MODEB:
                    mModeB[tInfo.Value.Prize] = tInfo.Value;
                    break;
                case (byte)eHeroMode.HEAVEN:
                    mHeaven[tInfo.Value.Prize] = tInfo.Value;
                    break;
                case (byte)eHeroMode.BIGBONUS:
                    mBonus = tInfo.Value;
                    break;
            }
        }

        rHeroMode tHeroMode;
        for (int i = 0; i < 10; i++)
        {
            // Slots whose NowMode is still 0 are skipped.
            if (mModeA[i].NowMode != 0)
            {
                tHeroMode = mModeA[i];
                // Each non-zero NewModeProbN becomes the sum of NewModeProb1 through NewModeProbN
                // taken from tHeroMode. A zero weight stays zero, and the > 0 tests in the
                // GetChange methods skip it.
                if (tHeroMode.NewModeProb1 != 0)
                {
                    mModeA[i].NewModeProb1 = tHeroMode.NewModeProb1;
                }

                if (tHeroMode.NewModeProb2 != 0)
                {
                    mModeA[i].NewModeProb2 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2;
                }

                if (tHeroMode.NewModeProb3 != 0)
                {
                    mModeA[i].NewModeProb3 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2 + tHeroMode.NewModeProb3;
                }

                if (tHeroMode.NewModeProb4 != 0)
                {
                    mModeA[i].NewModeProb4 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2 + tHeroMode.NewModeProb3 + tHeroMode.NewModeProb4;
                }
            }

            // Same running-total step as for mModeA.
            if (mModeB[i].NowMode != 0)
            {
                tHeroMode = mModeB[i];
                if (tHeroMode.NewModeProb1 != 0)
                {
                    mModeB[i].NewModeProb1 = tHeroMode.NewModeProb1;
                }

                if (tHeroMode.NewModeProb2 != 0)
                {
                    mModeB[i].NewModeProb2 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2;
                }

                if (tHeroMode.NewModeProb3 != 0)
                {
                    mModeB[i].NewModeProb3 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2 + tHeroMode.NewModeProb3;
                }

                if (tHeroMode.NewModeProb4 != 0)
                {
                    mModeB[i].NewModeProb4 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2 + tHeroMode.NewModeProb3 + tHeroMode.NewModeProb4;
                }
            }

            // Same running-total step for the HEAVEN table.
            if (mHeaven[i].NowMode != 0)
            {
                tHeroMode = mHeaven[i];
                if (tHeroMode.NewModeProb1 != 0)
                {
                    mHeaven[i].NewModeProb1 = tHeroMode.NewModeProb1;
                }

                if (tHeroMode.NewModeProb2 != 0)
                {
                    mHeaven[i].NewModeProb2 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2;
                }

                if (tHeroMode.NewModeProb3 != 0)
                {
                    mHeaven[i].NewModeProb3 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2 + tHeroMode.NewModeProb3;
                }

                if (tHeroMode.NewModeProb4 != 0)
                {
                    mHeaven[i].NewModeProb4 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2 + tHeroMode.NewModeProb3 + tHeroMode.NewModeProb4;
                }
            }
        }

        // The bonus entry gets the same running totals, without a NowMode check.
        tHeroMode = mBonus;

        if (tHeroMode.NewModeProb1 != 0)
        {
            mBonus.NewModeProb1 = tHeroMode.NewModeProb1;
        }

        if (tHeroMode.NewModeProb2 != 0)
        {
            mBonus.NewModeProb2 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2;
        }

        if (tHeroMode.NewModeProb3 != 0)
        {
            mBonus.NewModeProb3 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2 + tHeroMode.NewModeProb3;
        }

        if (tHeroMode.NewModeProb4 != 0)
        {
            mBonus.NewModeProb4 = tHeroMode.NewModeProb1 + tHeroMode.NewModeProb2 + tHeroMode.NewModeProb3 + tHeroMode.NewModeProb4;
        }
    }
    #endregion

    #region ●轉換為 模式A
    /// <summary>
    /// Picks the next mode after a prize in mode A. The first non-zero bound that is at least vRand
    /// decides, checked in the order MODEA, MODEB, HEAVEN, PORTENT. With bounds 30, 0, 50, 60, a
    /// vRand of 45 skips the zero and stops at 50, giving HEAVEN. A vRand of 70 passes them all and
    /// stays in MODEA. vPrize must be 0 to 9.
    /// </summary>
    public eHeroMode GetChangeModeA(int vPrize, int vRand)
    {
        if (mModeA[vPrize].NewModeProb1 > 0 && mModeA[vPrize].NewModeProb1 >= vRand)
        {
            return eHeroMode.MODEA;
        }
        else if (mModeA[vPrize].NewModeProb2 > 0 && mModeA[vPrize].NewModeProb2 >= vRand)
        {
            return eHeroMode.MODEB;
        }
        else if (mModeA[vPrize].NewModeProb3 > 0 && mModeA[vPrize].NewModeProb3 >= vRand)
        {
            return eHeroMode.HEAVEN;
        }
        else if (mModeA[vPrize].NewModeProb4 > 0 && mModeA[vPrize].NewModeProb4 >= vRand)
        {
            return eHeroMode.PORTENT;
        }
        else
        {
            return eHeroMode.MODEA;
        }
    }
    #endregion
    
    #region ●轉換為 模式B
    /// <summary>
    /// Same walk over mModeB; when no bound reaches vRand the result stays MODEB.
    /// </summary>
    public eHeroMode GetChangeModeB(int vPrize, int vRand)
    {
        if (mModeB[vPrize].NewModeProb1 > 0 && mModeB[vPrize].NewModeProb1 >= vRand)
        {
            return eHeroMode.MODEA;
        }
        else if (mModeB[vPrize].NewModeProb2 > 0 && mModeB[vPrize].NewModeProb2 >= vRand)
        {
            return eHeroMode.MODEB;
        }
        else if (mModeB[vPrize].NewModeProb3 > 0 && mModeB[vPrize].NewModeProb3 >= vRand)
        {
            return eHeroMode.HEAVEN;
        }
        else if (mModeB[vPrize].NewModeProb4 > 0 && mModeB[vPrize].NewModeProb4 >= vRand)
        {
            return eHeroMode.PORTENT;
        }
        else
        {
            return eHeroMode.MODEB;
        }
    }
    #endregion

    #region ●轉換為 天堂
    /// <summary>
    /// Same walk over mHeaven, falling back to HEAVEN.
    /// </summary>
    public eHeroMode GetChangeHeaven(int vPrize, int vRand)
    {
        if (mHeaven[vPrize].NewModeProb1 > 0 && mHeaven[vPrize].NewModeProb1 >= vRand)
        {
            return eHeroMode.MODEA;
        }
        else if (mHeaven[vPrize].NewModeProb2 > 0 && mHeaven[vPrize].NewModeProb2 >= vRand)
        {
            return eHeroMode.MODEB;
        }
        else if (mHeaven[vPrize].NewModeProb3 > 0 && mHeaven[vPrize].NewModeProb3 >= vRand)
        {
            return eHeroMode.HEAVEN;
        }
        else if (mHeaven[vPrize].NewModeProb4 > 0 && mHeaven[vPrize].NewModeProb4 >= vRand)
        {
            return eHeroMode.PORTENT;
        }
        else
        {
            return eHeroMode.HEAVEN;
        }
    }
    #endregion

    #region ●轉換為 預兆
    /// <summary>
    /// Uses the two fixed bounds in Const_Hero.HEROCHANGEPORTENTPROB instead of loaded data. A
    /// vRand at or under the first bound gives ANY7, at or under the second gives HERO, and
    /// anything higher stays PORTENT.
    /// </summary>
    public eHeroMode GetChangePortent(int vRand)
    {
        //任意七
        if (Const_Hero.HEROCHANGEPORTENTPROB[0] >= vRand)
        {
            return eHeroMode.ANY7;
        }

        //英雄
        else if (Const_Hero.HEROCHANGEPORTENTPROB[1] >= vRand)
        {
            return eHeroMode.HERO;
        }

        //預兆
        else
        {
            return eHeroMode.PORTENT;
        }
    }
    #endregion

    #region ●轉換為 一般 (比倍和快打一出就可以用廣播)
    /// <summary>
    /// Reads only mBonus, so vPrize does not affect the result; the fallback is MODEA.
    /// </summary>
    public eHeroMode GetChangeBonus(int vPrize, int vRand)
    {
        if (mBonus.NewModeProb1 > 0 && mBonus.NewModeProb1 >= vRand)
        {
            return eHeroMode.MODEA;
        }
        else if (mBonus.NewModeProb2 > 0 && mBonus.NewModeProb2 >= vRand)
        {
            return eHeroMode.MODEB;
        }
        else if (mBonus.NewModeProb3 > 0 && mBonus.NewModeProb3 >= vRand)
        {
            return eHeroMode.HEAVEN;
        }
        else if (mBonus.NewModeProb4 > 0 && mBonus.NewModeProb4 >= vRand)
        {
            return eHeroMode.PORTENT;
        }
        else
        {
            return eHeroMode.MODEA;
        }
    }
    #endregion
}

public class Data_HeroVideoData : TLoader<rHeroVideoData>
{
    private long mGetVideoData;
    /// <summary>
    /// Elapsed ticks of the last GetFixVideoData search that found a match, exposed through
    /// FixVideoDataTimeData_Hero.
    /// </summary>
    private long mFixVideoData;
    /// <summary>
    /// Scratch list reused by GetVideoData. It is cleared at the start of each call, nulled by
    /// Free, and recreated on the next call.
    /// </summary>
    private List<rHeroVideoData> mList = new List<rHeroVideoData>();

    #region ●初始相關
    public Data_HeroVideoData() { }

    public long GetVideoDataTimeData_Hero
    {
        get
        {
            return mGetVideoData;
        }
    }
    public long FixVideoDataTimeData_Hero
    {
        get
        {
            return mFixVideoData;
        }
    }
    
    public override void Free()
    {
        mList.Clear();
        mList = null;

        base.Free();
    }
    #endregion

    #region ●取得Video ID
    /// <summary>
    /// Counts entries matching vStoryID and vOrigin in enumeration order and returns the ID of the
    /// vRateIndex-th one, counting from 1. For example, vRateIndex 2 returns the second match. A
    /// vRateIndex of 0, or one past the last match, returns 0.
    /// </summary>
    public UInt16 GetVideoID(int vRateIndex, byte vStoryID, byte vOrigin)
    {
        int tIndex = 0;
        foreach (KeyValuePair<string, rHeroVideoData> tList in DataList)
        {
            if (tList.Value.Story != vStoryID)
            {
                continue;
            }

            if (tList.Value.IsOrigin != vOrigin)
            {
                continue;
            }

            tIndex++;
            if (tIndex == vRateIndex)
            {
                return tList.Value.ID;
            }
        }
        return 0;
    }
    #endregion

    #region ●取得影片資料
    public rHeroVideoData GetVideoData(byte vStoryID, byte vMode, byte vStatus1, byte vStatus2)
    {
        if (mList == null)
        {
            mList = new List<rHeroVideoData>();
        }
        else
        {
            mList.Clear();
        }

        // Portent-type modes (ANY7, HERO, PORTENT) keep every clip of the story; all other modes
        // keep only clips with IsOrigin 1.
        foreach (KeyValuePair<string, rHeroVideoData> tInfo in DataList)
        {
            if (tInfo.Value.Story != vStoryID)
            {
                continue;
            }

            //除了預兆外，其他情況找原創
            if (vMode != (byte)eHeroMode.ANY7 && vMode != (byte)eHeroMode.HERO && vMode != (byte)eHeroMode.PORTENT)
            {
                if (tInfo.Value.IsOrigin != 1)
                {
                    continue;
                }
            }

            mList.Add(tInfo.Value);
        }

        //預防沒有資料
        if (mList.Count == 0)
        {
            return new rHeroVideoData();
        }

        //指定隨機數
        int tIndex = UnityEngine.Random.Range(0, mList.Count);

        //原本模式轉變到預兆
        if (vMode == (byte)eHeroMode.ANY7 || vMode == (byte)eHeroMode.HERO || vMode == (byte)eHeroMode.PORTENT)
        {
            // For portent-type modes the clip is chosen by IsOrigin, not at random. tOrigin is
            // vStatus1 - vStatus2 cut to a byte, and the clip whose IsOrigin plus tOrigin equals 8
            // wins. For example, statuses 5 and 2 give tOrigin 3, so IsOrigin 5 is wanted. If
            // vStatus2 exceeds vStatus1 the difference wraps, so 1 - 3 gives 254.
            byte tOrigin = (byte)(vStatus1 - vStatus2);

            for (int i = 0; i < mList.Count; i++)
            {
                if ((mList[i].IsOrigin + tOrigin) == 8)
                {
                    return mList[i];
                }
            }
            // Without an exact match the first collected clip is returned.
            return mList[0];
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so tIndex is 0 to Count-1.
            return mList[tIndex];
        }
    }
    #endregion

    #region ●重新抓取影片資料
    /// <summary>
    /// If the record stored under vID has Prize 99, that record is returned unchanged. Otherwise
    /// this returns the first clip, in enumeration order, matching vPrize, vScene and vStory with
    /// IsOrigin 1, or a new empty record when none matches.
    /// </summary>
    public rHeroVideoData GetFixVideoData(UInt16 vID, byte vPrize, byte vScene, byte vStory)
    {
        long tStartTime = DateTime.Now.Ticks;

        rHeroVideoData tCheckData = GetDataByKey(vID);
        if(tCheckData.Prize == 99)
        {
            return tCheckData;
        }
        foreach (KeyValuePair<string, rHeroVideoData> tInfo in DataList)
        {
            if (tInfo.Value.Prize != vPrize)
            {
                continue;
            }
            if (tInfo.Value.Scene != vScene)
            {
                continue;
            }
            if (tInfo.Value.Story != vStory)
            {
                continue;
            }
            if (tInfo.Value.IsOrigin != 1)
            {
                continue;
            }
            long tEndTime = DateTime.Now.Ticks;
            // Elapsed time is stored only on a match, measured in DateTime ticks of 100
            // nanoseconds.
            mFixVideoData = tEndTime - tStartTime;

            return tInfo.Value;
        }

        return new rHeroVideoData();
    }
    #endregion
}

/// <summary>
/// 轉換模式各劇情,對應機率
/// </summary>
public class Data_HeroVideoProb : TLoader<rHeroVideoProb>
{
    /// <summary>
    /// Story returned by the last successful GetCommonStoryID call. The next common pick skips
    /// entries with this Story, so the same story is not chosen twice in a row.
    /// </summary>
    private byte mLastStoryID;
    /// <summary>
    /// Analyze fills mModeA, mModeB and mModeH by Mode, and mModeP by Scene PREANY7 whatever the
    /// Mode. One entry can therefore sit in both a mode list and mModeP.
    /// </summary>
    private List<rHeroVideoProb> mModeA = new List<rHeroVideoProb>();
    private List<rHeroVideoProb> mModeB = new List<rHeroVideoProb>();
    private List<rHeroVideoProb> mModeH = new List<rHeroVideoProb>();
    private List<rHeroVideoProb> mModeP = new List<rHeroVideoProb>();
    /// <summary>
    /// Candidate list rebuilt by GetCommonStoryID and GetPortentStoryID on each call.
    /// </summary>
    private List<rHeroVideoProb> mList = new List<rHeroVideoProb>();

    #region ●初始相關
    public Data_HeroVideoProb() { }

    public override void Free()
    {
        mModeA.Clear();
        mModeA = null;
        mModeB.Clear();
        mModeB = null;
        mModeH.Clear();
        mModeH = null;
        mModeP.Clear();
        mModeP = null;
        mList.Clear();
        mList = null;

        base.Free();
    }
    #endregion

    #region ●分析
    public void Analyze()
    {
        // Analyze only appends, so calling it again without Free adds every entry a second time.
        // Free nulls the lists, and these checks recreate them.
        if (mModeA == null)
        {
            mModeA = new List<rHeroVideoProb>();
        }

        if (mModeB == null)
        {
            mModeB = new List<rHeroVideoProb>();
        }

        if (mModeH == null)
        {
            mModeH = new List<rHeroVideoProb>();
        }

        if (mModeP == null)
        {
            mModeP = new List<rHeroVideoProb>();
        }

        foreach (KeyValuePair<string, rHeroVideoProb> tKVP in DataList)
        {
            if (tKVP.Value.Mode == (byte)eHeroMode.MODEA)
            {
                mModeA.Add(tKVP.Value);
            }
            if (tKVP.Value.Mode == (byte)eHeroMode.MODEB)
            {
                mModeB.Add(tKVP.Value);
            }
            if (tKVP.Value.Mode == (byte)eHeroMode.HEAVEN)
            {
                mModeH.Add(tKVP.Value);
            }
            if (tKVP.Value.Scene == (byte)eHeroScene.PREANY7)
            {
                mModeP.Add(tKVP.Value);
            }
        }
    }
    #endregion

    #region ●取得一般畫面劇情
    /// <summary>
    /// Makes a weighted pick among stories in vMode's list, excluding PREANY7 scenes and the last
    /// story picked. A vScene of ENDING keeps only ENDING entries, any other vScene excludes them,
    /// and a non-zero vCycle must equal the entry's Cycle. vMode must be MODEA, MODEB or HEAVEN,
    /// since tMode stays null for any other mode. Returns 0 when nothing qualifies.
    /// </summary>
    public byte GetCommonStoryID(byte vMode, byte vScene, byte vCycle = 0)
    {
        if (mList == null)
        {
            mList = new List<rHeroVideoProb>();
        }
        else
        {
            mList.Clear();
        }

        List<rHeroVideoProb> tMode = null;
        switch (vMode)
        {
            case (byte)eHeroMode.MODEA:
                tMode = mModeA;
                break;
            case (byte)eHeroMode.MODEB:
                tMode = mModeB;
                break;
            case (byte)eHeroMode.HEAVEN:
                tMode = mModeH;
                break;
        }
        int tProtSum = 0;
        for (int i = 0; i < tMode.Count; i++)
        {
            if (tMode[i].Scene == (byte)eHeroScene.PREANY7)
            {
                continue;
            }

            if (vScene == (byte)eHeroScene.ENDING)
            {
                if (tMode[i].Scene != (byte)eHeroScene.ENDING)
                {
                    continue;
                }
            }
            else
            {
                if (tMode[i].Scene == (byte)eHeroScene.ENDING)
                {
                    continue;
                }
            }

            if (tMode[i].Mode != vMode)
            {
                continue;
            }

            if (vCycle != 0)
            {
                if (tMode[i].Cycle != vCycle)
                {
                    continue;
                }
            }

            if (tMode[i].Story == mLastStoryID)
            {
                continue;
            }

            tProtSum += tMode[i].Prob;
            mList.Add(tMode[i]);
        }

        //預防取不到資料
        if (mList.Count == 0)
        {
            return 0;
        }

        //取指定亂數
        int tProb = UnityEngine.Random.Range(1, tProtSum);

        // Random.Range(1, tProtSum) gives 1 to tProtSum-1, and the loop adds weights until the
        // running sum reaches that value. For example, with weights 10, 30, 60 (sum 100) and tProb
        // 25, the sum 10 is below 25 and 40 reaches it, so the second story is chosen.
        int tSum = 0;
        for (int i = 0; i < mList.Count; i++)
        {
            tSum += mList[i].Prob;

            if (tSum < tProb)
            {
                continue;
            }

            mLastStoryID = mList[i].Story;

            return mList[i].Story;
        }

        // If the running sum never reaches tProb, the first candidate is used.
        mLastStoryID = mList[0].Story;

        return mList[0].Story;
    }
    #endregion

    #region ●取得獎勵畫面劇情
    /// <summary>
    /// Crazy endings followed by a big or super bonus show story 11. Otherwise each of the four
    /// endings maps to a fixed story; for example, CRAZYHERODEAD gives 13. Any other ending picks
    /// 6, 7 or 8 at random, because Random.Range excludes 9.
    /// </summary>
    public byte GetBonusStoryID(eHeroMode vNextMode, eHeroEnding vEnding)
    {
        //瘋狂出集滿會拉比倍，神速奔放打完集滿就直接跳獎勵，後來機率觸發才會拉比倍
        if (vEnding == eHeroEnding.CRAZYHERODEAD || vEnding == eHeroEnding.CRAZYWUDEDEAD)
        {
            if (vNextMode == eHeroMode.BIGBONUS || vNextMode == eHeroMode.SUPERBONUS)
            {
                return 11;
            }
        }


        //結尾
        switch(vEnding)
        {
            case eHeroEnding.HERODEAD:
                return 10;
            case eHeroEnding.WUDEDEAD:
                return 11;
            case eHeroEnding.CRAZYHERODEAD:
                return 13;
            case eHeroEnding.CRAZYWUDEDEAD:
                return 12;
        }

        //隨機決定
        byte tShow = (byte)UnityEngine.Random.Range(6, 9);
        return tShow;
    }
    #endregion

    #region ●取得特殊預兆劇情
    public byte GetPortentStoryID(byte vMode, byte vScene, byte vStatus1, byte vStatus2)
    {
        if (mList == null)
        {
            mList = new List<rHeroVideoProb>();
        }
        else
        {
            mList.Clear();
        }

        // Candidates must carry a Mode equal to the slot's HeroSlot.BeforeMode. The cast requires
        // GetUI to return a TUI_NewHeroSlot.
        TUI_NewHeroSlot tSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);

        // tCycle equals vStatus1 - vStatus2 + 1. For example, statuses 5 and 2 give 4, so only
        // entries with Cycle at most 4 become candidates.
        int tCycle = vStatus1 - (vStatus2 - 1);
        //find all Mode Count
        int tProbSum = 0;

        for (int i = 0; i < mModeP.Count; i++)
        {
            if (mModeP[i].Scene != (byte)eHeroScene.PREANY7)
            {
                continue;
            }

            if (mModeP[i].Cycle > tCycle)
            {
                continue;
            }

            if (mModeP[i].Mode != (byte)tSlot.HeroSlot.BeforeMode)
            {
                continue;
            }

            tProbSum += mModeP[i].Prob;
            mList.Add(mModeP[i]);
        }

        // With no candidate, the story comes from the common MODEA pool with cycle 1, a call that
        // also rebuilds mList and updates mLastStoryID.
        if (mList.Count == 0)
        {
            return GetCommonStoryID((byte)eHeroMode.MODEA, vScene, 1);
        }

        //取指定亂數
        int tProb = UnityEngine.Random.Range(1, tProbSum);
        // Same weighted walk as GetCommonStoryID, except that an entry whose Cycle differs from
        // tCycle is passed over even after the sum reaches tProb. Only an exact-cycle entry at or
        // after the drawn point can win.
        int tSum = 0;
        for (int i = 0; i < mList.Count; i++)
        {
            tSum += mList[i].Prob;

            if (tSum < tProb)
            {
                continue;
            }

            if (tCycle != mList[i].Cycle)
            {
                continue;
            }

            // Unlike GetCommonStoryID, a portent pick does not update mLastStoryID.
            return mList[i].Story;
        }
        // No exact-cycle winner falls back to the common MODEA pool with cycle 1.
        return GetCommonStoryID((byte)eHeroMode.MODEA, vScene, 1);
    }
    #endregion

    #region ●取得劇情ID
    /// <summary>
    /// Routes by mode. Common modes go to the weighted common pick, PORTENT to the portent pick,
    /// ANY7 and HERO to fixed stories 1 and 2, and bonus modes to GetBonusStoryID with vNextMode
    /// and vEnding. Any other mode gives 0.
    /// </summary>
    public byte GetStoryID(byte vMode, byte vScene, byte vStatus1, byte vStatus2, byte vEnding, byte vNextMode)
    {
        switch ((eHeroMode)vMode)
        {
            case eHeroMode.MODEA:
            case eHeroMode.MODEB:
            case eHeroMode.HEAVEN:
                return GetCommonStoryID(vMode, vScene);

            case eHeroMode.PORTENT:
                return GetPortentStoryID(vMode, vScene, vStatus1, vStatus2);

            case eHeroMode.ANY7:
                return 1;

            case eHeroMode.HERO:
                return 2;

            case eHeroMode.CRAZYBONUS:
            case eHeroMode.BIGBONUS:
            case eHeroMode.SUPERBONUS:
                return GetBonusStoryID((eHeroMode)vNextMode, (eHeroEnding)vEnding);
        }

        return 0;
    }
    #endregion
    
    #region ●找冷卻週期
    /// <summary>
    /// Returns the Cycle of the first entry matching mode, scene and story. When none matches it
    /// returns 0, which GetCommonStoryID also treats as no cycle filter.
    /// </summary>
    public byte GetCycle(byte vMode, byte vScene, byte vStoryID)
    {
        foreach (KeyValuePair<string, rHeroVideoProb> tInfo in DataList)
        {
            if (tInfo.Value.Mode != vMode)
            {
                continue;
            }

            if (tInfo.Value.Scene != vScene)
            {
                continue;
            }

            if (tInfo.Value.Story != vStoryID)
            {
                continue;
            }

            return tInfo.Value.Cycle;
        }
        return 0;
    }
    #endregion
}

// 【API前置規劃】隨機亂數資料
public class Data_RandomTable : TLoader<rRandData>
{
    private byte mID;
    /// <summary>
    /// mIndex is the key the next GetRandValue reads.
    /// </summary>
    private UInt16 mIndex;
    private UInt16 mStart;
    private UInt16 mEnd;

    #region ●初始相關
    public Data_RandomTable() { }
    #endregion

    #region ●取得屬性
    public byte ID
    {
        get
        {
            return mID;
        }
    }

    public UInt16 Index
    {
        get
        {
            return mIndex;
        }
    }

    public UInt16 Start
    {
        get
        {
            return mStart;
        }
    }

    public UInt16 End
    {
        get
        {
            return mEnd;
        }
    }
    #endregion

    #region ●初始化
    /// <summary>
    /// Resets the cursor to key 1, with a range of 1 to the table size; the walk relies on keys
    /// running from 1 to DataList.Count.
    /// </summary>
    public void Init()
    {
        mID = 1;
        mIndex = 1;
        mStart = 1;
        mEnd = (UInt16)DataList.Count;
    }

    /// <summary>
    /// Sets the cursor from given values; mID is left unchanged.
    /// </summary>
    public void Init(UInt16 vIndex, UInt16 vStart, UInt16 vEnd)
    {
        mIndex = vIndex;
        mStart = vStart;
        mEnd = vEnd;
    }
    #endregion

    #region ●增加Index
    private void Add_Index()
    {
        // Wraps after the last key: with 3 entries the index goes 1, 2, 3 and then back to 1.
        if (mIndex >= DataList.Count)
        {
            mIndex = 0;
        }

        mIndex++;
    }
    #endregion

    // 取得Data
    public int GetRandValue()
    {
        // Reads the value at the current key and then advances, so successive calls walk the table
        // in key order and wrap around.
        rRandData tData = GetDataByKey(mIndex);
        Add_Index();
        return tData.Rand;
    }
}
