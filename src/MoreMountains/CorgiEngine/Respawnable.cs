using UnityEngine;
using MoreMountains.CorgiEngine;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Add this interface to any class that needs to listen to respawn events and implement the OnPlayerRespawn() method.
	/// </summary>

	public interface Respawnable
    {
        void OnPlayerRespawn(CheckPoint checkpoint, Character player);
	}
}
