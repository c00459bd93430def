/*
 * Shows a prompt object while a qualifying 2D collider stays inside this trigger, and hides it
 * when that collider leaves. The prompt starts hidden on Start, so the scene can leave it active
 * in the editor.
 */
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class triggerscript2 : MonoBehaviour
    {
    	public GameObject prompt;
        private bool starton;
        // Start is called before the first frame update
        public void Start()
        {
            prompt.SetActive(false);
        }

        public virtual void OnTriggerStay2D(Collider2D collider)
        {
            CorgiController collisionController = collider.GetComponent<CorgiController>();

            // A collider qualifies if it has a CorgiController or is tagged Dudes; any other
            // collider leaves the prompt as it is.
            if (collisionController == null && collider.gameObject.tag != "Dudes")
            {
                return;
            }
            // This runs on every physics step while the collider stays inside.
            prompt.SetActive(true);
        }

        public virtual void OnTriggerExit2D(Collider2D collider)
        {
            CorgiController collisionController = collider.GetComponent<CorgiController>();

            if (collisionController == null && collider.gameObject.tag != "Dudes")
            {
                return;
            }
            prompt.SetActive(false);
        }
    
    }
}
