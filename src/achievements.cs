/*
 * Builds the progress screen from saved PlayerPrefs values. UpdateTrophy runs at start and can
 * also be called from outside. It sums the star ratings of levels 1 to 60 and shows the star
 * total. It also shows a completion percentage that counts six achievements, lights each earned
 * trophy, and writes the summed play time of all levels to this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;



   

public class achievements : MonoBehaviour
{
    /// <summary>
    /// Indexed 0 to 5 for achievement1 to achievement6, so the array needs at least six entries.
    /// </summary>
    public GameObject[] trophy;

    // Start is called before the first frame update
    void Start()
    {
        

        UpdateTrophy();
        


            
    }

      public void UpdateTrophy()
     {




  // on the very first start, initialize the saved level to 0
if(PlayerPrefs.HasKey("savedLevel"))
{

}
else
{
    PlayerPrefs.SetInt("savedLevel",0);
}


 int starcount = 0;

        // Each level adds its saved star count of 1, 2 or 3; a missing key or any other value adds
        // nothing, so the total is at most 180.
        for (int levelid = 1; levelid <= 60; levelid++)  // Loop our levels.
        {
            string levelkey = "level" + levelid;
            if (PlayerPrefs.GetInt(levelkey + "star") == 3)
            {
                starcount = starcount + 3;
            }
            else
            if (PlayerPrefs.GetInt(levelkey + "star") == 2)
            {
                starcount = starcount + 2;
            }

            else
            if (PlayerPrefs.GetInt(levelkey + "star") == 1)
            {
                starcount = starcount + 1;
            }

        }

    // With no stars at all, the star and completion labels keep whatever they already showed.
    if(starcount >0)
    {
         GameObject.Find("StarCount").GetComponent<Text>().text = starcount + "/180";
        int progresscount = starcount;

        if (PlayerPrefs.GetInt("achievement1") == 1)
                {
                    progresscount = progresscount + 1;
                }

        if (PlayerPrefs.GetInt("achievement2") == 1)
                {
                    progresscount = progresscount + 1;
                }

        if (PlayerPrefs.GetInt("achievement3") == 1)
                {
                    progresscount = progresscount + 1;
                }

        if (PlayerPrefs.GetInt("achievement4") == 1)
                {
                    progresscount = progresscount + 1;
                }

        if (PlayerPrefs.GetInt("achievement5") == 1)
                {
                    progresscount = progresscount + 1;
                }

        if (PlayerPrefs.GetInt("achievement6") == 1)
                {
                    progresscount = progresscount + 1;
                }


       // 186 is 180 stars plus six achievements. Example: 90 stars and 2 achievements give
       // 92/186*100 = 49.46, which is floored to 49%.
       float totalprogress = Mathf.Floor(progresscount/186f * 100);
       GameObject.Find("CompleteCount").GetComponent<Text>().text = totalprogress + "%";
     }



if(PlayerPrefs.GetInt("achievement1") == 1)
{
    trophy[0].GetComponent<Image>().color = Color.white;
}

if(PlayerPrefs.GetInt("achievement2") == 1)
{
    trophy[1].GetComponent<Image>().color = Color.white;

//total time
 int totaltime = 0;

        // This runs only inside the achievement2 check. It sums each level's saved time, and the
        // minute split below treats that sum as seconds.
        for (int levelid = 1; levelid <= 60; levelid++)  // Loop our levels.
        {
            string levelkey = "level" + levelid;

          totaltime = totaltime + PlayerPrefs.GetInt(levelkey + "time");

    }

    // Example: a total of 125 gives 2 minutes and 125 - 120 = 5 seconds.
    int minutes = Mathf.FloorToInt(totaltime / 60f);
    int seconds = Mathf.FloorToInt(totaltime - minutes * 60);

     string totalfinaltime = string.Format("{00:00}:{1:00}", minutes, seconds);
     
    GetComponent<Text>().text = totalfinaltime;

}

if(PlayerPrefs.GetInt("achievement3") == 1)
{
    trophy[2].GetComponent<Image>().color = Color.white;
}
if(PlayerPrefs.GetInt("achievement4") == 1)
{
    trophy[3].GetComponent<Image>().color = Color.white;
}
if(PlayerPrefs.GetInt("achievement5") == 1)
{
    trophy[4].GetComponent<Image>().color = Color.white;
}
if(PlayerPrefs.GetInt("achievement6") == 1)
{
    trophy[5].GetComponent<Image>().color = Color.white;
}


     }



    

    // Update is called once per frame
    void Update()
    {
       
    }



}
