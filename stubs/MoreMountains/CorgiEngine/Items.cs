// Replacement for the engine asset's pickups and activation zones, written from their callers in
// src/: a Player character touching a PickableItem picks it, and one entering a ButtonActivated
// zone triggers its action while activations are left.
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class PickableItem : MonoBehaviour
    {
        protected GameObject _collider;
        protected Character _character;

        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {
            _collider = collider.gameObject;
            if (!CheckIfPickable())
            {
                return;
            }
            MMEventManager.TriggerEvent(new PickableItemEvent(this));
            Pick();
            gameObject.SetActive(false);
        }

        protected virtual bool CheckIfPickable()
        {
            _character = _collider.GetComponent<Character>();
            return _character != null && _character.CharacterType == Character.CharacterTypes.Player;
        }

        protected virtual void Pick()
        {
        }
    }

    public class ButtonActivated : MonoBehaviour
    {
        /// 0 means any number of activations
        public int MaxNumberOfActivations = 0;
        public bool Activated;
        protected int _numberOfActivationsLeft;

        protected virtual void Awake()
        {
            _numberOfActivationsLeft = MaxNumberOfActivations;
        }

        protected virtual void OnTriggerEnter2D(Collider2D collider)
        {
            Character character = collider.GetComponent<Character>();
            if (character == null || character.CharacterType != Character.CharacterTypes.Player)
            {
                return;
            }
            TriggerButtonAction();
        }

        protected virtual bool CheckNumberOfUses()
        {
            return MaxNumberOfActivations == 0 || _numberOfActivationsLeft > 0;
        }

        /// <summary>
        /// Unlike the engine's version, which checks the uses left and then activates the zone,
        /// this one only counts down, so CheckNumberOfUses and ZoneActivated are never called.
        /// </summary>
        public virtual void TriggerButtonAction()
        {
            if (MaxNumberOfActivations > 0)
            {
                _numberOfActivationsLeft--;
            }
        }

        protected virtual void ZoneActivated()
        {
            Activated = true;
        }
    }

    public class CheckPoint : MonoBehaviour
    {
    }
}
