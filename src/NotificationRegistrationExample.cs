/*
 * Runs a free-coin refill timer for a player who is out of coins. CoinNotification saves the start
 * time and three pending-coin flags in PlayerPrefs and schedules a reminder nine minutes ahead.
 * checktime then polls once a second through Invoke, shows the countdown and pays one coin at each
 * three-minute mark. All state lives in PlayerPrefs, so Start resumes after a restart and pays any
 * coins already due. RemoveNotification, which the rewarded-ad script also calls, clears that
 * state and cancels the reminder.
 */
using UnityEngine;
using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class NotificationRegistrationExample : MonoBehaviour {

    DateTime currentDate;
    DateTime oldDate;

    /// <summary>
    /// Header and short timer label, which checktime shows while a timer is saved and hides
    /// otherwise.
    /// </summary>
    public GameObject Coinheader;
    public GameObject Coinlabel;

  
    void checktime(){
        if (!PlayerPrefs.HasKey("sysString"))
        {
            Coinheader.SetActive(false);
            Coinlabel.SetActive(false);
        }
        else
        {
            Coinheader.SetActive(true);
            Coinlabel.SetActive(true);
            currentDate = System.DateTime.Now;
            // sysString holds DateTime.ToBinary as decimal text, so it is parsed to a long before
            // FromBinary.
            oldDate = System.DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("sysString")));
            print("oldDate: " + oldDate);
            TimeSpan difference = currentDate.Subtract(oldDate);
            print("Difference: " + difference);

            // mins counts the whole minutes left to the next three-minute mark. Example: 4:20
            // elapsed gives Minutes 4, so mins is 1 and secs is 40, shown as 01:40 before the coin
            // at 6:00.
            int mins = 0;
            if (difference.Minutes >= 9)
            {
                mins = 0;
            }
            else if (difference.Minutes == 8)
            {
                mins = 0;
            }
            else if (difference.Minutes == 7)
            {
                mins = 1;
            }
            else if (difference.Minutes == 6)
            {
                mins = 2;
            }
            else if (difference.Minutes == 5)
            {
                mins = 0;
            }
            else if (difference.Minutes == 4)
            {
                mins = 1;
            }
            else if (difference.Minutes == 3)
            {
                mins = 2;
            }
            else if (difference.Minutes == 2)
            {
                mins = 0;
            }
            else if (difference.Minutes == 1)
            {
                mins = 1;
            }
            else if (difference.Minutes == 0)
            {
                mins = 2;
            }

            // On an exact minute secs would be 60, so it becomes 0 and one minute is carried: 1:00
            // elapsed shows 02:00.
            int secs = 60 - difference.Seconds;
            if (secs == 60)
            {
                secs = 0;
                mins += 1;
            }

            GetComponent<Text>().text = string.Format("Next Coin in: {0:D2}:{1:D2}", mins, secs);
            Coinlabel.GetComponent<Text>().text = string.Format("{0:D1}:{1:D2}",mins, secs);
            // Each payout needs both the elapsed time and its flag, then deletes the flag, so each
            // coin is paid once. After 12 minutes away all three blocks run in this one call and
            // add three coins.
            if (difference.TotalMinutes >= 3 && PlayerPrefs.HasKey("Coin1"))
            {
                int coinnumber = PlayerPrefs.GetInt("Coins");
                coinnumber += 1;
                PlayerPrefs.SetInt("Coins", coinnumber);
                PlayerPrefs.DeleteKey("Coin1");
                // With removeads set to 1 the coin counters are blanked and the infinity image is
                // shown instead of a number.
                if (PlayerPrefs.GetInt("removeads") == 1)
                {
                    GameObject.Find("CoinNumber").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("CoinNumber3").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("infinitycoin").GetComponent<Image>().enabled = true;
                }
                else
                {
                    GameObject.Find("CoinNumber").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
                }
                GameObject.Find("CoinNumber").GetComponent<soundclips>().CoinsEarnSound();
            }
            if (difference.TotalMinutes >= 6 && PlayerPrefs.HasKey("Coin2"))
            {
                int coinnumber = PlayerPrefs.GetInt("Coins");
                coinnumber += 1;
                PlayerPrefs.SetInt("Coins", coinnumber);
                PlayerPrefs.DeleteKey("Coin2");
                PlayerPrefs.DeleteKey("Coin1");
                if (PlayerPrefs.GetInt("removeads") == 1)
                {
                    GameObject.Find("CoinNumber").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("CoinNumber3").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("infinitycoin").GetComponent<Image>().enabled = true;
                }
                else
                {
                    GameObject.Find("CoinNumber").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
                }
                GameObject.Find("CoinNumber").GetComponent<soundclips>().CoinsEarnSound();
            }
            // The third coin ends the timer: the flags and start time are deleted and the labels
            // hidden, so no further poll is scheduled.
            if (difference.TotalMinutes >= 9 && PlayerPrefs.HasKey("Coin3"))
            {
                int coinnumber = PlayerPrefs.GetInt("Coins");
                coinnumber += 1;
                PlayerPrefs.SetInt("Coins", coinnumber);
                PlayerPrefs.DeleteKey("Coin3");
                PlayerPrefs.DeleteKey("Coin2");
                PlayerPrefs.DeleteKey("Coin1");
                PlayerPrefs.DeleteKey("sysString");
                if (PlayerPrefs.GetInt("removeads") == 1)
                {
                    GameObject.Find("CoinNumber").GetComponent<Text>().text = string.Empty; GameObject.Find("CoinNumber3").GetComponent<Text>().text = string.Empty;
                    GameObject.Find("infinitycoin").GetComponent<Image>().enabled = true;
                }
                else
                {
                    GameObject.Find("CoinNumber").GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
                }
                GameObject.Find("CoinNumber").GetComponent<soundclips>().CoinsEarnSound();
                Coinheader.SetActive(false);
                Coinlabel.SetActive(false);
            }
            else
            {
                // In every other case, including just after a first or second coin, the next poll
                // runs one second later.
                Invoke("checktime",1);
            }
        }
    }

    void OnApplicationQuit()
    {
  
    }

    private void Start()
    {
        // Resumes polling only when a timer was saved earlier.
        if (PlayerPrefs.HasKey("sysString"))
        {
            checktime();
        }
    }

    public void Register() {
      
    }

    void Update()
    {
    }

    /// <summary>
    /// Starts a timer only at zero coins, with no timer running and removeads not 1; otherwise the
    /// call does nothing.
    /// </summary>
    public void CoinNotification(){
      if(PlayerPrefs.GetInt("Coins") == 0 && !PlayerPrefs.HasKey("sysString") && PlayerPrefs.GetInt("removeads") != 1){
                NotificationManager.CancelAll();
                PlayerPrefs.SetInt("Coin1",1);
                PlayerPrefs.SetInt("Coin2",1);
                PlayerPrefs.SetInt("Coin3",1);
                PlayerPrefs.SetString("sysString",System.DateTime.Now.ToBinary().ToString());
                // Fires after 540 seconds, the nine minutes at which checktime pays the last coin;
                // any earlier reminder was cancelled just above.
                NotificationManager.Send(TimeSpan.FromSeconds(540), "Synthwave Escape", "Your coins are ready!", new Color(0.4f,0.3f,0.15f),NotificationIcon.Bell);
                Invoke("checktime",1);
        }
    }

    /// <summary>
    /// With sysString deleted, a poll that is already scheduled hides the labels and schedules no
    /// more.
    /// </summary>
    public void RemoveNotification(){
        Coinheader.SetActive(false);
        Coinlabel.SetActive(false);
        NotificationManager.CancelAll();
        PlayerPrefs.DeleteKey("Coin1");
        PlayerPrefs.DeleteKey("Coin2");
        PlayerPrefs.DeleteKey("Coin3");
        PlayerPrefs.DeleteKey("sysString");
    }
}
