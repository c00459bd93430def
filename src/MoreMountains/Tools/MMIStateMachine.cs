namespace MoreMountains.Tools
{
	/// <summary>
	/// This interface describes what the MMStateMachine needs to be registered as such and get updated along with the rest of the game
	/// </summary>
	public interface MMIStateMachine
    {
		bool TriggerEvents { get; set; }
	}
}
