namespace MoreMountains.CorgiEngine
{
	/// <summary>
    /// What to do when trying to add points
    /// </summary>
	public enum PointsMethods
	{
		Add,
		Set
	}
}
