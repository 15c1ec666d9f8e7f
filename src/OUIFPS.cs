using UnityEngine;

/// <summary>
/// Measures the frame rate: FPS is the frames counted over the last half second, per second.
/// </summary>
public class OUIFPS : MonoBehaviour
{
    private const float UpdateInterval = 0.5f;

    private float mFPS;
    private float mKeg;
    private int mFrames;

    public float FPS { get { return mFPS; } }

    void Update()
    {
        mKeg += Time.deltaTime;
        mFrames++;

        if (mKeg < UpdateInterval)
            return;

        mFPS = mFrames / mKeg;
        mKeg = 0f;
        mFrames = 0;
    }
}
