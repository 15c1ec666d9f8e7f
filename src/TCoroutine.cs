using System.Collections;
using UnityEngine;

/// <summary>
/// One coroutine started through TCoroutineMgr. It steps its routine itself, so Stop ends it at
/// once; either way the end is reported once to the callback and the manager forgets it.
/// </summary>
public class TCoroutine
{
    private TCoroutineMgr mMgr;
    private MonoBehaviour mMono;
    private IEnumerator mRoutine;
    private EVT_Coroutine mCallback;
    private Coroutine mCoroutine;
    private bool mIsRun;

    public TCoroutine(TCoroutineMgr vMgr, IEnumerator vRoutine, EVT_Coroutine vCallback)
    {
        mMgr = vMgr;
        mRoutine = vRoutine;
        mCallback = vCallback;
    }

    public bool IsRun { get { return mIsRun; } }

    internal Coroutine Start(MonoBehaviour vMono)
    {
        mMono = vMono;
        mIsRun = true;
        mCoroutine = mMono.StartCoroutine(Run());
        return mCoroutine;
    }

    public void Stop()
    {
        if (!mIsRun)
            return;

        if (mMono != null && mCoroutine != null)
            mMono.StopCoroutine(mCoroutine);

        End(true);
    }

    private IEnumerator Run()
    {
        while (mIsRun && mRoutine != null && mRoutine.MoveNext())
            yield return mRoutine.Current;

        if (mIsRun)
            End(false);
    }

    private void End(bool vManual)
    {
        mIsRun = false;
        mMgr.Del(this);

        if (mCallback != null)
            mCallback(vManual);
    }
}
