// Replacement for the engine asset's MMTouchButton, written from its callers in src/:
// DisableButton leaves the component disabled, which AdvanceNext checks before advancing.
using UnityEngine;

namespace MoreMountains.Tools
{
    public class MMTouchButton : MonoBehaviour
    {
        public virtual void DisableButton()
        {
            enabled = false;
        }
    }
}
