using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines on the MonoBehaviour it is given and keeps the ones still running. The
/// constructor registers the instance as GameInfo.CoroutineMgr. A callback given with a coroutine
/// hears its end: false when it ran to its end, true when it was stopped.
/// </summary>
public class TCoroutineMgr
{
    private MonoBehaviour mMono;
    private List<TCoroutine> mList;

    public TCoroutineMgr(MonoBehaviour vMono)
    {
        GameInfo.CoroutineMgr = this;
        mMono = vMono;
        mList = new List<TCoroutine>();
    }

    public MonoBehaviour Mono { get { return mMono; } }

    /// <summary>Coroutines started here that have not ended yet.</summary>
    public int Count { get { return mList.Count; } }

    public void Free()
    {
        if (GameInfo.CoroutineMgr == this)
            GameInfo.CoroutineMgr = null;

        // Walks backwards because Stop removes the entry from the list.
        for (int i = mList.Count - 1; i >= 0; i--)
            mList[i].Stop();

        mList.Clear();
        mMono = null;
    }

    public Coroutine StartCoroutine(IEnumerator vRoutine, EVT_Coroutine vCallback = null)
    {
        TCoroutine vCoroutine;
        return StartCoroutine(out vCoroutine, vRoutine, vCallback);
    }

    public Coroutine StartCoroutine(out TCoroutine vCoroutine, IEnumerator vRoutine, EVT_Coroutine vCallback = null)
    {
        vCoroutine = new TCoroutine(this, vRoutine, vCallback);
        mList.Add(vCoroutine);
        return vCoroutine.Start(mMono);
    }

    internal void Del(TCoroutine vCoroutine)
    {
        mList.Remove(vCoroutine);
    }
}
