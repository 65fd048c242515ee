namespace UnityToolbag
{
    /// <summary>
    /// Condition under which to reset the animation after enabling the animator component.
    /// </summary>
    public enum SpriteFrameAnimationResetOption
    {	
        /// <summary>
        /// Always resume the current animation from the last time the animator component was disabled.
        /// </summary>
        DontReset,
        
        /// <summary>
        /// Reset the animation only if the component wasn't disabled when it was started.
        /// </summary>
        ResetIfNew,
        
        /// <summary>
        /// Always reset the animation.
        /// </summary>
        ResetAlways
    }
}
