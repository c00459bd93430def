/*
 * Fills the win screen once, on Start. It reads the level number and the timer's remaining
 * seconds, turns them into elapsed time, clears both bonus-mode flags, and writes the results into
 * the completetime and completelevel texts.
 */
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;
using UnityEngine.Tilemaps;
using UnityEngine;
using UnityEngine.UI;
using UnityDebug = UnityEngine.Debug;
using MoreMountains.CorgiEngine;

public class winscreen : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
       int level = Camera.main.GetComponent<LevelRules>().LevelNumber;
       int time = GameObject.Find("LevelTimer").GetComponent<countdown>().seconds;

        int secondmax = 60;
        int bonusmode2 = PlayerPrefs.GetInt("bonusmode2");

        // When bonusmode2 is stored as 2, the time limit rises to 90.
        if(bonusmode2==2)
        {
            secondmax = 90;
        }
        
        // Both flags are cleared here, after being read.
        PlayerPrefs.SetInt("bonusmode1",0);
        PlayerPrefs.SetInt("bonusmode2",0);

        // Elapsed time is the limit minus the seconds left; for example, 60 - 42 = 18.
        int totaltime = secondmax - time;

        GameObject.Find("completetime").GetComponent<Text>().text = totaltime.ToString();
        GameObject.Find("completelevel").GetComponent<Text>().text = level.ToString();

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
