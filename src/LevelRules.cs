/*
 * Works out, from the active scene's name, which level is running and which scene comes next. It
 * then stores a menu index for that level in PlayerPrefs when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MoreMountains.CorgiEngine;

public class LevelRules : MonoBehaviour
{

	public string NextLevel = "Robot1";
	public bool[] activeplayers = new bool[] {true, false, false, false};
	private int countlines;
	public string[] lines;
	public int jumbo; 
	public bool cutscene = true;
	public int startPlayers = 1;
	public int gametype = 1;
	public string LevelName = "Robot1";
	public int LevelNumber = 1;
	// Start is called before the first frame update
	void Start()
	{
        if (PlayerPrefs.GetInt("skipcutscene") == 1)
        {
			cutscene = true;
        }
		string currentScene = SceneManager.GetActiveScene().name;
		LevelName = currentScene;
		// Only scenes Robot0 to Robot61 are matched. Robot12 gives NextLevel Robot13 and
		// LevelNumber 12, Robot61 leads to StartScreen, and an unmatched name keeps the inspector
		// values.
		for (int i = 0; i <= 61; i++)
		{
			if (currentScene.Equals("Robot" + i))
			{
			int levelno = i + 1;
			if (levelno != 62){NextLevel = "Robot" + levelno;}
			else {NextLevel = "StartScreen";}
		 	LevelNumber = i;
			}
		}
		// MenuIndex is capped at 60.
		if (LevelNumber == 61)
		{
			PlayerPrefs.SetInt("MenuIndex", 60);
		}
		else 
		{
			PlayerPrefs.SetInt("MenuIndex", LevelNumber);
		}
		
	}

	// Update is called once per frame
	void Update()
	{

	}
}
