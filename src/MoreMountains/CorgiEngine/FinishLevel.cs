/*
 * Ends a level once every active player slot has touched the zone, then records progress in
 * PlayerPrefs and plays the win-screen animation. TriggerButtonAction marks the selected slots as
 * finished and counts inactive slots as finished. It returns until all four flags are set; it then
 * grants achievements, saves the furthest level and calls GoToNextLevel. GoToNextLevel either
 * loads the next scene at once in speedrun mode, or shows the splash, stores stars and best time
 * and checks the star-total unlocks. The star display is a chain of Invoke calls made by method
 * name, so those strings must match the method names below.
 */
using UnityEngine;
using MoreMountains.Tools;
using MoreMountains.InventoryEngine;
using UnityEngine.UI;
using MoreMountains.MMInterface;


namespace MoreMountains.CorgiEngine
{	
	/// <summary>
	/// Add this component to a zone to finish the level once every active player has reached it.
	/// </summary>
	[AddComponentMenu("Corgi Engine/Spawn/Finish Level")]
	public class FinishLevel : ButtonActivated 
	{
	    /// <summary>
	    /// Reassigned from LevelRules at the start of each trigger, so the value set in the
	    /// inspector does not reach the win logic.
	    /// </summary>
	    public int LevelNumber = 1;
		public string LevelName;
		/// <summary>
		/// One flag per player slot. The flags stay set across triggers, so players can arrive one
		/// at a time and the level ends when the last one does.
		/// </summary>
		public bool[] playerscomplete=new bool[4];
		public GameObject LevelCompleteSplash;
		public GameObject LevelCompleteSplash2;
		/// <summary>
		/// Indexed by player slot, so it needs at least four entries; a finishing slot's sprite is
		/// shown on that slot's marker.
		/// </summary>
		public Sprite[] LevelSprite;
		/// <summary>
		/// Becomes true when GoToNextLevel starts the win screen, outside speedrun mode.
		/// </summary>
		public bool levelcomplete;
		private GameObject player;
		/// <summary>
		/// Scene objects open1 to open4, found in Start and indexed by player slot.
		/// </summary>
		private GameObject[] playerwin;
		private int gametype;
		/// <summary>
		/// Refers to the array LevelRules held when Start ran, so later changes to that array's
		/// elements are seen here.
		/// </summary>
		private bool[] activeplayers;
		/// <summary>
		/// Recounted from the saved star keys on each GoToNextLevel call.
		/// </summary>
		private int threestarlevels;
		private void Start ()
		{
			// Needs a LevelRules component on the main camera and an object named LevelReady with
			// a ready component in the scene when Start runs.
			activeplayers = Camera.main.GetComponent<LevelRules>().activeplayers;
			LevelName = Camera.main.GetComponent<LevelRules>().LevelName;
			LevelCompleteSplash = GameObject.Find("LevelReady").GetComponent<ready>().LevelCompleteSplash;
			LevelCompleteSplash2 = GameObject.Find("LevelReady").GetComponent<ready>().LevelCompleteSplash2;


			// Only the first object tagged Player is kept; its SwitchPlayer component tells which
			// slots are selected at trigger time.
			player=GameObject.FindGameObjectWithTag("Player");
			playerwin=new GameObject[4]{GameObject.Find("open1"),GameObject.Find("open2"),GameObject.Find("open3"),GameObject.Find("open4")};
		}
		
