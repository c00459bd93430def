/*
 * Refreshes a coin counter shortly after each time its object is enabled, so a reopened panel
 * shows the saved coin total. Once removeads is 1, it shows blank counts and an infinity icon
 * instead.
 */
using UnityEngine;
using UnityEngine.UI;


public class adcounter : MonoBehaviour
{

    void OnEnable()
    {
        Invoke("UpdateCounter", 0.01f);
    }



    void UpdateCounter()
    {
 
        // CoinNumber3 and infinitycoin are found by name, so they must exist in the active scene
        // whenever ads are removed.
        if(PlayerPrefs.GetInt("removeads") == 1)
                        {
                            GetComponent<Text>().text = string.Empty;
                            GameObject.Find("CoinNumber3").GetComponent<Text>().text = string.Empty;
                            GameObject.Find("infinitycoin").GetComponent<Image>().enabled = true;
     
                        }
                        else
                        {
                            GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
                        }

    }
    

    // Update is called once per frame
    void Update()
    {
        
    }

}
