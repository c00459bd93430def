// Replacement for the engine asset's projectile spawner and path movement, written from
// MovingTiles: Fire sends a PathedProjectile toward the destination, and a PathMovement object
// moves through its points, then stops until MovementStopped is cleared.
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class PathedProjectileSpawner : MonoBehaviour
    {
        public Transform Destination;
        public PathedProjectile Projectile;
        public float Speed = 10f;
        public bool doubleshot;

        public virtual void Fire()
        {
            PathedProjectile projectile = Instantiate(Projectile, transform.position, transform.rotation);
            projectile.Initialize(Destination, Speed);
        }

        public virtual void Fire2()
        {
            if (doubleshot)
            {
                Fire();
            }
        }
    }

    public class PathMovement : MonoBehaviour
    {
        /// points relative to the start position
        public Vector3[] PathElements = new Vector3[0];
        public float MovementSpeed = 5f;
        public bool MovementStopped;
        protected Vector3 _origin;
        protected int _index;

        protected virtual void Start()
        {
            _origin = transform.position;
        }

        protected virtual void Update()
        {
            if (MovementStopped || PathElements.Length == 0)
            {
                return;
            }
            Vector3 target = _origin + PathElements[_index];
            transform.position = Vector3.MoveTowards(transform.position, target, MovementSpeed * Time.deltaTime);
            if (transform.position == target && ++_index == PathElements.Length)
            {
                _index = 0;
                MovementStopped = true;
            }
        }
    }
}
