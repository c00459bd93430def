/*
 * Keeps this object active only when the saved controls setting is 5, and hides it otherwise,
 * including when no setting is saved, which reads as 0.
 */
using UnityEngine;

public class defaultscreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        int controlsscheme = PlayerPrefs.GetInt("controls");
        if(controlsscheme == 5)
        {
            
        }
        else
        {
             gameObject.SetActive(false);
        }
            
    

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
