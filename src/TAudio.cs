using UnityEngine;

/// <summary>
/// One sound of a screen: an AudioSource on the given object, registered in TAudioMgr. Play and
/// PlayOneShot follow the manager's switches: a Music entry plays only while music is on, a Sound
/// entry only while sound is on.
/// </summary>
public class TAudio
{
    private TAudioMgr mMgr;
    private eAudio mKind;
    private AudioSource mSource;

    public TAudio(TAudioMgr vMgr, eAudio vKind, GameObject vObject)
    {
        mMgr = vMgr;
        mKind = vKind;

        if (vObject == null)
            return;

        // Each TAudio gets its own source, so two sounds on one object do not share a clip.
        mSource = vObject.AddComponent<AudioSource>();
        mSource.playOnAwake = false;
    }

    public eAudio Kind { get { return mKind; } }

    public AudioClip clip
    {
        get { return (mSource != null) ? mSource.clip : null; }
        set { if (mSource != null) mSource.clip = value; }
    }

    public bool loop
    {
        get { return mSource != null && mSource.loop; }
        set { if (mSource != null) mSource.loop = value; }
    }

    public bool playOnAwake
    {
        get { return mSource != null && mSource.playOnAwake; }
        set { if (mSource != null) mSource.playOnAwake = value; }
    }

    public bool isPlaying
    {
        get { return mSource != null && mSource.isPlaying; }
    }

    public void Play()
    {
        if (!CheckCanPlay())
            return;

        mSource.Play();
    }

    /// <summary>Plays the clip once over whatever is playing, so repeated calls overlap.</summary>
    public void PlayOneShot()
    {
        if (!CheckCanPlay())
            return;

        mSource.PlayOneShot(mSource.clip);
    }

    public void Stop()
    {
        if (mSource != null)
            mSource.Stop();
    }

    public void Free()
    {
        Stop();

        if (mMgr != null)
            mMgr.Del(this);

        mMgr = null;
        mSource = null;
    }

    private bool CheckCanPlay()
    {
        if (mSource == null || mSource.clip == null || mMgr == null)
            return false;

        if (mKind == eAudio.Music)
            return mMgr.IsMusic;

        if (mKind == eAudio.Sound)
            return mMgr.IsSound;

        return false;
    }
}
