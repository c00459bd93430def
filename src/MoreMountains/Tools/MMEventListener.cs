using UnityEngine;

namespace MoreMountains.Tools
{
	/// <summary>
	/// Add this interface to a MonoBehaviour and it'll be able to catch events of the specified type 
	/// </summary>
	public interface MMEventListener<T> : MMEventListenerBase
	{
		void OnMMEvent(T eventType);
	}
}
