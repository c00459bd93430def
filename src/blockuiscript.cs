/*
 * Deactivates its own object removetime seconds after start, 0.5 by default, so the object stays
 * visible only briefly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;




public class blockuiscript : MonoBehaviour
{
public float removetime = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        Invoke("removeobject", removetime);
    }


     void removeobject()
     {
        transform.gameObject.SetActive(false);
     }


    // Update is called once per frame
    void Update()
    {
        
    }
}
