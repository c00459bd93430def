/*
 * Handles the end-of-level zone for one to four players. Each activation marks the currently
 * selected players as finished and swaps their open1 to open4 sprites, and the level completes
 * only once every player up to SwitchPlayer.totalPlayers has finished. Completion runs the base
 * button action and saves the level number under savedLevel. It then shows the splash with one to
 * three stars chosen from the LevelTimer's seconds, stores a star count per level for levels 1 to
 * 10, and calls ZoneActivated. Start must run first, since it caches the Player object and the
 * open sprites that TriggerButtonAction reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Add this component to a button and it'll trigger a zone action (from the ButtonActivatedZone class) on click
	/// </summary>
	[AddComponentMenu("Corgi Engine/Spawn/Finish Level")]
	public class FinishLevel2 : ButtonActivated 
	{
	public string LevelName;
	public GameObject LevelCompleteSplash;
	/// <summary>
	/// LevelNumber is written to savedLevel and picks which levelNstar key is updated; only 1 to 10
	/// have a star key.
	/// </summary>
	public int LevelNumber = 1;
	/// <summary>
	/// LevelSprite[i] is the finished sprite for player i, so it needs at least four entries.
	/// </summary>
	public Sprite[] LevelSprite;
	public bool levelcomplete = false;

	private GameObject player;
	private GameObject[] playerwin;
	/// <summary>
	/// Flags persist across activations, so players can reach the goal one at a time.
	/// </summary>
	public bool[] playerscomplete = new bool[4] {false, false, false, false};
	private int gametype;
	    // Use this for initialization
	    void Start () 
		{	
	
		player = GameObject.FindGameObjectWithTag("Player");
		// Index i here matches playerselected[i] and LevelSprite[i]; a name that is not found
		// leaves a null entry.
		playerwin = new[] {GameObject.Find("open1"), GameObject.Find("open2"), GameObject.Find("open3"), GameObject.Find("open4")};
		}
	    

		public override void TriggerButtonAction()
		{
			// CheckNumberOfUses comes from ButtonActivated; when it reports false, no player is
			// marked.
			if (!CheckNumberOfUses())
			{
				return;
			}
			for (int i = 0; i < 4; i++)
			{
				if (player.GetComponent<SwitchPlayer>().playerselected[i])
				{
					playerscomplete[i] = true;
					playerwin[i].GetComponent<SpriteRenderer>().sprite = LevelSprite[i];
				}
			}
			// With one player the level finishes at once. Otherwise the first totalPlayers flags
			// must all be true: with three players and only 0 and 2 done it returns, and it
			// completes when player 1 arrives. Any other player count returns.
			if (player.GetComponent<SwitchPlayer>().totalPlayers != 1 && !(
			 (player.GetComponent<SwitchPlayer>().totalPlayers == 2 && playerscomplete[0] && playerscomplete[1]) ||
			 (player.GetComponent<SwitchPlayer>().totalPlayers == 3 && playerscomplete[0] && playerscomplete[1] && playerscomplete[2]) ||
			 (player.GetComponent<SwitchPlayer>().totalPlayers == 4 && playerscomplete[0] && playerscomplete[1] && playerscomplete[2] && playerscomplete[3])))
			{
				return;
			}
			
			// The base action runs before the save and the splash, and ZoneActivated comes last.
			base.TriggerButtonAction();
			PlayerPrefs.SetInt("savedLevel", LevelNumber);
			GoToNextLevel();
			ZoneActivated ();
		}

		public virtual void GoToNextLevel()
		{
			levelcomplete = true;
			LevelCompleteSplash.SetActive(true);
			// The timer's seconds value is read once and drives both the stars shown and the stars
			// saved.
			int levelTime = GameObject.Find("LevelTimer").GetComponent<countdown>().seconds;
			Sprite starimage = GameObject.Find("Star1").GetComponent<refimage>().refimage1;

			// Up to 10 seconds lights Star1, up to 20 adds Star2, and more lights all three, all
			// using the refimage1 sprite held on Star1.
			if (levelTime <= 10)
			{
				GameObject.Find("Star1").GetComponent<Image>().sprite = starimage;
			}
			else if (levelTime <= 20)
			{
				GameObject.Find("Star1").GetComponent<Image>().sprite = starimage;
				GameObject.Find("Star2").GetComponent<Image>().sprite = starimage;
			}
			else
			{
				GameObject.Find("Star1").GetComponent<Image>().sprite = starimage;
				GameObject.Find("Star2").GetComponent<Image>().sprite = starimage;
				GameObject.Find("Star3").GetComponent<Image>().sprite = starimage;
			}
			// Each level's key gets 1, 2 or 3 by the same thresholds, but a stored value never
			// drops. With level1star at 2 and 5 seconds, the first rule fails and the second
			// rewrites 2; with 3 stored and 15 seconds, nothing changes.
			if (LevelNumber == 1 && levelTime <= 10 && PlayerPrefs.GetInt("level1star") < 2) 
			{
				PlayerPrefs.SetInt("level1star", 1);
			}
			else if (LevelNumber == 1 && levelTime <= 20 && PlayerPrefs.GetInt("level1star") < 3)
			{
				PlayerPrefs.SetInt("level1star", 2);
			}
			else if (LevelNumber == 1 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level1star", 3);
			}
			// Same three rules for level 2.
			if (LevelNumber == 2 && levelTime <= 10 && PlayerPrefs.GetInt("level2star") < 2) 
			{
				PlayerPrefs.SetInt("level2star", 1);
			}
			else if (LevelNumber == 2 && levelTime <= 20 && PlayerPrefs.GetInt("level2star") < 3)
			{
				PlayerPrefs.SetInt("level2star", 2);
			}
			else if (LevelNumber == 2 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level2star", 3);
			}
			if (LevelNumber == 3	&& levelTime <= 10 && PlayerPrefs.GetInt("level3star") < 2) 
			{
				PlayerPrefs.SetInt("level3star", 1);
			}
			else if (LevelNumber == 3 && levelTime <= 20 && PlayerPrefs.GetInt("level3star") < 3)
			{
				PlayerPrefs.SetInt("level3star", 2);
			}
			else if (LevelNumber == 3 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level3star", 3);
			}
			if (LevelNumber == 4 && levelTime <= 10 && PlayerPrefs.GetInt("level4star") < 2) 
			{
				PlayerPrefs.SetInt("level4star", 1);
			}
			else if (LevelNumber == 4 && levelTime <= 20 && PlayerPrefs.GetInt("level4star") < 3)
			{
				PlayerPrefs.SetInt("level4star", 2);
			}
			else if (LevelNumber == 4 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level4star", 3);
			}
			if (LevelNumber == 5 && levelTime <= 10 && PlayerPrefs.GetInt("level5star") < 2) 
			{
				PlayerPrefs.SetInt("level5star", 1);
			}
			else if (LevelNumber == 5 && levelTime <= 20 && PlayerPrefs.GetInt("level5star") < 3)
			{
				PlayerPrefs.SetInt("level5star", 2);
			}
			else if (LevelNumber == 5 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level5star", 3);
			}
			if (LevelNumber == 6 && levelTime <= 10 && PlayerPrefs.GetInt("level6star") < 2) 
			{
				PlayerPrefs.SetInt("level6star", 1);
			}
			else if (LevelNumber == 6 && levelTime <= 20 && PlayerPrefs.GetInt("level6star") < 3)
			{
				PlayerPrefs.SetInt("level6star", 2);
			}
			else if (LevelNumber == 6 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level6star", 3);
			}
			if (LevelNumber == 7 && levelTime <= 10 && PlayerPrefs.GetInt("level7star") < 2) 
			{
				PlayerPrefs.SetInt("level7star", 1);
			}
			else if (LevelNumber == 7 && levelTime <= 20 && PlayerPrefs.GetInt("level7star") < 3)
			{
				PlayerPrefs.SetInt("level7star", 2);
			}
			else if (LevelNumber == 7 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level7star", 3);
			}
			if (LevelNumber == 8 && levelTime <= 10 && PlayerPrefs.GetInt("level8star") < 2) 
			{
				PlayerPrefs.SetInt("level8star", 1);
			}
			else if (LevelNumber == 8 && levelTime <= 20 && PlayerPrefs.GetInt("level8star") < 3)
			{
				PlayerPrefs.SetInt("level8star", 2);
			}
			else if (LevelNumber == 8 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level8star", 3);
			}
			if (LevelNumber == 9 && levelTime <= 10 && PlayerPrefs.GetInt("level9star") < 2) 
			{
				PlayerPrefs.SetInt("level9star", 1);
			}
			else if (LevelNumber == 9 && levelTime <= 20 && PlayerPrefs.GetInt("level9star") < 3)
			{
				PlayerPrefs.SetInt("level9star", 2);
			}
			else if (LevelNumber == 9 && levelTime > 20) 
			{
				PlayerPrefs.SetInt("level9star", 3);
			}
			if (LevelNumber == 10 && levelTime <= 10 && PlayerPrefs.GetInt("level10star") < 2) 
			{
				PlayerPrefs.SetInt("level10star", 1);
			}
			else if (LevelNumber == 10 && levelTime <= 20 && PlayerPrefs.GetInt("level10star") < 3)
			{
				PlayerPrefs.SetInt("level10star", 2);
			}
			else if (LevelNumber == 10 && levelTime > 20) 
			{
				// Level 10 is the last one with a star key; a higher LevelNumber saves no stars.
				PlayerPrefs.SetInt("level10star", 3);
			}
		}
	}
}
