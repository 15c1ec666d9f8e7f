/*
 * Wraps the story video data tables behind one object that keeps a MonoBehaviour reference.
 * Lookups go to GameInfo.DataMgr, Data_HeroVideoData for video records and IDs and
 * Data_HeroVideoProb for story IDs and cycles, with enum arguments cast to byte first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

//劇情的控制器
public class TNewMovie {
    /// <summary>
    /// Set by the constructor and cleared by Free.
    /// </summary>
    private MonoBehaviour mMono;

    public TNewMovie(MonoBehaviour vMono) {
        mMono = vMono;
    }

    //刪除
    public void Free() {
        if (mMono != null) {
            mMono = null;
        }
    }

    /// <summary>
    /// Coroutine that ends on its first step without yielding a value.
    /// </summary>
    public IEnumerator LoadData() {
        yield break;
    }

    public rHeroVideoData GetVideoDataByID(ushort vID) {
        return GameInfo.DataMgr.Data_HeroVideoData.GetDataByKey(vID);
    }

    /// <summary>
    /// Mode is passed as its byte value, so the table is keyed by the enum's underlying number.
    /// </summary>
    public rHeroVideoData GetVideoDataByStory(byte vStoryID, eHeroMode vMode,
                                              byte vStatus1, byte vStatus2) {

        return GameInfo.DataMgr.Data_HeroVideoData.GetVideoData(vStoryID, (byte)vMode, vStatus1, vStatus2);
    }


    public rHeroVideoData GetFixVideoData(ushort vID, eHeroPrize vPrize, eHeroScene vScene, byte vStory) {
        return GameInfo.DataMgr.Data_HeroVideoData.GetFixVideoData(vID, (byte)vPrize, (byte)vScene, vStory);
    }

    public ushort GetVideoID(int vRateIndex, byte vStoryID, byte vOrigin) {
        return GameInfo.DataMgr.Data_HeroVideoData.GetVideoID(vRateIndex, vStoryID, vOrigin);
    }

    /// <summary>
    /// The byte returned has the same type as the vStoryID parameters of the other lookups.
    /// </summary>
    public byte GetVideoStoryID(eHeroMode vMode, eHeroScene vScene,
                                byte vStatus1, byte vStatus2, eHeroEnding vEnding, eHeroMode vNextMode) {

        return GameInfo.DataMgr.Data_HeroVideoProb.GetStoryID((byte)vMode, (byte)vScene, vStatus1, vStatus2, (byte)vEnding, (byte)vNextMode);
    }

    public byte GetVideoCycle(eHeroMode vMode, eHeroScene vScene, byte vStoryID) {
        return GameInfo.DataMgr.Data_HeroVideoProb.GetCycle((byte)vMode, (byte)vScene, vStoryID);
    }

}
