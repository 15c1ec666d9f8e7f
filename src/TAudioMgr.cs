/*
 * Tracks every TAudio the game creates and applies the global music and sound switches to them.
 * The instance publishes itself in GameInfo.AudioMgr and withdraws on Free.
 */
using System.Collections.Generic;
using UnityEngine;


public class TAudioMgr
{
    private MonoBehaviour mMono;
    private List<TAudio> mList;

    private bool mIsMusic = true;
    private bool mIsSound = true;

    public TAudioMgr(MonoBehaviour vMono)
    {
        GameInfo.AudioMgr = this;
        mMono = vMono;
        mList = new List<TAudio>();
        // Index 0 holds a placeholder of kind None with no GameObject, so the list is never empty.
        mList.Add(new TAudio(this, eAudio.None, null));
    }

    public bool IsMusic
    {
        get { return mIsMusic; }
        set { SetIsMusic(value); }
    }

    public bool IsSound
    {
        get { return mIsSound; }
        set { SetIsSound(value); }
    }


    public void Free()
    {
        GameInfo.AudioMgr = null;
        mMono = null;

        // Walks from the end so the loop stays valid even if an entry leaves the list while it is
        // being freed.
        for (int i = mList.Count - 1; i >= 0; i--)
            mList[i].Free();

        mList.Clear();
        mList = null;
    }

    private void SetIsMusic(bool vIsMusic)
    {
        mIsMusic = vIsMusic;

        for (int i = 0; i < mList.Count; i++)
        {
            if (mList[i].Kind != eAudio.Music) continue;

            if (vIsMusic) mList[i].Play();
            else mList[i].Stop();
        }
    }

    private void SetIsSound(bool vIsSound)
    {
        mIsSound = vIsSound;

        for (int i = 0; i < mList.Count; i++)
        {
            if (mList[i].Kind != eAudio.Sound) continue;

            // Turning sound on only sets the flag and replays nothing, whereas turning music on
            // plays every music entry again.
            if (!vIsSound) mList[i].Stop();
        }
    }


    public TAudio Add(GameObject vObject, eAudio vKind = eAudio.Sound)
    {
        if (vObject == null) return null;

        TAudio vAudio = new TAudio(this, vKind, vObject);
        mList.Add(vAudio);
        return vAudio;
    }

    public void Del(TAudio vAudio)
    {
        mList.Remove(vAudio);
    }
}
