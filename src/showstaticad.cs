/*
 * Shows Unity Ads videos from menu buttons: a rewarded video that pays five coins when watched to
 * the end, and a plain interstitial. Both reset the deathAd and winAd counters, the interstitial
 * before it plays and the rewarded video only when it finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using MoreMountains.MMInterface;

public class showstaticad : MonoBehaviour {

	// Use this for initialization
	void Start () {}

	public void showad () {
        // When the rewardedVideo placement is not ready, the button does nothing.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
	}

    public void showinterstitialad()
    {
        if (Advertisement.IsReady("video"))
        {
            PlayerPrefs.SetInt("deathAd", 0);
            PlayerPrefs.SetInt("winAd", 0);
            Advertisement.Show("video");
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
				// A finished ad adds five coins to the saved total: 0 coins becomes 5.
				int coinnumber = PlayerPrefs.GetInt("Coins");
				coinnumber += 5;
				PlayerPrefs.SetInt("Coins",coinnumber);
                PlayerPrefs.SetInt("deathAd", 0);
                PlayerPrefs.SetInt("winAd", 0);

                if (PlayerPrefs.GetInt("removeads") == 1)
                {
                    GameObject.Find("CoinNumber").GetComponent<Text>().text = string.Empty; GameObject.Find("CoinNumber3").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("infinitycoin").GetComponent<Image>().enabled = true;
                }
                else{
                    GameObject.Find("CoinNumber").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
                }
				
				// Cancels the free-coin timer on CoinTimer and its reminder, because the player
				// now holds coins.
				GameObject.Find("CoinTimer").GetComponent<NotificationRegistrationExample>().RemoveNotification();
				GameObject.Find("CoinNumber").GetComponent<soundclips>().CoinsEarnSound();
                GameObject.Find("OutOfCoins").GetComponent<MMPopup>().Close();
                break;
            // A skipped ad pays nothing.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                // A failed ad opens the noad popup, and NoAdClose closes it 2.5 seconds later.
                GameObject.Find("noad").GetComponent<MMPopup>().Open();
                Invoke("NoAdClose", 2.5f);
                break;
        }
    }

    public void NoAdClose()
    {
        GameObject.Find("noad").GetComponent<MMPopup>().Close();
    }

	public void debugcoin(){
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
