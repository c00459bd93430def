/*
 * Runs a level's opening dialogue. Start reads the line list and a big-picture count from the
 * LevelRules component on the main camera, replaces the list with built-in text when the scene is
 * named Robot1 through Robot61, and schedules the first line. Each line fades and slides into the
 * Text on this object through a chain of Invoke calls, and the jump button or AdvanceLine moves on
 * only after the current animation has finished. Line also swaps the portrait sprite from the
 * camera's refimage component. Once the list is used up, or SkipLine is called, removecuts slides
 * the letterbox bars, portraits and side bars off screen, hides the dialogue buttons and clears
 * the cutscene flag on the LevelReady object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

namespace MoreMountains.CorgiEngine
{
	/// <summary>
	/// Needs a Text and a RectTransform on the same object, and a main camera that carries
	/// LevelRules and refimage components. Start looks up most of the UI objects it drives by name;
	/// Cutbig, Cuthead, booster and Back are assigned in the Inspector instead.
	/// </summary>
	public class cutdialog : MonoBehaviour {
		/// <summary>
		/// Number of entries in lines, fixed in Start; Line compares it with currentline to decide
		/// whether another line remains.
		/// </summary>
		private int countlines;
		/// <summary>
		/// Public, but Start always overwrites it: first from LevelRules, then with built-in arrays
		/// for levels 1 to 61 or when cutscenes are skipped. Literal backslash-n sequences in an
		/// entry become line breaks when it is shown.
		/// </summary>
		public string[] lines;
		/// <summary>
		/// Number parsed from a scene named RobotN, with N from 0 to 61; stays 0 for any other
		/// scene name, which keeps the LevelRules text.
		/// </summary>
		private int level;
		/// <summary>
		/// Starts true so input that arrives before the first line is ignored; Line sets it and
		/// animationdone clears it half a second after each fade-in ends.
		/// </summary>
		private bool animating = true;
		/// <summary>
		/// Index of the next line to show; after each Line call it also equals the number of lines
		/// shown so far, which picks the portrait sprite.
		/// </summary>
		private int currentline;
		/// <summary>
		/// Fade-in tick counter, 0 to 30 during an animation; forced to 100 when the dialogue ends
		/// so that any pending tick stops.
		/// </summary>
		private int steps;
		public GameObject Cutbig;
		public GameObject Cuthead;
		public GameObject booster;
		private int barcount = 180;
		/// <summary>
		/// Gates the bar movement and the sprite changes; nothing in this class sets it false.
		/// </summary>
		public bool cutscene = true;
		/// <summary>
		/// Number of opening lines shown with the large Cutbig picture instead of the small Cuthead
		/// portrait. Start adds one and Line subtracts one per line before testing, so it reaches 0
		/// on the line after them; when it starts at 0 it only goes negative and never hits 0
		/// again.
		/// </summary>
		public int jumbo;
		private GameObject TopBar;
		private GameObject BottomBar;
		private GameObject LevelReady;
		private GameObject Skip;
		private GameObject Next;
		public GameObject Back;
		private GameObject RightBar;
		private GameObject LeftBar;
		private GameObject Cuttext;
		void Start(){
				// GameObject.Find returns only active objects, so each of these must be active and
				// uniquely named when the scene starts.
				TopBar = GameObject.Find("TopBar");
			BottomBar = GameObject.Find("BottomBar");
			LevelReady = GameObject.Find("LevelReady");
			Skip = GameObject.Find("Skip");
			Next = GameObject.Find("Next");
			RightBar=GameObject.Find("RightBar");
			LeftBar=GameObject.Find("LeftBar");
			Cuttext=GameObject.Find("Cuttext");
			// Defaults from the level's rules; the branches below replace lines for any recognised
			// level number, and level 0 keeps these.
			lines = Camera.main.GetComponent<LevelRules>().lines;
			jumbo = Camera.main.GetComponent<LevelRules>().jumbo;
			string levelname = SceneManager.GetActiveScene().name;
			// Tries every number up to 61 instead of parsing, so a scene named Robot62 or robot5
			// leaves level at 0.
			for (int i = 0; i <= 61; i++)
			{
				if(levelname.Equals("Robot" + i)){
					level = i;
				}
			}

			// Each recognised level gets its own fixed script. An empty first entry shows a blank
			// line but still sets the portrait to refimage1. Levels given a single empty entry
			// still wait for one press on a blank line before the cutscene closes.
			if(level==1){
				lines = new string[]{"", "Open your steely eyes Capers.", "Time to meet your maker...", 	"It's me, Dr. Grits! I'm your maker.", "I built you out of scraps in this neon bunker—", "So that I can help you escape?", "I was thinking so that we could play board games", "but your idea is even better!", "See if you can make it to the exit, but be careful. You took ages to build.", "Objective received."};
			}else if(level==2){
				lines = new string[]{"Hey, listen! Switch on your tele-talkie.", "That's more like it. Nicely done back there.", "Let’s see how you handle some hazards. Stay sharp!"};
			}else if(level==3){
				lines = new string[]{"You sliced by those saws", "But this next room will be a real blast.", "Upgrading pun tolerance."};
			}else if(level==4){
				lines = new string[]{"Paging Dash. Come in Dash.", "What the?!", "Who are you, Dude? More importantly, who am I?", "My name is Dr. Grits. I was tricked by the heinous Red Hawk into making—", "Zzz… Sorry Dude. I wasn’t paying attention. How do I get out of here?", "I coded you with the ability to go super fast.", "What a most Triumphant decision! Catch ya later Doc."};
			}else if(level==5){
				lines = new string[]{"That was totally easy Dude.", "Keep your wits Dash. It gets harder from here.", "For example, this next room has—", "Whoa, whoa! Not so fast Doc Dude. Don’t spoil the fun!"};
			}else if(level==6){
				lines = new string[]{"Whoa! You didn’t say anything about bogus shredding things!", "Use your dash, Dash. You'll need it for this next room."};
			}else if(level==7){
				lines = new string[]{"Hey, who are you? What the!?", "I'm Dash. I'm like you-only faster and like way better looking.", "I see you boys have met. Dash was one of my earlier models.", "He's got the skills down, but his personality is a bit, well—", "Totally radical! Let's make like a couple of bots and bolt, Blue dude.", "Man, Doc what is with this stiff? Hello! Anybody home?", "Dash, you’ll need Capers' help hitting the switch in the next room.", "... <downloading humor, \"101 Robot Dad Jokes\">", "Let's make like trees & form symbiotic relationships with our habitat.", "This could be a long journey!"};
			}else if(level==8){
				lines = new string[]{"Alright cue ball! There's another switch in this room.", "I can't reach it so go press it while I get through the gate.", "Hey Dash. I've got another joke.", "Why did the chicken cross the road?", "... I don't know, dude... why?", "Bahahahahh! His intentions are undefined.", "Maybe we should try less talking."};
			}else if(level==9){
				lines = new string[]{"Now you're both starting to get the hang of things.", "I almost forgot! If you get stuck on a level, try using a booster.", "What's a booster?", "<- That button right there.", "By the way... I'm not really a Doctor. I just like the way it sounds."};
			}else if(level==10){
				lines = new string[]{"Topside, my most ambitious creation, it is time for you to play your part.", "Yes! I will put my flawless skills to use in saving this rookie crew."};
			}else if(level==11){
				lines = new string[]{"Sheew! That last flip got me a little dizzy.", "Yeah, sorry about that.", "When I wrote your code, I accidentally left motion sickness turned on.", "Just close your eyes if you start feeling woozy.", "But then how will I see where I’m going?", "...", "Yeah, you should probably leave your eyes open."};
			}else if(level==12){
				lines = new string[]{""};
			}else if(level==13){
				lines = new string[]{"Greetings Capers! I am here to rescue you.", "<scanning...> Hello, new friend!", "Watch closely and learn from my perfectly executed moves.", "I’ve been stuck in this room for a while.", "There is a switch on the ceiling... Any clue on how to reach it?", "Stand back! Try not to faint in astonishment."};
			}else if(level==14){
				lines = new string[]{""};
			}else if(level==15){
				lines = new string[]{"Excellent work! You two make a great team.", "After this room, Dash might need a hand catching up.", "Who is Dash?", "He’s like us, only way better looking."};
			}else if(level==16){
				lines = new string[]{"Greetings, Dash! I am here to rescue you.", "Doc, surely you can't be serious? This bot is a total stuck up.", "...", "I too was once an ungrateful novice, but look at me now!", "Yada, yada. what's your skill banana pants?", "Oh, of course! You're incapable of detecting my superior flying ability!", "Now this I gotta see."};
			}else if(level==17){
				lines = new string[]{""};
			}else if(level==18){
				lines = new string[]{"Where is Capers? I’m actually starting to miss that square bot.", "Focus, Dash. I don’t think you have the RAM to have two thoughts at one time.", "Oh look! A switch on the ceiling. You should go push it.", "Where, where?", "I can't believe I have to put up with this guy... Wait, who am I talking to?"};
			}else if(level==19){
				lines = new string[]{"Hey you guys! Looks like we all made it.", "Let's see if we can figure out these next puzzles together.", "What is that shining ember by the ceiling?", "It appears to be a rotating particle conveying interactivity.", "Well last one there's a rotten egg.", "It does seem kind of high..."};
			}else if(level==20){
				lines = new string[]{"Hey Dash race over there and hit that switch.", "Alright!", "... <Dash not moving>", "What are you waiting for?", "There are a lot of bad things over there! Just give me a sec to get ready.", "Dash, you're the best. You can do this.", "You've got this, Dash.", "Now you're just patronizing me", "but I think it’s working."};
			}else if(level==21){
				lines = new string[]{"Alright, dudes. Just a few more rooms and we're home free.", "Roger that, Dash. Follow my lead.", "Who put you in charge? Hey Doc! Which one of us is in charge?", "Well, nobody is in charge. You're meant to work together.", "Yeah... but if you had to choose one. It’d be me, right?", "Well I guess it would be Capers since he is—", "The doc is right-Nobody is in charge."};
			}else if(level==22){
				lines = new string[]{"", "So Doc where are we exactly, and how did we get here?", "The year was 1989. I'd just finished a set, and some fan offered me a ride.", "On the way, he started talking about how we could take over the world.", "I thought he meant starting a new band, but the twisted look in his eyes—", "Hey Doc. Sorry to cut you off, but I've got a room to escape.", "Right, more on that later then. Good Luck, Capers!"};
			}else if(level==23){
				lines = new string[]{"I asked him to turn around, but he demanded my help completing his vision.", "I went along with it thinking it would make a funny story later.", "We started going down further and further into this very bunker.", "Hold that thought Doc. I’ve got a command to execute."};
			}else if(level==24){
				lines = new string[]{"When we reached the bottom, he had me build various gizmos.", "It started out pretty simple with a few flashing light boxes", "but then he started having me construct saws and cannons.", "The hours turned to years and one day I realized—I had built my own prison.", "That is why I made you—to help me escape this place."};
			}else if(level==25){
				lines = new string[]{"Nobody puts Dash in a corner.", "Hey Doc. Why am I talking like this..?", "I coded your responses from some overdue VHS tapes I found in the car.", "Trust me, no one will even notice...", "Wax on, wax off the dust on my Flux capacitor... Let's get to the chopper."};
			}else if(level==26){
				lines = new string[]{""};
			}else if(level==27){
				lines = new string[]{""};
			}else if(level==28){
				lines = new string[]{"I've got a question for you, Capers.", "Yes, I am prepared for your inquiry.", "Did you ever see that movie, The Last Dragon?", "It has that part where the guy's like, \"Hey my man, what it look like?\"", "No, I haven't seen that film.", "Oh okay... We should watch it together some time."};
			}else if(level==29){
				lines = new string[]{""};
			}else if(level==30){
				lines = new string[]{""};
			}else if(level==31){
				lines = new string[]{"Who's the one-and-only robot master?", "...", "I am! Sho' nuff!"};
			}else if(level==32){
				lines = new string[]{""};
			}else if(level==33){
				lines = new string[]{"It's a trap!", "Don't go in the right portal.", "Shew, now my conscience is clear. Good luck!"};
			}else if(level==34){
				lines = new string[]{"Hello Topside. Any difficulty getting here?", "No challenge is too big for Topside. How have you found the challenges?", "I found them by scanning with my robot eyes.", "..."};
			}else if(level==35){
				lines = new string[]{""};
			}else if(level==36){
				lines = new string[]{""};
			}else if(level==37){
				lines = new string[]{"Dash, my vertically challenged friend, how have you been?", "<How can I make him stop talking?>", "No hablo inglés, lo siento.", "tú no hablas español?", "???"};
			}else if(level==38){
				lines = new string[]{""};
			}else if(level==39){
				lines = new string[]{""};
			}else if(level==40){
				lines = new string[]{"Great work reaching this level, gang!", "How did you get here, Doc?", "I took the elevator.", "There was an elevator?!!", "Come on Escape Bots. We've still got a job to do."};
			}else if(level==41){
				lines = new string[]{"That's far enough, 'Doc!'", "I've been watching you plot your escape.", "I must admit, you've done well getting this far.", "Red Hawk, I was just coming to see you.", "We’re like friends, right? Can't you just let us go?", "You're not going anywhere. Muhahahahaha!", "I'm sorry it has come to this.", "What are you do— Ahhhhhhhhhhhh!!!", "Ahhhhhhhhhhhh!!!", "That took an unexpected turn... Resuming Objective!"};
			}else if(level==42){
				lines = new string[]{"This looks like the last room.", "Good! Let's get outta here. I'll not be back", "I'm sure you will both look back and cherish this time with me.", "I'll take the elevator once you've reached the surface."};
			}else if(level==43){
				lines = new string[]{"", "Party on! We've made it out alive.", "I never doubted myself for a second.", "Something doesn't feel right.", "Somehow the mission feels incomplete.", "What do you mean? We got the Doc out and that's all we were coded to do.", "... <thinking>", "... <remembering>", "New Objective - Revenge: Destroy the neon bunker", "Leave if you want, but I'm going back."};
			}else if(level==44){
				lines = new string[]{"Come in, Capers. This might be a one way trip", "but if you insist on going, I can help guide you.", "Where is Red Hawk's hideout?", "Hmmm... I'm not sure.", "How do I destroy the bunker?", "There should be a way to initiate the self-destruct sequence.", "Excellent! Where can I do that?", "Now that... I also don't know.", "Looks like I'm on my own."};
			}else if(level==45){
				lines = new string[]{""};
			}else if(level==46){
				lines = new string[]{""};
			}else if(level==47){
				lines = new string[]{"Say 'hello' to your little friend!", "Time to make like a tree and get out of here.", "Hold on, Blue dude! I'm on my way."};
			}else if(level==48){
				lines = new string[]{""};
			}else if(level==49){
				lines = new string[]{""};
			}else if(level==50){
				lines = new string[]{"Hey Capers! You didn't think I'd let you have all the fun alone.", "Thanks Dash! I've got a joke for you.", "Oh boy. Alright, let's hear it.", "A robot walks into a bar...", "and says \"ouch!\"", "Haha, not bad. Now let's blow this neon popsicle stand."};
			}else if(level==51){
				lines = new string[]{""};
			}else if(level==52){
				lines = new string[]{"Wait up, Capers. You'll need my strength to pass this mission.", "I humbly accept the challenge."};
			}else if(level==53){
				lines = new string[]{""};
			}else if(level==54){
				lines = new string[]{""};
			}else if(level==55){
				lines = new string[]{"Topside! I had a feeling you couldn't sit this one out.", "I thought you might need some professional help.", "How right you are."};
			}else if(level==56){
				lines = new string[]{""};
			}else if(level==57){
				lines = new string[]{"Dash, you came back too!", "That's right! Someone needed to bring you back down to Earth.", "I'm capable of doing that myself.", "You've been hanging around Capers too long.", "Let's find a way to burst Red Hawk's bubble."};
			}else if(level==58){
				lines = new string[]{""};
			}else if(level==59){
				lines = new string[]{"Hey! We're all here and look. A big button.", "<pushes button> What did that do?", "I know who to ask. Come in, Doc.", "I read you, Capers? Wait, you are all back in the bunker?", "We couldn't let Capers go in alone.", "Keep an eye out for Red Hawk. I think he might be on your trail.", "Hey Doc, what does the big button do?", "You found it! That button initiates the self-destruct sequence.", "I just pushed it.", "Oh, okay. RUN!!!"};
			}else if(level==60){
				lines = new string[]{"This is it, the final challenge.", "The last chapter.", "The final countdown.", "da da duh, duh. da da duh, duh, duh.", "Well, well, well... well.", "You are too late. All Grits had to do was build me a robot army, but nooo.", "No, Red Hawk, you're too late. We pressed the big button.", "What the!? Please take me with you! I didn't mean to hold you captive, really?", "No hablo inglés, lo siento.", "dónde está el baño?"};
			}else if(level==61){
				lines = new string[]{"","Kaboom!!! tink, bang, crash! <Hollywood budget explosion>", "So, that's it. The bunker is shrapnel in the breeze.", "What are you escape bots going to do now?", "What any good machines do-power down until we're needed again.", "But surely we should celebrate first.", "My bunker is destroyed,", "but the blueprints for the Escape Bots are all mine!", "Let's groove! Hey Doc, watch me for the changes, and try and keep up.", ""};
			}

			// Either preference cuts the dialogue down to one blank line and turns off the big
			// picture, so a single press after the first fade closes the cutscene.
			if(PlayerPrefs.GetInt("skipcutscene")==1 || PlayerPrefs.GetInt("speedrun")==1){
				cutscene = true;
				jumbo = 0;
				lines = new string[]{""};
			}

			// Taken after any replacement above, so it matches the array that Line indexes.
			countlines = lines.Length;
			
			// Big-picture mode sets both letterbox bars to 500 by 180. The extra count offsets the
			// decrement Line performs before its first test: for example, jumbo 2 becomes 3, then
			// 2 and 1 for lines one and two, which show Cutbig, and 0 at line three.
			if(jumbo>0){
				BottomBar.GetComponent<RectTransform>().sizeDelta = new Vector2(500,180);
				TopBar.GetComponent<RectTransform>().sizeDelta = new Vector2(500,180);
				jumbo++;
				Cutbig.SetActive(true);
			}
			currentline = 0;
			// Clears the text so nothing shows during the one-second wait before the first line.
			GetComponent<Text>().text = "";
			// The first line appears one second after Start; later lines come only through
			// AdvanceLine.
			if(countlines>0){
				Invoke("Line", 1);
			}
			// Without a big picture the bars open almost at once; in big-picture mode Line opens
			// them when jumbo reaches 0.
			if(jumbo==0 && cutscene){
				Invoke("movebars", 0.1f);
			}
		}
		/// <summary>
		/// Ends the dialogue at once from any point. Setting steps to 100 makes an AnimateText tick
		/// that is still pending take its finishing branch instead of scheduling another.
		/// </summary>
		public void SkipLine(){
			steps = 100;
			removecuts();
		}
		/// <summary>
		/// Ignored while a line is fading in and during the half-second pause after it, so rapid
		/// presses cannot skip a line before it is seen.
		/// </summary>
		public void AdvanceLine() {
			if (animating) {
				return;
			}
			Line ();
		}
		/// <summary>
		/// Reschedules itself every 0.01 seconds through Invoke, raising colour and alpha by one
		/// thirtieth and the y position by one unit on each tick. As steps goes from 1 to 30, the
		/// text goes from 1/30 to full white and from y 141 to 170. Once steps passes 29, it
		/// schedules animationdone half a second later instead of another tick.
		/// </summary>
		void AnimateText() {
			steps++;
			GetComponent<Text>().color = new UnityEngine.Color(steps/30f,steps/30f,steps/30f,steps/30f);
			GetComponent<RectTransform>().anchoredPosition=new Vector3(0,steps+140,0);
			if(steps>29){
				Invoke("animationdone", 0.5f);
			}else{
				Invoke("AnimateText",0.01f);
			}
		}
		void animationdone(){
			animating=false;
		}
		/// <summary>
		/// Opens the letterbox by sliding the bottom bar down 3.5 and the top bar up 2.5 over one
		/// second, as iTween offsets from their current positions. It runs from Start when jumbo is
		/// 0, or from Line when jumbo reaches 0, and never both in one dialogue.
		/// </summary>
		void movebars(){
		iTween.MoveAdd(BottomBar, new Vector3(0f, -3.5f, 0f), 1f);
		iTween.MoveAdd(TopBar, new Vector3(0f, 2.5f, 0f), 1f);
		}
		/// <summary>
		/// Shows the next line, or closes the dialogue when none remain. It sets animating in both
		/// branches, so after closing here it stays true and later presses do nothing.
		/// </summary>
		void Line(){
			animating=true;
			if(countlines!=currentline){
			steps=0;
			// Starts each line fully transparent and back at y 140 before AnimateText brings it
			// in.
			GetComponent<Text>().color = new UnityEngine.Color(steps/30f,steps/30f,steps/30f,steps/30f);
			GetComponent<RectTransform>().anchoredPosition=new Vector3(0,140,0);
				// Turns the two-character sequence backslash-n, as typed in data, into a real line
				// break, and stores the result back in the array.
				lines[currentline]= lines[currentline].Replace("\\n","\n");
				GetComponent<Text>().text = lines[currentline];
				// Incremented before the sprite choice below, so the first line selects refimage1.
				currentline++;
				AnimateText();

			// Decremented on every line, even when it started at 0.
			jumbo--;
			// Hides the big picture and opens the bars on the first line after the big-picture
			// count runs out.
			if(jumbo==0 && cutscene){
				Cutbig.SetActive(false);
				movebars();
			}

			// Picks the sprite for the line just shown, numbered from 1. Cutbig receives it while
			// the big-picture count is still positive, otherwise Cuthead does. Lines after the
			// tenth keep the last sprite set.
			if(currentline==1){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage1;
				}else if(cutscene && PlayerPrefs.GetInt("skipcutscene")!=1){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage1;
				}
			}else if(currentline==2){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage2;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage2;
				}
			}else if(currentline==3){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage3;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage3;
				}
			}else if(currentline==4){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage4;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage4;
				}
			}else if(currentline==5){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage5;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage5;
				}
			}else if(currentline==6){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage6;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage6;
				}
			}else if(currentline==7){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage7;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage7;
				}
			}else if(currentline==8){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage8;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage8;
				}
			}else if(currentline==9){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage9;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage9;
				}
			}else if(currentline==10){
				if(jumbo>0 && cutscene){
					Cutbig.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage10;
				}else if(cutscene){
					Cuthead.GetComponent<Image>().sprite=Camera.main.GetComponent<refimage>().refimage10;
				}
			}
			}else{
				// All lines have been shown, so this takes the same closing path that SkipLine
				// uses.
				steps=100;
				removecuts();
			}
		}
		/// <summary>
		/// Hides the dialogue controls and text; the booster button stays visible only in the
		/// Robot61 scene.
		/// </summary>
		void removecuts3(){
			Skip.SetActive(false);
			Next.SetActive(false);
			Back.SetActive(false);
			if(!SceneManager.GetActiveScene().name.Equals("Robot61")){
				booster.SetActive(false);				
			}
			Cuttext.SetActive(false);
		}
		/// <summary>
		/// Runs 0.75 seconds after removecuts, while the one-second slides are still moving, and
		/// clears the cutscene flag on the ready component of LevelReady.
		/// </summary>
		void removecuts2(){
			LevelReady.GetComponent<ready>().cutscene=false;
		}
	/// <summary>
	/// Slides every cutscene element off screen over one second: the portrait up 8, the bars up and
	/// down 15, and the side bars out by 8 each, after first disabling their sidebar components.
	/// Cutbig moves only when jumbo is still at least 1, which means the dialogue closed while the
	/// big picture was showing.
	/// </summary>
	void removecuts(){
		LeftBar.GetComponent<sidebar>().enabled=false;
		RightBar.GetComponent<sidebar>().enabled=false;
		iTween.MoveAdd(Cuthead, new Vector3(0f, 8f, 00f), 1f);
		if(jumbo>=1){
			iTween.MoveAdd(Cutbig, new Vector3(0f, 15f, 00f), 1f);
		}
		iTween.MoveAdd(TopBar, new Vector3(0f, 15f, 00f), 1f);
		iTween.MoveAdd(BottomBar, new Vector3(0f, -15f, 00f), 1f);
		iTween.MoveAdd(LeftBar, new Vector3(-8f, 0, 00f), 1f);
		iTween.MoveAdd(RightBar, new Vector3(8f, 0, 00f), 1f);
		// Clears the current line at once instead of leaving it to slide away with the bars.
		GetComponent<Text>().text = "";
		// Goes through the Invoke scheduler with no delay rather than calling removecuts3
		// directly.
		Invoke("removecuts3", 0);
		Invoke("removecuts2", 0.75f);
		}
		/// <summary>
		/// Polls the jump button each frame and turns a press into an attempt to advance.
		/// </summary>
		void Update ()
		{
			if (Input.GetButtonDown("Player1_Jump"))
			{		
				ButtonPressed();
			}
		}
		/// <summary>
		/// Virtual, so a subclass can change what a press does; here it only forwards to
		/// AdvanceLine, which applies the animation gate.
		/// </summary>
		public virtual void ButtonPressed()
		{
			AdvanceLine();
		}

	}
}
