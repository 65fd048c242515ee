namespace UnityToolbag
{
    /// <summary>
    /// Size mode for <see cref="TitleSafe"/>.
    /// </summary>
    public enum TitleSafeSizeMode
    {
        /// <summary>
        /// Area is defined by pixel amounts.
        /// </summary>
        Pixels,

        /// <summary>
        /// Area is defined by percentages of the screen space.
        /// </summary>
        Percentage
    }
}
