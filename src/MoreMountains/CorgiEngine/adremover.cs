/*
 * Opens the popup on the extras object as soon as this component starts, so extras must carry an
 * MMPopup component.
 */
using UnityEngine;
using MoreMountains.MMInterface;

namespace MoreMountains.CorgiEngine
{   
    public class adremover : MonoBehaviour
    {
        
        public GameObject extras; 

        // Use this for initialization
        void Start()
        {      
        
            extras.GetComponent<MMPopup>().Open();
        

            AdRemover();

        }

        void AdRemover () 
        {
        
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
