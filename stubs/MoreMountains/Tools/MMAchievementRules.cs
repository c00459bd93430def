// Replacement for the engine asset's MMAchievementRules, written from AchievementRules: it
// listens to game events between OnEnable and OnDisable and logs each one it receives.
using UnityEngine;

namespace MoreMountains.Tools
{
    public class MMAchievementRules : MonoBehaviour, MMEventListener<MMGameEvent>
    {
        public virtual void OnMMEvent(MMGameEvent gameEvent)
        {
            Debug.Log("Achievement event: " + gameEvent.EventName);
        }

        protected virtual void OnEnable()
        {
            this.MMEventStartListening<MMGameEvent>();
        }

        protected virtual void OnDisable()
        {
            this.MMEventStopListening<MMGameEvent>();
        }
    }
}
