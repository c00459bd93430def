using UnityEngine;
using UnityEngine.UI;

namespace MoreMountains.Tools
{
    /// <summary>
    /// The different types of achievements. For now only simple and progress are supported.
    /// Simple : wait to earn it and boom it's earned. Its progress will move to 100%, and can't go back
    /// Progress : store an amount of progress, will unlock at 100%
    /// </summary>
	public enum AchievementTypes
	{
        Simple,
        Progress
	}
}
