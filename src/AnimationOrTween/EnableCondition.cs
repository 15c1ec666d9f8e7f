namespace AnimationOrTween
{
    /// <summary>
    /// The way objects are automatically enabled.
    /// </summary>
    public enum EnableCondition
    {
        /// <summary>
        /// IgnoreDisabledState plays the tween without changing whether the object is active.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}
