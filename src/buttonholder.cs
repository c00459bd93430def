/*
 * Holds a guibuttons object reference set in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

public class buttonholder : MonoBehaviour
{
 public GameObject guibuttons;
 
    // Start is called before the first frame update
    void Start()
    {
        
    }

     
         
     
    




    // Update is called once per frame
    void Update()
    {
        
    }
}
