// Builds each scene's objects when it loads, as the scene files would: the objects that the
// scripts look up, with their components, Inspector values and wiring. Sprites and sounds are
// blank placeholders. Levels hold no geometry; their zones stand apart along x so that moving
// Robutt reaches each one.
using System.Collections.Generic;
using System.Linq;
using MoreMountains.CorgiEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.MMInterface;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds each scene's objects when SceneManager reports a scene as loaded. Build first adds
    /// the objects that every scene shares, then adds the StartScreen, LevelSelection or level
    /// objects, chosen by the scene name. Other scripts and the shell's commands find these objects
    /// by their names and parent chains, so those names matter. Options is shared state: the
    /// shell's load command fills it before loading, and Level reads players, start, gametype and
    /// jumbo from it and then replaces it with an empty dictionary. Sprites come from Blank and
    /// sounds from Clip, and level zones sit at fixed x positions from -10 to 75.
    /// </summary>
    public static class Scenes
    {
        /// <summary>The load command's options for the next level: players, start, gametype and jumbo.</summary>
        public static Dictionary<string, string> Options = new Dictionary<string, string>();

        /// <summary>
        /// The load command calls this before loading. Level names go through LevelNumber, so only
        /// Robot1 to Robot61 pass; Robot62 or plain Robot give 0 and are rejected.
        /// </summary>
        public static bool Exists(string name)
        {
            return name == "StartScreen" || name == "LevelSelection" || LevelNumber(name) > 0;
        }

        /// <summary>
        /// Returns the number after the five-letter Robot prefix when it parses and lies in 1..61,
        /// and 0 otherwise; for example, Robot12 gives 12 and RobotX gives 0. Menus also get 0, and
        /// Common uses that to pick the menu theme.
        /// </summary>
        static int LevelNumber(string name)
        {
            return name.StartsWith("Robot") && int.TryParse(name.Substring(5), out int n) && n >= 1 && n <= 61 ? n : 0;
        }

        /// <summary>
        /// Common runs first because later builders look up objects it made, such as Main Camera in
        /// Level and OutOfCoins for the loss screen. Any name that is not a menu is built as a
        /// level, so an unchecked name would reach Level(0); Exists is the check to use beforehand.
        /// </summary>
        public static void Build(Scene scene, LoadSceneMode mode)
        {
            Common(scene.name);
            if (scene.name == "StartScreen")
            {
                StartScreen();
            }
            else if (scene.name == "LevelSelection")
            {
                LevelSelection();
            }
            else
            {
                Level(LevelNumber(scene.name));
            }
        }

        /// <summary>
        /// The object is placed at (x, 0, 0) after parenting, so x is a world position: Cannon
        /// under CannonBase also passes 15. The active flag is applied before returning, so when
        /// active is false the caller's components go onto an object that is already inactive.
        /// </summary>
        static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null, float x = 0f)
        {
            var go = new GameObject(name);
            go.transform.parent = parent?.transform;
            go.transform.position = new Vector3(x, 0f, 0f);
            if (tag != null)
            {
                go.tag = tag;
            }
            go.SetActive(active);
            return go;
        }

        static Text Label(string name, GameObject parent = null, string text = "", bool active = true)
        {
            Text t = Obj(name, parent, active).AddComponent<Text>();
            t.text = text;
            return t;
        }

        static Image Picture(string name, GameObject parent = null)
        {
            return Obj(name, parent).AddComponent<Image>();
        }

        /// <summary>
        /// Every popup gets a CanvasGroup alongside its MMPopup. Callers attach extra scripts, such
        /// as welcome or Text, to the returned object.
        /// </summary>
        static GameObject Popup(string name, GameObject parent = null)
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<CanvasGroup>();
            go.AddComponent<MMPopup>();
            return go;
        }

        /// <summary>
        /// Solid white sprite of width × height pixels, 16 by default. Its name is what the show
        /// command prints for it.
        /// </summary>
        static Sprite Blank(string name, int width = 4, int height = 4)
        {
            var texture = new Texture2D(width, height);
            texture.SetPixels(Enumerable.Repeat(Color.white, width * height).ToArray());
            return Sprite.Create(name, texture);
        }

        /// <summary>
        /// Length defaults to 1; music clips pass 120.
        /// </summary>
        static AudioClip Clip(string name, float length = 1f)
        {
            return AudioClip.Create(name, length);
        }

        /// <summary>
        /// Fills refimage1 through refimage10 by reflection, each with a blank sprite named prefix
        /// plus its index; prefix Heart gives Heart1 to Heart10. GetField returns null for an
        /// absent name, so refimage must declare all ten as public fields.
        /// </summary>
        static refimage Refs(GameObject go, string prefix, int width = 4, int height = 4)
        {
            refimage r = go.AddComponent<refimage>();
            for (int i = 1; i <= 10; i++)
            {
                typeof(refimage).GetField("refimage" + i).SetValue(r, Blank(prefix + i, width, height));
            }
            return r;
        }

        /// <summary>
        /// Adds component T to a new named object and returns the component, so callers can set
        /// fields such as LevelName in one line.
        /// </summary>
        static T Button<T>(string name, GameObject parent = null) where T : Component, new()
        {
            return Obj(name, parent).AddComponent<T>();
        }

        static void Common(string scene)
        {
            // Level later finds this camera by its name and adds its level scripts to it.
            Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
            Obj("GameManager").AddComponent<GameManager>();
            // CoinNumber carries the coin Text, CoinValue and soundclips together on one object.
            GameObject coins = Obj("CoinNumber");
            coins.AddComponent<Text>();
            coins.AddComponent<CoinValue>();
            soundclips sounds = coins.AddComponent<soundclips>();
            // Every public AudioClip field of soundclips gets a clip named after the field, so new
            // clip fields are filled without any change here.
            foreach (var field in typeof(soundclips).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            {
                field.SetValue(sounds, Clip(field.Name));
            }
            Label("CoinNumber3").gameObject.AddComponent<adcounter>();
            Picture("infinitycoin").enabled = false;
            Popup("OutOfCoins");
            Popup("noad").AddComponent<Text>();
            Obj("BackgroundAd").AddComponent<showstaticad>();
            GameObject timer = Obj("CoinTimer");
            timer.AddComponent<Text>();
            // The refill script's header and label objects both start inactive.
            NotificationRegistrationExample refill = timer.AddComponent<NotificationRegistrationExample>();
            refill.Coinheader = Label("CoinHeader", active: false).gameObject;
            refill.Coinlabel = Label("CoinLabel", active: false).gameObject;
            GameObject progress = Obj("AchievementsSet (6)");
            progress.AddComponent<Text>();
            achievements trophies = progress.AddComponent<achievements>();
            // Six grey Trophy images, Trophy1 to Trophy6, made as children of the progress object.
            trophies.trophy = Enumerable.Range(1, 6).Select(i => Trophy("Trophy" + i, progress)).ToArray();
            Label("StarCount");
            Label("CompleteCount");
            int level = LevelNumber(scene);
            // The music object starts inactive and is handed to MusicController as NewMusic.
            GameObject music = Obj("BackgroundMusic", active: false);
            // Menus (level 0) get MenuTheme, and each block of 20 levels gets its own theme: 1-20
            // give Theme1, 21-40 Theme2, 41-60 Theme3, and 61 gives (60/20)+1 = Theme4.
            music.AddComponent<BackgroundMusic>().SoundClip = Clip(level == 0 ? "MenuTheme" : "Theme" + ((level - 1) / 20 + 1), 120f);
            Obj("MusicController").AddComponent<MusicController>().NewMusic = music;
        }

        static GameObject Trophy(string name, GameObject parent)
        {
            Image image = Picture(name, parent);
            image.color = new Color(0.3f, 0.3f, 0.3f);
            return image.gameObject;
        }

        static void StartScreen()
        {
            Obj("UICamera").AddComponent<Bonjour>();
            Obj("RatePrompt", active: false).AddComponent<rateprompt>();
            Popup("Welcome").AddComponent<welcome>();
            GameObject bonus = Popup("DailyBonus");
            // DailyScript is linked to the DailyBonus popup, to five day coins DayCoin1 to
            // DayCoin5 inside it, and to the streak label.
            DailyScript daily = Obj("DailyBonusManager").AddComponent<DailyScript>();
            daily.DailyBonus = bonus;
            daily.Coins = Enumerable.Range(1, 5).Select(i => DayCoin("DayCoin" + i, bonus)).ToArray();
            daily.DailyText = Label("StreakLabel", bonus).gameObject;
            Label("StreakLabelBottom", bonus);
            Obj("ResetButton").AddComponent<menuoptions>();
            // ScreenSizes gets the ControlButtons object plus the size and default labels; the
            // default label starts with the text "default".
            ScreenSizes sizes = Obj("ControlSize").AddComponent<ScreenSizes>();
            sizes.buttons = Obj("ControlButtons");
            sizes.sizetext = Label("SizeText").gameObject;
            sizes.defaulttext = Label("DefaultLabel", text: "default").gameObject;
            CompleteProject.Purchaser purchaser = Obj("GameManagers").AddComponent<CompleteProject.Purchaser>();
            // Four price labels, Price1 to Price4, are handed to the purchaser.
            purchaser.PriceLabels = Enumerable.Range(1, 4).Select(i => Label("Price" + i).gameObject).ToArray();
            Obj("StoreButtons").AddComponent<PurchaseHelper>();
            GameObject extras = Popup("Extras");
            // RemoveAdsButton starts inactive and is linked to the Extras popup.
            Obj("RemoveAdsButton", active: false).AddComponent<adremover>().extras = extras;
            GameObject speedrun = Obj("SpeedrunSwitch");
            MMSwitch toggle = speedrun.AddComponent<MMSwitch>();
            switchenable setting = speedrun.AddComponent<switchenable>();
            // The switch's on and off actions are wired to the switchenable's SpeedrunOn and
            // SpeedrunOff on the same object.
            toggle.SwitchOn = setting.SpeedrunOn;
            toggle.SwitchOff = setting.SpeedrunOff;
            // PlayButton leads to the level list, while SpeedrunButton goes straight to Robot1.
            Button<LevelSelector>("PlayButton").LevelName = "LevelSelection";
            Button<LevelSelector>("SpeedrunButton").LevelName = "Robot1";
            scalelogo logo = Obj("Logo").AddComponent<scalelogo>();
            logo.startscreen1 = Obj("Logo1");
            logo.startscreen2 = Obj("Logo2");
            logo.startscreen3 = Obj("Logo3");
            Obj("Title").AddComponent<scaleend>().startscreen1 = Obj("TitleGlow");
            // The ad badge starts hidden, and its adenabled script gets the AdTempText label.
            Image badge = Picture("AdBadge");
            badge.enabled = false;
            badge.gameObject.AddComponent<adenabled>().temptext = Label("AdTempText").gameObject;
            Obj("DesktopOnly").AddComponent<removeandroid>();
            Obj("CutsceneReset").AddComponent<setcutscene>();
        }

        /// <summary>
        /// Grey like a trophy, with an Animator that starts disabled.
        /// </summary>
        static GameObject DayCoin(string name, GameObject parent)
        {
            Image image = Picture(name, parent);
            image.color = new Color(0.3f, 0.3f, 0.3f);
            image.gameObject.AddComponent<Animator>().enabled = false;
            return image.gameObject;
        }

        static void LevelSelection()
        {
            // Sixty level cards, Level1 to Level60. Each card has three stars, a title, a LevelBut
            // pointing at the matching RobotN and a lock icon.
            for (int n = 1; n <= 60; n++)
            {
                GameObject level = Obj("Level" + n);
                level.AddComponent<CanvasGroup>();
                for (int s = 1; s <= 3; s++)
                {
                    Picture("Star" + s, level);
                }
                Label("ItemTitle", level);
                Button<LevelSelector>("LevelBut", level).LevelName = "Robot" + n;
                Picture("LockedIcon", level);
            }
            // Only Level10's first star carries the ten LevelStar sprites. The lookup by the path
            // Level10/Star1 must follow the loop, because every card has a child named Star1.
            Refs(Engine.FindAny("Level10/Star1"), "LevelStar");
            // Six tiers, each with an Unlock picture, a label whose digit is doubled (Unlock11,
            // Unlock22, and so on) and a StarNumber picture.
            for (int t = 1; t <= 6; t++)
            {
                Picture("Unlock" + t);
                Label("Unlock" + t + t);
                Picture("StarNumber" + t);
            }
            // StarNumber1 holds the TierStar sprites and can only be found after the tier loop has
            // made it.
            Refs(Engine.FindAny("StarNumber1"), "TierStar");
            Obj("LevelSave").AddComponent<LevelSave>();
            Button<LevelSelector>("BackButton").LevelName = "StartScreen";
        }

        static void Level(int n)
        {
            // Level scripts go on the camera that Common already made, so Common must have run
            // before this.
            GameObject camera = Engine.FindAny("Main Camera");
            LevelRules rules = camera.AddComponent<LevelRules>();
            // players is a comma list; players=1,3 gives [1,3] and activeplayers [true, false,
            // true, false]. Numbers outside 1..4 set no slot.
            int[] players = Option("players", "1").Split(',').Select(int.Parse).ToArray();
            rules.activeplayers = Enumerable.Range(1, 4).Select(p => players.Contains(p)).ToArray();
            // start defaults to the first listed player, so players=3,2 gives start 3.
            rules.startPlayers = int.Parse(Option("start", players[0].ToString()));
            // gametype defaults to 1 and jumbo to 0.
            rules.gametype = int.Parse(Option("gametype", "1"));
            rules.jumbo = int.Parse(Option("jumbo", "0"));
            camera.AddComponent<CameraController>();
            Refs(camera, "CutHead");
            // Options are replaced once read, so a later load without options gets the defaults
            // instead of these.
            Options = new Dictionary<string, string>();

            // Like UICamera on StartScreen, RobotUI carries Bonjour.
            Obj("RobotUI").AddComponent<Bonjour>();
            GameObject hud = Obj("HUD");
            Obj("ButtonB", hud);
            Obj("PlayerSwitchLayer", hud);
            Picture("AvatarBackground", hud);
            Picture("life1", hud);
            Picture("life2", hud);
            Refs(Obj("heart1", hud), "Heart");
            Obj("1", hud);
            Obj("2", hud);
            Obj("3", hud);
            Obj("GravityZone");
            for (int p = 1; p <= 4; p++)
            {
                Obj("player" + p).AddComponent<SpriteRenderer>();
                Obj("open" + p).AddComponent<SpriteRenderer>();
            }
            // The two materials, from the Sprites/Default and Sprites/White shaders, become
            // MovingTiles' Material1 and Material2 in Player.
            var materials = new[] { new Material(Shader.Find("Sprites/Default")), new Material(Shader.Find("Sprites/White")) };
            // Player must run before the LevelReady steps below, which find Robutt by name to hook
            // its death.
            Player(materials);

            GameObject loss = Obj("LevelLossSplash", active: false);
            loss.AddComponent<pauseenable>();
            Label("completetime2", loss);
            Label("LossLevel", loss).gameObject.AddComponent<pauselevel>();
            // The loss buttons start inactive inside the loss splash. RetryButton keeps no
            // LevelName, unlike the menu button.
            GameObject lossButtons = Obj("LossButtons", loss, false);
            Button<LevelSelector>("RetryButton", lossButtons);
            Button<LevelSelector>("LossMenuButton", lossButtons).LevelName = "LevelSelection";
            // losecoin gets the loss coin labels, the buttons screen and the OutOfCoins popup that
            // Common built.
            losecoin lose = Obj("LoseCoin", loss).AddComponent<losecoin>();
            lose.gameObject.AddComponent<Image>();
            lose.cointext = Label("LossCoins", loss).gameObject;
            lose.cointext3 = Label("LossCoins3", loss).gameObject;
            lose.buttonsscreen = lossButtons;
            lose.outofcoins = Engine.FindAny("OutOfCoins");
            GameObject loss2 = Obj("LevelLossSplash2", active: false);
            Button<LevelSelector>("NoLivesMenuButton", loss2).LevelName = "LevelSelection";

            // The level timer carries a Text, ten Digit sprites and countdown. Countdown is linked
            // to both loss splashes and to two time blocks.
            GameObject timerObject = Obj("LevelTimer");
            timerObject.AddComponent<Text>();
            Refs(timerObject, "Digit");
            countdown timer = timerObject.AddComponent<countdown>();
            timer.LevelLossSplash = loss;
            timer.LevelLossSplash2 = loss2;
            timer.timeblock1 = Picture("TimeBlock1").gameObject;
            timer.timeblock2 = Picture("TimeBlock2").gameObject;

            // The win splash starts inactive; its Star1 holds the ten WinStar sprites.
            GameObject win = Obj("WinSplash", active: false);
            win.AddComponent<winscreen>();
            Label("completetime", win);
            Label("completelevel", win);
            Label("BeatText", win);
            Refs(Picture("Star1", win).gameObject, "WinStar");
            Picture("Star2", win);
            Picture("Star3", win);
            // NextButton stacks five components on one object.
            GameObject next = Obj("NextButton", win);
            next.AddComponent<MMTouchButton>();
            next.AddComponent<LevelSelector>();
            next.AddComponent<AdvanceNext>();
            next.AddComponent<nextbutton>();
            next.AddComponent<NextButtonLock>();
            GameObject achievement = Obj("AchievementPopup", active: false);
            Label("AchieveHeader", achievement);
            Label("AchieveBody", achievement);
            // The ready script on LevelReady is linked to the win splash, a second inactive win
            // splash, the inactive WinText and the inactive achievement popup.
            GameObject readyObject = Obj("LevelReady");
            Refs(readyObject, "Ready");
            readyObject.AddComponent<Image>();
            ready starter = readyObject.AddComponent<ready>();
            starter.LevelCompleteSplash = win;
            starter.LevelCompleteSplash2 = Obj("WinSplash2", active: false);
            starter.wintext = Obj("WinText", active: false);
            starter.Achievement = achievement;
            // Robutt's Health OnDeath is set to ready's playerdead, so the player's death reaches
            // that script.
            Engine.FindAny("Robutt").GetComponent<Health>().OnDeath = starter.playerdead;
            Obj("BlockUI");
            Obj("TouchBlocker").AddComponent<blockuiscript>();
            Popup("Toasty");
            Obj("ToastyGuy").AddComponent<AudioSource>().clip = Clip("Toasty");

            GameObject pause = Obj("PauseButton");
            pause.AddComponent<PauseButton>();
            // The PauseMenu popup is made inside this call and marked closed, then found again by
            // name to hold the restart and quit buttons.
            pause.AddComponent<hidemenu>().Menu = Popup("PauseMenu");
            Engine.FindAny("PauseMenu").GetComponent<MMPopup>().CurrentlyOpen = false;
            Button<LevelSelector>("PauseRestart", Engine.FindAny("PauseMenu"));
            Button<LevelSelector>("PauseQuit", Engine.FindAny("PauseMenu")).LevelName = "LevelSelection";

            // Cutscene makes the Boosters object that Boosters then looks up, so this order must
            // stay.
            Cutscene(rules);
            Boosters();

            GameObject share = Obj("ShareImage");
            share.AddComponent<Image>();
            Refs(share, "Postcard", 16, 9);
            Obj("ButtonShare").AddComponent<sharepostcard>();
            Obj("Decoration").AddComponent<Tilemap>();
            Obj("RefreshTiles").AddComponent<refreshtiles>();
            Obj("Glow1").AddComponent<TilemapRenderer>();
            Obj("KillOnTouch1");
            Obj("KillOnTouch2");
            Obj("OneWayPlatforms1");
            Obj("OneWayPlatforms2");
            // The global timer starts inactive and is handed to its controller as NewTimer.
            GameObject globalTimer = Obj("GlobalTimer", active: false);
            globalTimer.AddComponent<globaltimer>();
            Obj("GlobalTimerController").AddComponent<GlobalTimerController>().NewTimer = globalTimer;
            Label("GlobalTimeText").gameObject.AddComponent<GlobalTimerSet>();
            // The GUI manager gets the time splash and end-game splash as inactive children, plus
            // the end-game text inside that splash.
            GameObject gui = Obj("GUIManager");
            MultiplayerGUIManager manager = gui.AddComponent<MultiplayerGUIManager>();
            manager.TimeSplash = Obj("TimeSplash", gui, false);
            manager.MPEndGameSplash = Obj("MPEndGameSplash", gui, false);
            manager.MPEndGameText = Label("MPEndGameText", manager.MPEndGameSplash);
            Obj("AchievementRules").AddComponent<AchievementRules>();
            Obj("ControlsDefault").AddComponent<defaultscreen>();
            // Zones runs last because it looks up Robutt and WinSplash, which are both made above.
            Zones(n);
        }

        /// <summary>
        /// Returns the value given at load, or the fallback when the key is absent.
        /// </summary>
        static string Option(string key, string fallback)
        {
            return Options.TryGetValue(key, out string value) ? value : fallback;
        }

        static void Player(Material[] materials)
        {
            // The player object, tagged Player, is set as a Player character that starts Frozen.
            GameObject robutt = Obj("Robutt", tag: "Player");
            robutt.AddComponent<SpriteRenderer>();
            robutt.AddComponent<Animator>();
            robutt.AddComponent<BoxCollider2D>();
            Character character = robutt.AddComponent<Character>();
            character.CharacterType = Character.CharacterTypes.Player;
            character.Condition = CharacterStates.CharacterConditions.Frozen;
            robutt.AddComponent<Health>();
            robutt.AddComponent<CorgiController>();
            robutt.AddComponent<CharacterHorizontalMovement>();
            robutt.AddComponent<CharacterJump>();
            robutt.AddComponent<CharacterDash>();
            robutt.AddComponent<CharacterWalljump>();
            robutt.AddComponent<CharacterWallClinging>();
            robutt.AddComponent<CharacterHandleWeapon>();
            SwitchPlayer switcher = robutt.AddComponent<SwitchPlayer>();
            // Every public Sprite field of SwitchPlayer gets a blank sprite named after the field.
            foreach (var field in typeof(SwitchPlayer).GetFields().Where(f => f.FieldType == typeof(Sprite)))
            {
                field.SetValue(switcher, Blank(field.Name));
            }
            switcher.trail = Obj("Trail", active: false);
            switcher.trail.AddComponent<TrailRenderer>();
            // The bullet object comes from Engine.Prefab and gets its SpriteRenderer here.
            switcher.RetroLargeBullet = Engine.Prefab("RetroLargeBullet");
            switcher.RetroLargeBullet.AddComponent<SpriteRenderer>();
            MovingTiles tiles = robutt.AddComponent<MovingTiles>();
            tiles.Material1 = materials[0];
            tiles.Material2 = materials[1];
            Obj("PlayerSwitcher").AddComponent<playerswitcher>();
        }

        static void Cutscene(LevelRules rules)
        {
            GameObject text = Obj("Cuttext");
            text.AddComponent<Text>();
            cutdialog dialog = text.AddComponent<cutdialog>();
            // Cutbig starts inactive, and Cuthead carries the Cutscene tag.
            dialog.Cutbig = Obj("Cutbig", active: false);
            dialog.Cutbig.AddComponent<Image>();
            dialog.Cuthead = Obj("Cuthead", tag: "Cutscene");
            dialog.Cuthead.AddComponent<Image>();
            dialog.Back = Obj("Back");
            dialog.booster = Obj("Boosters");
            // The four bars share the Cutscene tag with Cuthead. Only RightBar's sidebar sets up
            // to false; LeftBar's keeps its default.
            Obj("TopBar", tag: "Cutscene");
            Obj("BottomBar", tag: "Cutscene");
            Obj("LeftBar", tag: "Cutscene").AddComponent<sidebar>();
            Obj("RightBar", tag: "Cutscene").AddComponent<sidebar>().up = false;
            Obj("Skip");
            Obj("Next");
            // PromptZone is the only zone on the negative side, at x -10.
            GameObject zone = Obj("PromptZone", x: -10f);
            zone.AddComponent<BoxCollider2D>();
            zone.AddComponent<triggerscript2>().prompt = Obj("Prompt");
        }

        /// <summary>
        /// Both buttons go under the Boosters object made in Cutscene and share one BoosterUsed
        /// sprite. Each LevelSelector points its own Bonus1Button or Bonus2Button field at its own
        /// object.
        /// </summary>
        static void Boosters()
        {
            Sprite used = Blank("BoosterUsed");
            LevelSelector bonus1 = Button<LevelSelector>("Bonus1Button", Engine.FindAny("Boosters"));
            bonus1.gameObject.AddComponent<Image>();
            bonus1.Bonus1Button = bonus1.gameObject;
            bonus1.refimage1 = used;
            LevelSelector bonus2 = Button<LevelSelector>("Bonus2Button", Engine.FindAny("Boosters"));
            bonus2.gameObject.AddComponent<Image>();
            bonus2.Bonus2Button = bonus2.gameObject;
            bonus2.refimage1 = used;
        }

        /// <summary>
        /// Places one of each interactive thing along x, from the colour switch at 10 to the
        /// alternate end at 75. A few units separate each one, so moving Robutt by x reaches them
        /// one at a time.
        /// </summary>
        static void Zones(int n)
        {
            GameObject colorSwitch = Obj("ColorSwitch", x: 10f);
            colorSwitch.AddComponent<SpriteRenderer>();
            colorSwitch.AddComponent<BoxCollider2D>();
            Refs(colorSwitch, "Switch");
            colorSwitch.AddComponent<triggerscript>();
            // Two red blocks at 12 and 13, tagged RedBlocks.
            Obj("RedBlock1", tag: "RedBlocks", x: 12f);
            Obj("RedBlock2", tag: "RedBlocks", x: 13f);

            GameObject cannonBase = Obj("CannonBase", x: 15f);
            cannonBase.AddComponent<SpriteRenderer>();
            // The cannon at 15, tagged Projectile, fires Shockwave projectiles toward CannonTarget
            // at 20 and has doubleshot set.
            PathedProjectileSpawner cannon = Obj("Cannon", cannonBase, tag: "Projectile", x: 15f).AddComponent<PathedProjectileSpawner>();
            cannon.Destination = Obj("CannonTarget", x: 20f).transform;
            GameObject shockwave = Engine.Prefab("Shockwave");
            shockwave.AddComponent<SpriteRenderer>();
            cannon.Projectile = shockwave.AddComponent<PathedProjectile>();
            cannon.doubleshot = true;
            GameObject saw = Obj("Saw", tag: "Buzzsaw", x: 25f);
            // The saw's path has two points, (0,1,0) and (0,0,0); the saw has a radius-1 collider
            // and deals 100 damage per touch.
            saw.AddComponent<PathMovement>().PathElements = new[] { new Vector3(0f, 1f, 0f), new Vector3(0f, 0f, 0f) };
            saw.AddComponent<CircleCollider2D>().radius = 1f;
            saw.AddComponent<DamageOnTouch>().DamageCaused = 100;
            Obj("SawBlade", saw, x: 25f).AddComponent<SpriteRenderer>();

            // Single pickups two units apart at 30, 32, 34, 36 and 38.
            Pickup("Coin", 30f).AddComponent<Coin>();
            Pickup("Stimpack", 32f).AddComponent<Stimpack>().HealthToGive = 20;
            Pickup("Star", 34f).AddComponent<Star>().StarID = 1;
            Pickup("WeaponPickup", 36f).AddComponent<PickableWeapon>().WeaponToGive = Obj("Blaster").AddComponent<Weapon>();
            GameObject slow = Pickup("TimeModifier", 38f);
            slow.AddComponent<SpriteRenderer>();
            slow.AddComponent<TimeModifier>();

            Inventory inventory = Obj("MainInventory").AddComponent<Inventory>();
            inventory.Owner = Engine.FindAny("Robutt");
            var health = ScriptableObject.CreateInstance<InventoryEngineHealth>();
            health.HealthBonus = 10;
            var weapon = ScriptableObject.CreateInstance<InventoryEngineWeapon>();
            weapon.EquippableWeapon = Obj("Shotgun").AddComponent<Weapon>();
            var items = new InventoryItem[] { health, ScriptableObject.CreateInstance<InventoryEngineKey>(), ScriptableObject.CreateInstance<InventoryEnginePoints>(), ScriptableObject.CreateInstance<InventoryEngineTimeModifier>(), weapon };
            // Five inventory pickups at 40 + 2i, that is 40, 42, 44, 46 and 48, each with its own
            // Pick clip.
            for (int i = 0; i < items.Length; i++)
            {
                InventoryPickableItem picker = Pickup("Item" + (i + 1), 40f + 2f * i).AddComponent<InventoryPickableItem>();
                picker.Item = items[i];
                picker.PickSfx = Clip("Pick");
            }

            // Restart at 60, zoom at 62 with big 4, and the look zone at 64.
            Pickup("RestartZone", 60f).AddComponent<LevelRestarter>();
            Pickup("ZoomZone", 62f).AddComponent<zoomtrigger>().big = 4;
            lookatplayer look = Pickup("LookZone", 64f).AddComponent<lookatplayer>();
            look.Actor = Obj("Npc", x: 65f);
            // Obj places objects at y 0, so the Npc is moved up to y 3 afterwards.
            look.Actor.transform.position = new Vector3(65f, 3f, 0f);
            look.Actor.AddComponent<SpriteRenderer>();
            look.Actor.AddComponent<BoxCollider2D>();
            look.Actor.AddComponent<Character>();
            look.Actor.AddComponent<Health>();
            look.Actor.AddComponent<CharacterHandleWeapon>();
            look.lookleft = true;

            Pickup("LeftGoal", 67f).AddComponent<LeftGoal>();
            GoToLevelEntryPoint end = Pickup("RetroLevelEnd", 70f).AddComponent<GoToLevelEntryPoint>();
            // Eight Open sprites, Open1 to Open8, also shared with FinishLevel2 below.
            end.LevelSprite = Enumerable.Range(1, 8).Select(i => Blank("Open" + i)).ToArray();
            GameObject altEnd = Pickup("AltLevelEnd", 75f);
            FinishLevel2 finish2 = altEnd.AddComponent<FinishLevel2>();
            finish2.LevelCompleteSplash = Engine.FindAny("WinSplash");
            // FinishLevel2 is told the current level number and the win splash.
            finish2.LevelNumber = n;
            finish2.LevelSprite = end.LevelSprite;
        }

        /// <summary>
        /// A named object at x with a CircleCollider2D whose radius is left as created.
        /// </summary>
        static GameObject Pickup(string name, float x)
        {
            GameObject go = Obj(name, x: x);
            go.AddComponent<CircleCollider2D>();
            return go;
        }
    }
}