		/// <summary>
		/// What happens when hit by something
		/// </summary>
		public override void TriggerButtonAction()
	    {
		  // Leaves without marking anyone when CheckNumberOfUses returns false.
		  if (!CheckNumberOfUses())
		    {
			    return; 
		    } 

			LevelNumber=Camera.main.GetComponent<LevelRules>().LevelNumber;

		  // Every selected slot is marked finished and its marker sprite swapped; nothing here
		  // clears a flag again.
		  for(int i=0;i<4;i++)
		  {
			   if(player.GetComponent<SwitchPlayer>().playerselected[i])
				 {
					 playerscomplete[i]=true;
					 playerwin[i].GetComponent<SpriteRenderer>().sprite=LevelSprite[i];
				 } 
		   }

		  // Slots not in play count as done; for example, with only slot 0 active, the level ends
		  // as soon as slot 0 arrives.
		  if(!activeplayers[0])
		  {
			  playerscomplete[0]=true; 
		  }

		  if(!activeplayers[1])
		  {
			  playerscomplete[1]=true; 
		  }		

		  if(!activeplayers[2])
		  {
			  playerscomplete[2]=true; 
		  }

		  if(!activeplayers[3])
		  {
			  playerscomplete[3]=true; 
		  }
	
         // The empty branch does nothing; only the else matters, returning until all four flags
         // are true.
         if(playerscomplete[0]&& playerscomplete[1]&& playerscomplete[2]&& playerscomplete[3])
		 { 

		  }
		  else 
		  {
			  return;
		  }


		  //achivements
		  int playerSavedLevel = PlayerPrefs.GetInt("savedLevel", LevelNumber);
		  // Each achievement is guarded by its own PlayerPrefs flag, so it is granted and
		  // announced once; the shared popup's header and body are filled in and the trophy
		  // display is refreshed.
		  if (LevelName=="Robot60" && PlayerPrefs.GetInt("achievement2")!=1)
		     {
		      	 PlayerPrefs.SetInt("achievement2", 1);
			     GameObject.Find("LevelReady").GetComponent<ready>().Achievement.SetActive(true);
			  	 GameObject.Find("AchieveHeader").GetComponent<Text>().text = "Whip it";
			     GameObject.Find("AchieveBody").GetComponent<Text>().text = "Beat all the levels";			  
     	     	 GameObject.Find("AchievementsSet (6)").GetComponent<achievements>().UpdateTrophy(); 
			 }

		  if (LevelName=="Robot42" && PlayerPrefs.GetInt("achievement3")!=1)
		     {
		      	 PlayerPrefs.SetInt("achievement3", 1);		  
			     GameObject.Find("LevelReady").GetComponent<ready>().Achievement.SetActive(true);
			     GameObject.Find("AchieveHeader").GetComponent<Text>().text = "Mission Complete";
			     GameObject.Find("AchieveBody").GetComponent<Text>().text = "Escape the neon bunker";			  
     	     	 GameObject.Find("AchievementsSet (6)").GetComponent<achievements>().UpdateTrophy(); 
			 }

		  // Used as the time still left: the time taken is computed below as the level length
		  // minus this value.
		  int seconds=GameObject.Find("LevelTimer").GetComponent<countdown>().seconds;

          if (seconds==1  && PlayerPrefs.GetInt("achievement4")!=1)
		     {
		      	 PlayerPrefs.SetInt("achievement4", 1);
			     GameObject.Find("LevelReady").GetComponent<ready>().Achievement.SetActive(true);
				 GameObject.Find("AchieveHeader").GetComponent<Text>().text = "Close encounters";
			     GameObject.Find("AchieveBody").GetComponent<Text>().text = "win with 1 second remaining";
				 GameObject.Find("AchievementsSet (6)").GetComponent<achievements>().UpdateTrophy(); 
			 }

		  // A level lasts 60 seconds, or 90 when bonusmode2 is 2; for example, 52 seconds left in
		  // a 60-second level gives a timetaken of 8.
		  var time=60;
		  if (PlayerPrefs.GetInt("bonusmode2")==2)
		  {
		      time=90;
		  }
		 
		  var timetaken=time-seconds;
      	  if (timetaken<=10 && PlayerPrefs.GetInt("achievement6")!=1)
		     {
			    // The counter advances only while this achievement is locked. It counts fast
			    // clears, so replaying one level counts again, and it stops at 6.
			    if (PlayerPrefs.GetInt("speedcounter")<=5)
			      {
				    var thisscore=PlayerPrefs.GetInt("speedcounter");
			       	thisscore++;
			        PlayerPrefs.SetInt("speedcounter", thisscore);
				  }

				// Checked after the increment, so the fifth fast clear unlocks the achievement in
				// the same call.
				if (PlayerPrefs.GetInt("speedcounter")>=5)
				   {
				   	  PlayerPrefs.SetInt("achievement6", 1);
			          GameObject.Find("LevelReady").GetComponent<ready>().Achievement.SetActive(true);
					  GameObject.Find("AchieveHeader").GetComponent<Text>().text = "speedrunner";
				      GameObject.Find("AchieveBody").GetComponent<Text>().text = "beat 5 levels under 10 seconds";
					  GameObject.Find("AchievementsSet (6)").GetComponent<achievements>().UpdateTrophy(); 
				   }
		     }

		   // PlayerPrefs falls back to LevelNumber when no save exists, so the first clear below
		   // level 60 is always saved; after that, only a level at or beyond the saved one
		   // replaces it.
		   if(LevelNumber>=playerSavedLevel && LevelNumber<60)
		   {
		     PlayerPrefs.SetInt("savedLevel", LevelNumber);
		   }

		  // Runs the base action first, then the win screen and saves, then ZoneActivated.
		  base.TriggerButtonAction();
		  GoToNextLevel();
		  ZoneActivated();
	    }

