/*
 * Clears saved game progress from PlayerPrefs in one call and then refreshes the achievements
 * display. ResetSaves sets MenuIndex to 0, deletes a fixed list of per-level star and time keys,
 * speed entries, achievements and two more keys, and finally calls UpdateTrophy on the object
 * named "AchievementsSet (6)" so it reads the emptied values.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Start and Update are empty, so the component has no behaviour of its own; everything happens
	/// when something calls the public ResetSaves.
	/// </summary>
	public class menuoptions : MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
		/// <summary>
		/// Deletions take effect in memory at once; Unity writes PlayerPrefs to disk on a clean
		/// quit or on PlayerPrefs.Save, which this method does not call. Keys read elsewhere in
		/// this code, such as Coins, removeads, speedrun, winAd, deathAd and tier1 to tier6, are
		/// not in this list, so their values survive a reset.
		/// </summary>
		public void ResetSaves(){
			// MenuIndex is written as 0 rather than deleted; GetInt on a missing key also returns
			// 0, so readers get the same number, but HasKey still reports the key present.
			PlayerPrefs.SetInt("MenuIndex", 0);		
			PlayerPrefs.DeleteKey("skipcutscene");
			// With savedLevel gone, GetInt returns 0, and nextbutton disables its button whenever
			// the level number is above savedLevel, so every Next button for level 1 and up starts
			// disabled after a reset.
			PlayerPrefs.DeleteKey("savedLevel");
			// Star keys cover level1star through level61star, 61 entries.
			PlayerPrefs.DeleteKey("level1star");
			PlayerPrefs.DeleteKey("level2star");
			PlayerPrefs.DeleteKey("level3star");
			PlayerPrefs.DeleteKey("level4star");
			PlayerPrefs.DeleteKey("level5star");
			PlayerPrefs.DeleteKey("level6star");
			PlayerPrefs.DeleteKey("level7star");
			PlayerPrefs.DeleteKey("level8star");
			PlayerPrefs.DeleteKey("level9star");
			PlayerPrefs.DeleteKey("level10star");
			PlayerPrefs.DeleteKey("level11star");
			PlayerPrefs.DeleteKey("level12star");
			PlayerPrefs.DeleteKey("level13star");
			PlayerPrefs.DeleteKey("level14star");
			PlayerPrefs.DeleteKey("level15star");
			PlayerPrefs.DeleteKey("level16star");
			PlayerPrefs.DeleteKey("level17star");
			PlayerPrefs.DeleteKey("level18star");
			PlayerPrefs.DeleteKey("level19star");
			PlayerPrefs.DeleteKey("level20star");
			PlayerPrefs.DeleteKey("level21star");
			PlayerPrefs.DeleteKey("level22star");
			PlayerPrefs.DeleteKey("level23star");
			PlayerPrefs.DeleteKey("level24star");
			PlayerPrefs.DeleteKey("level25star");
			PlayerPrefs.DeleteKey("level26star");
			PlayerPrefs.DeleteKey("level27star");
			PlayerPrefs.DeleteKey("level28star");
			PlayerPrefs.DeleteKey("level29star");
			PlayerPrefs.DeleteKey("level30star");
			PlayerPrefs.DeleteKey("level31star");
			PlayerPrefs.DeleteKey("level32star");
			PlayerPrefs.DeleteKey("level33star");
			PlayerPrefs.DeleteKey("level34star");
			PlayerPrefs.DeleteKey("level35star");
			PlayerPrefs.DeleteKey("level36star");
			PlayerPrefs.DeleteKey("level37star");
			PlayerPrefs.DeleteKey("level38star");
			PlayerPrefs.DeleteKey("level39star");
			PlayerPrefs.DeleteKey("level40star");
			PlayerPrefs.DeleteKey("level41star");
			PlayerPrefs.DeleteKey("level42star");
			PlayerPrefs.DeleteKey("level43star");
			PlayerPrefs.DeleteKey("level44star");
			PlayerPrefs.DeleteKey("level45star");
			PlayerPrefs.DeleteKey("level46star");
			PlayerPrefs.DeleteKey("level47star");
			PlayerPrefs.DeleteKey("level48star");
			PlayerPrefs.DeleteKey("level49star");
			PlayerPrefs.DeleteKey("level50star");
			PlayerPrefs.DeleteKey("level51star");
			PlayerPrefs.DeleteKey("level52star");
			PlayerPrefs.DeleteKey("level53star");
			PlayerPrefs.DeleteKey("level54star");
			PlayerPrefs.DeleteKey("level55star");
			PlayerPrefs.DeleteKey("level56star");
			PlayerPrefs.DeleteKey("level57star");
			PlayerPrefs.DeleteKey("level58star");
			PlayerPrefs.DeleteKey("level59star");
			PlayerPrefs.DeleteKey("level60star");
			PlayerPrefs.DeleteKey("level61star");
			// Time keys cover level1time through level60time, 60 entries.
			PlayerPrefs.DeleteKey("level1time");
			PlayerPrefs.DeleteKey("level2time");
			PlayerPrefs.DeleteKey("level3time");
			PlayerPrefs.DeleteKey("level4time");
			PlayerPrefs.DeleteKey("level5time");
			PlayerPrefs.DeleteKey("level6time");
			PlayerPrefs.DeleteKey("level7time");
			PlayerPrefs.DeleteKey("level8time");
			PlayerPrefs.DeleteKey("level9time");
			PlayerPrefs.DeleteKey("level10time");
			PlayerPrefs.DeleteKey("level11time");
			PlayerPrefs.DeleteKey("level12time");
			PlayerPrefs.DeleteKey("level13time");
			PlayerPrefs.DeleteKey("level14time");
			PlayerPrefs.DeleteKey("level15time");
			PlayerPrefs.DeleteKey("level16time");
			PlayerPrefs.DeleteKey("level17time");
			PlayerPrefs.DeleteKey("level18time");
			PlayerPrefs.DeleteKey("level19time");
			PlayerPrefs.DeleteKey("level20time");
			PlayerPrefs.DeleteKey("level21time");
			PlayerPrefs.DeleteKey("level22time");
			PlayerPrefs.DeleteKey("level23time");
			PlayerPrefs.DeleteKey("level24time");
			PlayerPrefs.DeleteKey("level25time");
			PlayerPrefs.DeleteKey("level26time");
			PlayerPrefs.DeleteKey("level27time");
			PlayerPrefs.DeleteKey("level28time");
			PlayerPrefs.DeleteKey("level29time");
			PlayerPrefs.DeleteKey("level30time");
			PlayerPrefs.DeleteKey("level31time");
			PlayerPrefs.DeleteKey("level32time");
			PlayerPrefs.DeleteKey("level33time");
			PlayerPrefs.DeleteKey("level34time");
			PlayerPrefs.DeleteKey("level35time");
			PlayerPrefs.DeleteKey("level36time");
			PlayerPrefs.DeleteKey("level37time");
			PlayerPrefs.DeleteKey("level38time");
			PlayerPrefs.DeleteKey("level39time");
			PlayerPrefs.DeleteKey("level40time");
			PlayerPrefs.DeleteKey("level41time");
			PlayerPrefs.DeleteKey("level42time");
			PlayerPrefs.DeleteKey("level43time");
			PlayerPrefs.DeleteKey("level44time");
			PlayerPrefs.DeleteKey("level45time");
			PlayerPrefs.DeleteKey("level46time");
			PlayerPrefs.DeleteKey("level47time");
			PlayerPrefs.DeleteKey("level48time");
			PlayerPrefs.DeleteKey("level49time");
			PlayerPrefs.DeleteKey("level50time");
			PlayerPrefs.DeleteKey("level51time");
			PlayerPrefs.DeleteKey("level52time");
			PlayerPrefs.DeleteKey("level53time");
			PlayerPrefs.DeleteKey("level54time");
			PlayerPrefs.DeleteKey("level55time");
			PlayerPrefs.DeleteKey("level56time");
			PlayerPrefs.DeleteKey("level57time");
			PlayerPrefs.DeleteKey("level58time");
			PlayerPrefs.DeleteKey("level59time");
			PlayerPrefs.DeleteKey("level60time");
			// Speed1 to Speed5 and achievement1 to achievement6 follow, then the speedcounter and
			// buzzkill keys.
			PlayerPrefs.DeleteKey("Speed1");
			PlayerPrefs.DeleteKey("Speed2");
			PlayerPrefs.DeleteKey("Speed3");
			PlayerPrefs.DeleteKey("Speed4");
			PlayerPrefs.DeleteKey("Speed5");
			PlayerPrefs.DeleteKey("achievement1");
			PlayerPrefs.DeleteKey("achievement2");
			PlayerPrefs.DeleteKey("achievement3");
			PlayerPrefs.DeleteKey("achievement4");
			PlayerPrefs.DeleteKey("achievement5");
			PlayerPrefs.DeleteKey("achievement6");
			PlayerPrefs.DeleteKey("speedcounter");
			PlayerPrefs.DeleteKey("buzzkill");
			// The trophy refresh runs last so it sees the cleared keys. GameObject.Find matches
			// the exact name among active objects; if none is found it returns null and
			// GetComponent throws, after all deletions have already been applied.
			GameObject.Find("AchievementsSet (6)").GetComponent<achievements>().UpdateTrophy();
		}
	}
}
