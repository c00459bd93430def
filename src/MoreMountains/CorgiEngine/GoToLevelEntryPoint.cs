using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// This class extends CorgiEngine's FinishLevel to store an entry point after having collided with the zone
	/// </summary>
	public class GoToLevelEntryPoint : FinishLevel
	{
		[Space(10)]
		[Header("Points of Entry")]
        /// the index of the point to spawn the player at when the level is loaded
        public int PointOfEntryIndex;
		/// the direction to make the player face upon entering
        public Character.FacingDirections FacingDirection;

		/// <summary>
		/// Goes to next level.
		/// </summary>
		public override void GoToNextLevel()
		{
	        PersistentSingleton<GameManager>.Instance.StorePointsOfEntry(LevelName,PointOfEntryIndex,FacingDirection);
			base.GoToNextLevel();
		}
	}
}
