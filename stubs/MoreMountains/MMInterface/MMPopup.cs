// Replacement for the engine asset's MMPopup, written from its callers in src/: Open and Close
// show and hide the popup through its CanvasGroup and keep its object active, since the game
// finds popups by name.
using UnityEngine;

namespace MoreMountains.MMInterface
{
    public class MMPopup : MonoBehaviour
    {
        public bool CurrentlyOpen;

        protected virtual void Awake()
        {
            Group.alpha = CurrentlyOpen ? 1f : 0f;
        }

        CanvasGroup Group => GetComponent<CanvasGroup>() ?? gameObject.AddComponent<CanvasGroup>();

        public virtual void Open()
        {
            CurrentlyOpen = true;
            Group.alpha = 1f;
        }

        public virtual void Close()
        {
            CurrentlyOpen = false;
            Group.alpha = 0f;
        }
    }
}
