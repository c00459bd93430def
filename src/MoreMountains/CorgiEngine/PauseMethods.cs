namespace MoreMountains.CorgiEngine
{
	/// <summary>
    /// Pause methods
    /// </summary>
	public enum PauseMethods
	{
		PauseMenu,
		NoPauseMenu
	}
}
