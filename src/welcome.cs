using UnityEngine;
using MoreMountains.MMInterface;

public class welcome : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("firstrun")) 
        {
        }
        else 
            {

                PlayerPrefs.SetInt("firstrun", 1);
                Invoke("control", 0.2f);
            }

    }

    private void control() 
    {
        GetComponent<MMPopup>().Open();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
