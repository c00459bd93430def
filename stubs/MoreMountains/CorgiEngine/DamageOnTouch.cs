// Replacement for the engine asset's damage-on-touch zone, written from the level's hazards (the
// saws that MovingTiles restarts): a Player-tagged object entering its trigger takes DamageCaused
// from its Health, then stays invulnerable for InvincibilityDuration.
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class DamageOnTouch : MonoBehaviour
    {
        public int DamageCaused = 10;
        public float InvincibilityDuration = 0.5f;

        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {
            Health health = collider.GetComponent<Health>();
            if (collider.tag == "Player" && health != null)
            {
                health.Damage(DamageCaused, gameObject, InvincibilityDuration, InvincibilityDuration);
            }
        }
    }
}
