/*
 * Moves an object each frame toward a destination Transform at a fixed speed. Once it is within
 * 0.01 units, it spawns an optional impact effect and destroys itself. Initialize must be called
 * right after creation, because Update reads the destination every frame.
 */
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine
{ 
	/// <summary>
	/// A simple behavior that will move an object towards its target until it reaches it, then destroy it.
	/// Used to instantiate Shockwave prefabs, but can be used for anything where you want an object to go from A to B at the speed of your choice
	/// </summary>
	[AddComponentMenu("Corgi Engine/Character/AI/Pathed Projectile")]
	public class PathedProjectile : MonoBehaviour 
	{	
		[Information("A GameObject with this component will move towards its target and get destroyed when it reaches it. Here you can define what object to instantiate on impact. Use the Initialize method to set its destination and speed.",InformationAttribute.InformationType.Info,false)]
		/// The effect to instantiate when touching the destination
		public GameObject DestroyEffect;

		/// <summary>
		/// Set only by Initialize. Update reads the destination's current position each frame, so a
		/// moving target is followed.
		/// </summary>
		protected Transform _destination;
		protected float _speed;

		/// <summary>
		/// Initialization
		/// </summary>
		/// <param name="destination">Destination.</param>
		/// <param name="speed">Speed.</param>
		public virtual void Initialize(Transform destination, float speed)
		{
			_destination = destination;
			_speed = speed;
		}

		/// <summary>
		/// On Update we move our object towards its destination. When we reach it we destroy ourselves.
		/// </summary>
		protected virtual void Update ()
		{
			// MoveTowards never overshoots: at speed 10 and 60 frames per second each step is at
			// most about 0.167 units, and the last step lands exactly on the target.
			transform.position = Vector3.MoveTowards(transform.position, _destination.position, Time.deltaTime * _speed);        

			float distanceSquared = (_destination.transform.position - transform.position).sqrMagnitude;
			// 0.0001 is a squared distance, so the arrival threshold is 0.01 units; comparing
			// squares avoids taking a square root.
			if (distanceSquared > 0.0001f) { return; }
			if (DestroyEffect != null)
			{
				Instantiate(DestroyEffect, transform.position, transform.rotation);    
			}
			Destroy(this.gameObject);
		}
	}
}
