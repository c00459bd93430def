/*
 * Declares the payloads broadcast through MMEventManager for engine events, star pickups, score
 * changes and timescale changes. It also declares a plain class holding a level name, an entry
 * point index and a facing direction for use across level changes. These types only carry values;
 * all behaviour lives in the code that triggers or listens for them.
 */
using UnityEngine; 
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// An event struct used to signal various player events.
	/// </summary>
	public struct CorgiEngineEvent
	{
		public CorgiEngineEventTypes EventType;

		public CorgiEngineEvent(CorgiEngineEventTypes eventType)
		{
			EventType = eventType;
		}
	}

	public struct CorgiEngineStarEvent
	{
		public int StarID;
		public string SceneName;

		/// <summary>
		/// The constructor takes the scene name first, the reverse of the field order.
		/// </summary>
		public CorgiEngineStarEvent(string sceneName, int starID)
		{
			SceneName = sceneName;
			StarID = starID;
		}
	}

	/// <summary>
	/// An event used to signal Points additions
	/// </summary>
	public struct CorgiEnginePointsEvent
	{
		public PointsMethods PointsMethod;
		public int Points;

		public CorgiEnginePointsEvent(PointsMethods pointsMethod, int points)
		{
			PointsMethod = pointsMethod;
			Points = points;
		}
	}

	/// <summary>
	/// An event used to signal timescale changes
	/// </summary>
	public struct CorgiEngineTimeScaleEvent
	{
		public TimeScaleMethods TimeScaleMethod;
		public float TimeScale;
		/// <summary>
		/// Duration is what TimeScaleMethods.For uses; the Set and Reset events fired by
		/// TimeModifier pass 0.
		/// </summary>
		public float Duration;

		public CorgiEngineTimeScaleEvent(TimeScaleMethods timeScaleMethod, float timeScale, float duration)
		{
			TimeScaleMethod = timeScaleMethod;
			TimeScale = timeScale;
			Duration = duration;
		}
	}

	/// <summary>
	/// A storage class used to store points of entry between level changes.
	/// </summary>

	public class PointsOfEntryStorage
	{
		/// <summary>
		/// Unlike the event structs above, this is a class, so its instances are shared by
		/// reference.
		/// </summary>
		public string LevelName;
		public int PointOfEntryIndex;
		public Character.FacingDirections FacingDirection;

		public PointsOfEntryStorage(string levelName, int pointOfEntryIndex, Character.FacingDirections facingDirection)
		{
			LevelName = levelName;
			FacingDirection = facingDirection;
			PointOfEntryIndex = pointOfEntryIndex;
		}
	}
}
