// Replacement for the engine asset's character classes, written from their callers in src/: the
// Character with its type and frozen condition, its states, the character events, Health (each
// death costs a life and raises the death event that the scene wires; hearts show the lives
// left), and the CorgiController that moves the object under forces and gravity.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MoreMountains.CorgiEngine
{
    public class CharacterStates
    {
        public enum MovementStates { Null, Idle, Walking, Falling, Running, Dashing, Jumping, DoubleJumping, WallClinging, WallJumping }

        public enum CharacterConditions { Normal, ControlledMovement, Frozen, Paused, Dead }
    }

    public class Character : MonoBehaviour
    {
        public enum CharacterTypes { Player, AI }

        public enum FacingDirections { Left, Right }

        public CharacterTypes CharacterType = CharacterTypes.AI;
        public CharacterStates.CharacterConditions Condition = CharacterStates.CharacterConditions.Normal;

        public virtual void UnFreeze()
        {
            Condition = CharacterStates.CharacterConditions.Normal;
        }
    }

    public struct MMCharacterEvent
    {
        public Character TargetCharacter;
        public MMCharacterEventTypes EventType;

        public MMCharacterEvent(Character character, MMCharacterEventTypes eventType)
        {
            TargetCharacter = character;
            EventType = eventType;
        }
    }

    public class Health : MonoBehaviour
    {
        public int InitialHealth = 30;
        public int MaximumHealth = 100;
        public int MaximumLives = 2;
        public int CurrentHealth;
        public int CurrentLives;
        public bool Invulnerable;
        /// what the scene wires to the character's death
        public Action OnDeath;

        protected virtual void Awake()
        {
            CurrentHealth = InitialHealth;
            CurrentLives = MaximumLives;
        }

        public virtual void GetHealth(int health, GameObject instigator)
        {
            CurrentHealth = Math.Min(CurrentHealth + health, MaximumHealth);
        }

        /// <summary>
        /// flickerDuration is ignored in this stub, while the engine's Health makes the character
        /// flicker for that long after a hit.
        /// </summary>
        public virtual void Damage(int damage, GameObject instigator, float flickerDuration, float invincibilityDuration)
        {
            if (Invulnerable || CurrentHealth <= 0)
            {
                return;
            }
            CurrentHealth -= damage;
            if (invincibilityDuration > 0f)
            {
                StartCoroutine(Invulnerability(invincibilityDuration));
            }
            if (CurrentHealth > 0)
            {
                return;
            }
            CurrentLives--;
            CurrentHealth = CurrentLives < 1 ? 0 : InitialHealth;
            UpdateHearts();
            OnDeath?.Invoke();
        }

        protected virtual IEnumerator Invulnerability(float duration)
        {
            Invulnerable = true;
            yield return new WaitForSeconds(duration);
            Invulnerable = false;
        }

        public virtual void UpdateHearts()
        {
            GameObject life1 = GameObject.Find("life1");
            GameObject life2 = GameObject.Find("life2");
            if (life1 != null)
            {
                life1.GetComponent<Image>().enabled = CurrentLives >= 1;
            }
            if (life2 != null)
            {
                life2.GetComponent<Image>().enabled = CurrentLives >= 2;
            }
        }
    }

    public class CorgiControllerState
    {
        public bool IsGrounded = true;
    }

    public class CorgiController : MonoBehaviour
    {
        public float Gravity = -30f;
        public CorgiControllerState State = new CorgiControllerState();
        public Vector3 Speed;
        protected float _groundY;

        public virtual void SetHorizontalForce(float x)
        {
            Speed.x = x;
        }

        public virtual void SetVerticalForce(float y)
        {
            if (State.IsGrounded && y > 0f)
            {
                _groundY = transform.position.y;
                State.IsGrounded = false;
            }
            Speed.y = y;
        }

        /// <summary>
        /// Ground in this stub is only the height the last upward force started from, kept in
        /// _groundY, while the engine's controller finds ground by raycasts against platform
        /// colliders.
        /// </summary>
        protected virtual void FixedUpdate()
        {
            Vector3 p = transform.position + Speed * Time.deltaTime;
            Speed.x = 0f;
            if (!State.IsGrounded)
            {
                Speed.y += Gravity * Time.deltaTime;
                if (p.y <= _groundY)
                {
                    p.y = _groundY;
                    Speed.y = 0f;
                    State.IsGrounded = true;
                }
            }
            transform.position = p;
        }
    }

    public class Weapon : MonoBehaviour
    {
    }
}