		public void NoAdClose()
		{
			// Scheduled by name 3.5 seconds after an unlock popup opens.
			GameObject.Find("noad").GetComponent<MMPopup>().Close();
		}
		
		/// <summary>
		/// Loads the next level in speedrun mode, otherwise shows the win screen and saves stars and time taken
		/// </summary>
		public virtual void GoToNextLevel ()
		{
		  // In speedrun mode the next level loads at once, skipping the splash, stars, best times
		  // and unlocks below.
		  if (PlayerPrefs.GetInt("speedrun")==1)
		     {
			     PlayerPrefs.SetInt("skipcutscene", 2);
				 LevelManager.Instance.GotoLevel(Camera.main.GetComponent<LevelRules>().NextLevel);
                 return;
			 }

		  // These level numbers also call CallMethod1 on the RobotUI object before the win screen.
		  if (LevelNumber==19 || LevelNumber==20 || LevelNumber==21 || LevelNumber==40 || LevelNumber==41 || LevelNumber==42 || LevelNumber==59)
		  {
		      GameObject.Find("RobotUI").GetComponent<Bonjour>().CallMethod1();
		  }

		  levelcomplete=true;
		  LevelCompleteSplash.SetActive(true);
		  GameObject.Find("CoinNumber").GetComponent<soundclips>().WinSound();

		  // Recomputed here because TriggerButtonAction passes nothing in; the 60 or 90 second
		  // rule matches the one there.
		  int seconds=GameObject.Find("LevelTimer").GetComponent<countdown>().seconds;
		  var time=60;
		  if (PlayerPrefs.GetInt("bonusmode2")==2)
		  {
		      time=90;
		  }
		 
		  var timetaken=time-seconds;

		   // Shows the toast when the level number equals the seconds taken; for example, level 12
		   // cleared in 12 seconds.
		   if (LevelNumber==timetaken)
		    {
                Invoke("toastshow", 0.8F);
		    }

		   // The remaining time picks the animation: 10 or less shows one star, 11 to 29 shows
		   // two, and 30 or more shows three.
		   if (seconds<=10)
		    {
              Invoke("action1", 0.4F);
		    }
		   else if (seconds<=29)
		    {
              Invoke("action2", 0.4F);
		    }
           else
            {
              Invoke("action3", 0.4F);
		    }

		//SAVE STARS AND TIME TAKEN		
		string[] starstring=new string[62]{"level1star","level2star","level3star","level4star","level5star","level6star","level7star","level8star","level9star","level10star",
		                                "level11star","level12star","level13star","level14star","level15star","level16star","level17star","level18star","level19star","level20star",
										"level21star","level22star","level23star","level24star","level25star","level26star","level27star","level28star","level29star","level30star",
										"level31star","level32star","level33star","level34star","level35star","level36star","level37star","level38star","level39star","level40star",
										"level41star","level42star","level43star","level44star","level45star","level46star","level47star","level48star","level49star","level50star",
										"level51star","level52star","level53star","level54star","level55star","level56star","level57star","level58star","level59star","level60star",
										"level60star","level60star"};

		// Entry n-1 holds the PlayerPrefs key for level n, matching the indexing in the loop
		// below.
		string[] timestring=new string[62]{"level1time","level2time","level3time","level4time","level5time","level6time","level7time","level8time","level9time","level10time",
		                                "level11time","level12time","level13time","level14time","level15time","level16time","level17time","level18time","level19time","level20time",
										"level21time","level22time","level23time","level24time","level25time","level26time","level27time","level28time","level29time","level30time",
										"level31time","level32time","level33time","level34time","level35time","level36time","level37time","level38time","level39time","level40time",
										"level41time","level42time","level43time","level44time","level45time","level46time","level47time","level48time","level49time","level50time",
										"level51time","level52time","level53time","level54time","level55time","level56time","level57time","level58time","level59time","level60time",
										"level60time","level60time"};

	    // Only the pass where i equals LevelNumber writes anything. A saved rating is never
	    // lowered. With 5 seconds left and 3 stars saved, the first two tests fail on the stored
	    // value and the third fails on the time, so nothing is written. With 2 stars saved, the
	    // second branch rewrites 2.
	    for(int i=0;i<=60;i++)
		{
		   //wins stars
		   if (LevelNumber==i && seconds<=10 && PlayerPrefs.GetInt(starstring[i-1])<2)
		   {
		      PlayerPrefs.SetInt(starstring[i-1],1);
		   }
           else if (LevelNumber==i && seconds<=29 && PlayerPrefs.GetInt(starstring[i-1])<3)
		   {
		      PlayerPrefs.SetInt(starstring[i-1],2);
		   }
           else if (LevelNumber==i && seconds>29)
		   {
		      PlayerPrefs.SetInt(starstring[i-1],3);
		   }
	     

		   //wins seconds 
		   if (LevelNumber==i)
		   {
		     // Zero means no time is saved yet; otherwise an equal or faster time replaces the
		     // stored one.
		     if( PlayerPrefs.GetInt(timestring[i-1])==0 || PlayerPrefs.GetInt(timestring[i-1])>=timetaken)
			 {
			   PlayerPrefs.SetInt(timestring[i-1],timetaken);
			 }
		   }
		}

		//UNLOCKABLES
		threestarlevels=0;
		// Sums the saved star counts for levels 1 to 60 and counts the levels that have all three
		// stars.
		int totalstars=0;

		for (var i=1;i<=60;i++)
		{
		  var level="level"+i;
          totalstars=totalstars+PlayerPrefs.GetInt(level+"star");
		  if (PlayerPrefs.GetInt(level+"star")==3)
			  {
				 threestarlevels=threestarlevels+1;
			  }
		}

		// Each threshold is checked on its own, so one clear can cross several. Each one opens the
		// same popup and schedules its close, and the popup shows the text written last.
		if (totalstars>=20 && PlayerPrefs.GetInt("tier1")!=1)
		   {
			  PlayerPrefs.SetInt("tier1",1); 
			  GameObject.Find("noad").GetComponent<Text>().text="Unlocked 20 Star Levels";
			  GameObject.Find("noad").GetComponent<MMPopup>().Open();
			  Invoke("NoAdClose",3.5f);
		   }

		if (totalstars>=45 && PlayerPrefs.GetInt("tier2")!=1)
		   {
			  PlayerPrefs.SetInt("tier2",1); 
			  GameObject.Find("noad").GetComponent<Text>().text="Unlocked 45 Star Levels";
			  GameObject.Find("noad").GetComponent<MMPopup>().Open();
			  Invoke("NoAdClose",3.5f);
		   }

		 if (totalstars>=70 && PlayerPrefs.GetInt("tier3")!=1)
		   {
			  PlayerPrefs.SetInt("tier3",1); 
			  GameObject.Find("noad").GetComponent<Text>().text="Unlocked 70 Star Levels";
			  GameObject.Find("noad").GetComponent<MMPopup>().Open();
			  Invoke("NoAdClose",3.5f);
		   }

		 if (totalstars>=100 && PlayerPrefs.GetInt("tier4")!=1)
		   {
			  PlayerPrefs.SetInt("tier4",1); 
			  GameObject.Find("noad").GetComponent<Text>().text="Unlocked 100 Star Levels";
			  GameObject.Find("noad").GetComponent<MMPopup>().Open();
			  Invoke("NoAdClose",3.5f);
		   }

		if (totalstars>=125 && PlayerPrefs.GetInt("tier5")!=1)
		   {
			  PlayerPrefs.SetInt("tier5",1); 
			  GameObject.Find("noad").GetComponent<Text>().text="Unlocked 125 Star Levels";
			  GameObject.Find("noad").GetComponent<MMPopup>().Open();
			  Invoke("NoAdClose",3.5f);
		   }

		 if(totalstars>=150 && PlayerPrefs.GetInt("tier6")!=1)
		   {
			  PlayerPrefs.SetInt("tier6",1); 
			  GameObject.Find("noad").GetComponent<Text>().text="Unlocked 150 Star Levels";
			  GameObject.Find("noad").GetComponent<MMPopup>().Open();
			  Invoke("NoAdClose",3.5f);
		   }
		  
		// Requires three stars on each of the 60 levels counted above.
		if (threestarlevels>=60 && PlayerPrefs.GetInt("achievement5")!=1)
		   {
		      PlayerPrefs.SetInt("achievement5", 1);
			  GameObject.Find("LevelReady").GetComponent<ready>().Achievement.SetActive(true);
			  GameObject.Find("AchieveHeader").GetComponent<Text>().text = "whip it good";
			  GameObject.Find("AchieveBody").GetComponent<Text>().text = "get 3 stars on all levels";
			  GameObject.Find("AchievementsSet (6)").GetComponent<achievements>().UpdateTrophy(); 
		   }
		}

