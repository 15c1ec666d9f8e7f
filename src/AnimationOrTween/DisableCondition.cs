namespace AnimationOrTween
{
    /// <summary>
    /// The condition under which objects get disabled.
    /// </summary>
    public enum DisableCondition
    {
        /// <summary>
        /// Signed like Direction, so the sign matches the direction after which objects turn off.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}
