namespace AnimationOrTween
{
    /// <summary>
    /// The direction that the tween should play.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are signed so the value can be used as a play direction, with Toggle
        /// flipping it.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }
}
