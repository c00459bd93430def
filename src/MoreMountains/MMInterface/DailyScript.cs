/*
 * Grants a daily login bonus over a five-day streak, all stored in PlayerPrefs. One second after
 * start, TimerUpdate compares today's date with the saved last-opened date. It then advances,
 * resets or keeps the streak day, and calls pop when a bonus is due. pop opens the bonus popup,
 * highlights the coin for the current day, adds that day's coins to the saved total and refreshes
 * the coin display. BonusDay must be between 1 and 5 whenever pop runs, because it indexes Coins.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace MoreMountains.MMInterface
{   
    public class DailyScript : MonoBehaviour 
    {
    public GameObject DailyBonus;
    public GameObject[] Coins;
    public GameObject DailyText;
  

    // Start is called before the first frame update
    void Start()
    {
     // TimerUpdate runs once, one second after start, and it is the only caller of pop.
     Invoke("TimerUpdate", 1f);           
       
    }



 
     void pop()
    {

 
        DailyBonus.GetComponent<MMPopup>().Open();





        // BonusDay is 1-based, so day 3 lights Coins[2]; the array needs at least five entries.
        Coins[PlayerPrefs.GetInt("BonusDay") - 1].GetComponent<Image>().color = Color.white;
        Coins[PlayerPrefs.GetInt("BonusDay") - 1].GetComponent<Animator>().enabled = true;
       

                DailyText.GetComponent<Text>().text = PlayerPrefs.GetInt("BonusDay") + " Day Streak";



            int coincount = PlayerPrefs.GetInt("Coins");

                // Rewards grow with the streak: days 1 to 5 add 1, 2, 4, 6 and 10 coins, so a full
                // five-day streak earns 23 coins.
                if(PlayerPrefs.GetInt("BonusDay") == 1)
                {
               
                    coincount = coincount + 1;
                }
                else if(PlayerPrefs.GetInt("BonusDay") == 2)
                {
               
                    coincount = coincount + 2;
                }
                else if(PlayerPrefs.GetInt("BonusDay") == 3)
                {
                
                    coincount = coincount + 4;
                }
                else if(PlayerPrefs.GetInt("BonusDay") == 4)
                {
              
                    coincount = coincount + 6;
                }
                else if(PlayerPrefs.GetInt("BonusDay") == 5)
                {
                // On the fifth day this text replaces the streak text set above and tells the
                // player that the streak will restart.
                DailyText.GetComponent<Text>().text = "Wow! 5 Day Streak";
                GameObject.Find("StreakLabelBottom").GetComponent<Text>().text = "start a new streak tomorrow!";
               
                    coincount = coincount + 10;
                }

          
        
        

       //save daily add coins
        PlayerPrefs.SetInt("Coins", coincount);


            // When removeads is 1, the coin labels are blanked and an infinity icon is shown
            // instead, although the bonus coins were still saved just above.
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



                            //sound
        GameObject.Find("CoinNumber").GetComponent<soundclips>().CoinsEarnSound();
    }






      
   
     void TimerUpdate()
    {
        // On first launch the streak starts at day 1, today's date is stamped and the day-1 bonus
        // is paid. The block below then sees a zero-day gap and does nothing more.
        if(!PlayerPrefs.HasKey("BonusDay")) //set the display only if its the first time the index is called
        {
            PlayerPrefs.SetInt("BonusDay", 1);
            PlayerPrefs.SetInt("LastOpened_Year", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("LastOpened_Month", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("LastOpened_Day", System.DateTime.Now.Day);

            pop();

        }                                     
        if(PlayerPrefs.HasKey("BonusDay"))
        {
            // Both dates are built from year, month and day only, so the time of day never affects
            // the gap.
            System.DateTime currentdate = new System.DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month,System.DateTime.Now.Day); //get the current date
            System.DateTime previousdate = new System.DateTime(PlayerPrefs.GetInt("LastOpened_Year"), PlayerPrefs.GetInt("LastOpened_Month"),PlayerPrefs.GetInt("LastOpened_Day")); //get the saved date
            
            // Duration makes the gap non-negative, so a clock set back by one day also counts as a
            // one-day gap.
            TimeSpan timeinbetween = currentdate.Subtract(previousdate).Duration(); //the time inbetween the saved date vs the current date (compare)

            // The date is saved before the streak decision, so every visit moves the reference
            // date to today.
            PlayerPrefs.SetInt("LastOpened_Year", System.DateTime.Now.Year);
            PlayerPrefs.SetInt("LastOpened_Month", System.DateTime.Now.Month);
            PlayerPrefs.SetInt("LastOpened_Day", System.DateTime.Now.Day);

            if(timeinbetween.Days == 1) //if total days is only 1 day
            {
                int currentday = PlayerPrefs.GetInt("BonusDay");
                currentday = currentday + 1;
                // After day 5 the streak wraps to 1, so on six days in a row the sixth day pays
                // the day-1 bonus again.
                if(currentday > 5)
            {
                currentday = 1;
            }
                PlayerPrefs.SetInt("BonusDay", currentday); //increment 1 day   
                pop();
            }
            else
            {
                // Reopening on the same day pays nothing and leaves the streak day unchanged.
                if(timeinbetween.Days == 0) //ignore if its still within the same day
                {
                   
                }   
                else 
                if(timeinbetween.Days > 1) //if its greater than 1 day(missed atleast 1 day) reset to day 1
                {
                    
                    // A gap of two or more days restarts the streak at day 1 and pays that day's
                    // bonus.
                    PlayerPrefs.SetInt("BonusDay", 1);
                    pop();
                }
            }
        }
    }

    
    
   
    // Update is called once per frame
    void Update()
    {
   

    }



    }
}
