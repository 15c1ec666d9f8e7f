/*
 * Before the base update, restarts the animation via ResetToBeginning when the current frame's
 * sprite name equals RebeginingName; an empty name turns this off.
 */
using UnityEngine;

public class Lantero_UISpriteAnim : UISpriteAnimation
{
    public string RebeginingName = string.Empty;
    protected override void Update() 
    { 
        if (RebeginingName != string.Empty && mSpriteNames[mIndex] == RebeginingName)
        {
            ResetToBeginning();
        }
        base.Update();
    }
}
