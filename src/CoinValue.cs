/*
 * Shows the saved coin total on this object's Text, or blank counts and an infinity icon when
 * removeads is 1. Start also gives a first-time player 4 coins. updatecoins repeats the same
 * display so that other scripts can refresh it after the total changes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class CoinValue : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    // This applies only when the key is missing, so an existing balance of 0 is kept.
    if(!PlayerPrefs.HasKey("Coins"))
    {
      PlayerPrefs.SetInt("Coins", 4);
    }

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

    
   /// <summary>
   /// Reads the count from PlayerPrefs afresh, so callers must save the new total before calling
   /// it.
   /// </summary>
   public void updatecoins()
  {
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
