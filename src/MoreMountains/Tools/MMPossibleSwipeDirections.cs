namespace MoreMountains.Tools
{
    /// <summary>
    /// A list of possible swipe directions
    /// </summary>
    public enum MMPossibleSwipeDirections
    {
        Up,
        Down,
        Left,
        Right
    }
}
