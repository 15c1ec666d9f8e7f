/*
 * Groups a GameObject with its Animation and one AnimationState.
 */
using UnityEngine;

public class rAnimationBase
{
    public GameObject Base;
    public AnimationState BaseAniStage;
    public Animation BaseAni;
    public rAnimationBase()
    {
        Base = null;
        BaseAniStage = null;
        BaseAni = null;
    } 
    /// <summary>
    /// BaseAni and BaseAniStage must be assigned first, because the constructor leaves both null.
    /// </summary>
    public void Reset()
    {
        BaseAni.Stop();
        BaseAniStage.time = 0.0f;
    }
}
