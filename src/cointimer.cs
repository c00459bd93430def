/*
 * Attaches to an object but does nothing, since both Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;


public class cointimer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    
}