       void whiteoff()
		{
		  // Puts Material1 back on all three stars, ending the Material2 flash that an action
		  // method started 0.2 seconds earlier.
		  GameObject.Find("Star1").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material1;
		  GameObject.Find("Star2").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material1;
		  GameObject.Find("Star3").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material1;
		}

	   void toastshow()
		{
		  // Opens the toast and plays its sound, then closes it 1.75 seconds later.
		  GameObject.Find("Toasty").GetComponent<MMPopup>().Open();
		  GameObject.Find("ToastyGuy").GetComponent<AudioSource>().Play();
		  Invoke("toastclose",1.75F);
		}

	   void toastclose()
		{
		  GameObject.Find("Toasty").GetComponent<MMPopup>().Close();
		}

	   /// <summary>
	   /// The action1 to action3 methods show one, two or three star sprites, all read from the
	   /// refimage component on Star1. Each one punches the stars' scale, flashes them with
	   /// Material2, then schedules the second splash and the repeating pulses.
	   /// </summary>
	   void action1()
		{
		  Sprite starimage1=GameObject.Find("Star1").GetComponent<refimage>().refimage1; 
		  GameObject.Find("Star1").GetComponent<Image>().sprite=starimage1;
          iTween.PunchScale(GameObject.Find("Star1"), new Vector3(1.5f, 1.5f, 1), 1.5f);
        
		  GameObject.Find("Star1").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material2;

		  Invoke("whiteoff",0.2F);

		  // The second splash appears at 0.5 seconds, then the first star's pulse starts at 0.8
		  // seconds.
		  Invoke("action4",0.50F);
		  Invoke("action5",0.80F);
		}


