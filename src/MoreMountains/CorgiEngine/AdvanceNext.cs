/*
 * Moves to the next level when the player presses the jump or jetpack button. It only does so
 * while the touch button on the same object is enabled. The level change itself is handed to the
 * LevelSelector on that object.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.InventoryEngine;
using MoreMountains.CorgiEngine;


namespace MoreMountains.CorgiEngine
{   
    public class AdvanceNext : MonoBehaviour
    {
        
        // Use this for initialization
        void Start()
        {      
            
        }

        // Update is called once per frame
        protected virtual void Update() 
        {
            if ((Input.GetButtonDown("Player1_Jump")) || (Input.GetButtonDown("Player1_Jetpack")) )
			{
				ButtonPressed();
			}  
            

        }

        public virtual void ButtonPressed()
		{
			// Both the keyboard or controller presses from Update and any direct calls to
			// ButtonPressed pass through this enabled check, so disabling the touch button blocks
			// advancing from every source.
			if (gameObject.GetComponent<MMTouchButton>().enabled)
			{
                gameObject.GetComponent<LevelSelector>().GoToLevel();
			}
		}

    }
}
