/*
 * Subscribes to Corgi Engine game, character, level, pickup and state-change events on top of the
 * base achievement rules. Game events are passed straight to the base class. The other handlers
 * filter by player, event type or picked-up component but take no further action. Listening starts
 * in OnEnable and stops in OnDisable, so events arrive only while the component is enabled.
 */
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;
using UnityEngine;


namespace MoreMountains.CorgiEngine
{ 
	public class AchievementRules : MMAchievementRules, 
		MMEventListener<MMGameEvent>, 
		MMEventListener<MMCharacterEvent>, 
		MMEventListener<CorgiEngineEvent>,
		MMEventListener<MMStateChangeEvent<CharacterStates.MovementStates>>,
		MMEventListener<MMStateChangeEvent<CharacterStates.CharacterConditions>>,
		MMEventListener<PickableItemEvent>
	{
		/// <summary>
		/// Forwarding to the base keeps the base class's own handling of game events.
		/// </summary>
		public override void OnMMEvent(MMGameEvent gameEvent)
		{
			base.OnMMEvent(gameEvent);
		}

		/// <summary>
		/// Triggered on character events
		/// </summary>
		/// <param name="characterEvent">Character event.</param>
	public virtual void OnMMEvent(MMCharacterEvent characterEvent)
		{            
            // Only player characters pass this filter, and a Jump event ends in an empty case.
            if (characterEvent.TargetCharacter.CharacterType == Character.CharacterTypes.Player)
            {
                switch (characterEvent.EventType)
                {
                    case MMCharacterEventTypes.Jump:
                        break;
                }
            }
		}

        public virtual void OnMMEvent(CorgiEngineEvent corgiEngineEvent)
        {
            switch(corgiEngineEvent.EventType)
            {
                case CorgiEngineEventTypes.LevelEnd:
                    break;
                case CorgiEngineEventTypes.PlayerDeath:
                    break;
            }
        }

        public virtual void OnMMEvent(PickableItemEvent pickableItemEvent)
        {
            // The null check comes before the GetComponent calls below; Coin and Stimpack pickups
            // are told apart by which component the picked item carries.
            if (pickableItemEvent.PickedItem != null)
            {
                if (pickableItemEvent.PickedItem.GetComponent<Coin>()!=null)
                {
                }
                if (pickableItemEvent.PickedItem.GetComponent<Stimpack>() != null)
                {
                }
            }
        }

        /// <summary>
        /// Triggered when a character's movement state changes
        /// </summary>
        /// <param name="movementEvent"></param>
		public virtual void OnMMEvent(MMStateChangeEvent<CharacterStates.MovementStates> movementEvent)
		{
			
		}

        /// <summary>
        /// Triggered when a character's state changes
        /// </summary>
        /// <param name="conditionEvent"></param>
        public virtual void OnMMEvent(MMStateChangeEvent<CharacterStates.CharacterConditions> conditionEvent)
        {

        }


        /// <summary>
        /// Additional beahviours on enable
        /// </summary>
        protected override void OnEnable()
		{
			// The base call comes first so that its own subscriptions still happen; each event
			// type started here must have a matching stop in OnDisable.
			base.OnEnable();
			this.MMEventStartListening<MMCharacterEvent>();
			this.MMEventStartListening<CorgiEngineEvent>();
			this.MMEventStartListening<MMStateChangeEvent<CharacterStates.MovementStates>>();
			this.MMEventStartListening<MMStateChangeEvent<CharacterStates.CharacterConditions>>();
			this.MMEventStartListening<PickableItemEvent>();

		}

		/// <summary>
		/// Additional beahviours on disable
		/// </summary>
		protected override void OnDisable()
		{
			// Mirrors OnEnable and stops every event type that it started.
			base.OnDisable();
			this.MMEventStopListening<MMCharacterEvent>();
			this.MMEventStopListening<CorgiEngineEvent>();
			this.MMEventStopListening<MMStateChangeEvent<CharacterStates.MovementStates>>();
			this.MMEventStopListening<MMStateChangeEvent<CharacterStates.CharacterConditions>>();
			this.MMEventStopListening<PickableItemEvent>();

		}

	}
}