	   void action2()
		{
		  Sprite starimage1=GameObject.Find("Star1").GetComponent<refimage>().refimage1; 
		  Sprite starimage2=GameObject.Find("Star1").GetComponent<refimage>().refimage2; 
		  GameObject.Find("Star1").GetComponent<Image>().sprite=starimage1;
		  GameObject.Find("Star2").GetComponent<Image>().sprite=starimage2;
		  
          iTween.PunchScale(GameObject.Find("Star1"), new Vector3(1.5f, 1.5f, 1), 1.5f);
          iTween.PunchScale(GameObject.Find("Star2"), new Vector3(2f, 2f, 1), 1.5f);
   
		  GameObject.Find("Star1").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material2;
		  GameObject.Find("Star2").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material2;
		  
		  Invoke("whiteoff",0.2F);

		  Invoke("action4",0.50F);
		  Invoke("action5",0.80F);
		  // Each extra star's pulse starts 0.3 seconds after the previous one, so the stars pulse
		  // in turn.
		  Invoke("action6",1.10F);
		}


	   void action3()
		{
		  Sprite starimage1=GameObject.Find("Star1").GetComponent<refimage>().refimage1; 
		  Sprite starimage2=GameObject.Find("Star1").GetComponent<refimage>().refimage2; 
		  Sprite starimage3=GameObject.Find("Star1").GetComponent<refimage>().refimage3; 
		  GameObject.Find("Star1").GetComponent<Image>().sprite=starimage1;
		  GameObject.Find("Star2").GetComponent<Image>().sprite=starimage2;
		  GameObject.Find("Star3").GetComponent<Image>().sprite=starimage3;
          
          iTween.PunchScale(GameObject.Find("Star1"), new Vector3(1.5f, 1.5f, 1), 1.5f);
          iTween.PunchScale(GameObject.Find("Star2"), new Vector3(2f, 2f, 1), 1.5f);
          iTween.PunchScale(GameObject.Find("Star3"), new Vector3(1.5f, 1.5f, 1), 1.5f);
		  
		  GameObject.Find("Star1").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material2;
		  GameObject.Find("Star2").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material2;
		  GameObject.Find("Star3").GetComponent<Image>().material=GameObject.Find("Robutt").GetComponent<MovingTiles>().Material2;

		  Invoke("whiteoff",0.2F);

		  Invoke("action4",0.50F);
		  Invoke("action5",0.80F);
		  Invoke("action6",1.10F);
		  // The third star's pulse starts last, at 1.4 seconds.
		  Invoke("action7",1.40F);	
		}		

		void action4()
		{
		  // Shown once the star animation is under way.
		  LevelCompleteSplash2.SetActive(true);
		}

		void action5()
		{
          iTween.PunchScale(GameObject.Find("Star1"), new Vector3(1f,1f,1), 1.5f);
          // Reschedules itself, so the pulse repeats every 3 seconds; nothing in this class
          // cancels it.
          Invoke("action5", 3);
		}

		void action6()
		{
          iTween.PunchScale(GameObject.Find("Star2"), new Vector3(1.2f, 1.2f, 1), 1.5f);
          // Same self-repeating pulse for the second star, with a larger punch.
          Invoke("action6", 3);
		}

		void action7()
		{
          iTween.PunchScale(GameObject.Find("Star3"), new Vector3(1f, 1f, 1), 1.5f);
          // Same self-repeating pulse for the third star, only scheduled by action3.
          Invoke("action7", 3);
		}

	}
}
