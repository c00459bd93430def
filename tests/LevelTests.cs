/*
 * Scenario tests for the game's levels, built on the Play base class. Each test starts a scene
 * with a load command or Begin, then drives it with text commands: wait advances simulated time,
 * move places an object, click calls a named method on an object, press sends a button, and show
 * returns a description that some assertions search. Assertions read objects, sprites, texts and
 * integer preferences, and Saved sets preferences first. Preferences carry over between loads
 * within a test, and waits add up, so the running totals decide the expected numbers.
 */
using System.Linq;
using MoreMountains.CorgiEngine;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LevelTests : Play
    {
        [Fact]
        public void LevelRulesTakeTheLevelFromTheSceneName()
        {
            // The level number, the next scene and MenuIndex are all expected to follow the digits
            // after Robot: 5 gives 5, Robot6 and 5.
            Run("load Robot5");
            Assert.Equal(5, Get<LevelRules>("Main Camera").LevelNumber);
            Assert.Equal("Robot6", Get<LevelRules>("Main Camera").NextLevel);
            Assert.Equal(5, Pref("MenuIndex"));

            // For Robot61 the next scene is StartScreen rather than Robot62, and MenuIndex is
            // expected to stop at 60 rather than reach 61.
            Run("load Robot61");
            Assert.Equal("StartScreen", Get<LevelRules>("Main Camera").NextLevel);
            Assert.Equal(60, Pref("MenuIndex"));
        }

        [Fact]
        public void TheCutsceneShowsItsLinesOneByOneAndSkipEndsIt()
        {
            // After 1.1 seconds the first line and head are showing, and the left bar has moved
            // away from y 0.
            Run("load Robot2", "wait 1.1");
            Assert.Equal("Hey, listen! Switch on your tele-talkie.", TextOf("Cuttext"));
            Assert.Equal("CutHead1", SpriteOf("Cuthead"));
            Assert.NotEqual(0f, Obj("LeftBar").transform.localPosition.y);

            // A jump right after a line appears is ignored. After another 1.2 seconds the same
            // button moves on, so a line must stay up for a while before it can be advanced.
            Run("press Player1_Jump");
            Assert.Equal("Hey, listen! Switch on your tele-talkie.", TextOf("Cuttext"));
            Run("wait 1.2", "press Player1_Jump");
            Assert.Equal("That's more like it. Nicely done back there.", TextOf("Cuttext"));
            // Clicking AdvanceLine on the text object works as the jump does, after the same 1.2
            // second pause.
            Run("wait 1.2", "click Cuttext AdvanceLine", "wait 1.2");
            Assert.Equal("Let’s see how you handle some hazards. Stay sharp!", TextOf("Cuttext"));

            // The prompt follows Robutt's position even while the cutscene runs: it shows at x -10
            // and hides again at the origin.
            Run("move Robutt -10 0", "wait 0.1");
            Assert.True(Obj("Prompt").activeSelf);
            Run("move Robutt 0 0", "wait 0.1");
            Assert.False(Obj("Prompt").activeSelf);

            // SkipLine ends the cutscene at once, emptying the text, hiding the skip and booster
            // controls and lifting the top bar above y 2.5.
            Run("click Cuttext SkipLine", "wait 0.1");
            Assert.Equal("", TextOf("Cuttext"));
            Assert.False(Obj("Skip").activeSelf);
            Assert.False(Obj("Boosters").activeSelf);
            Assert.True(Obj("TopBar").transform.position.y > 2.5f);

            // A saved skipcutscene of 1 has become 2 once StartScreen has loaded.
            Saved(("skipcutscene", 1));
            Run("load StartScreen");
            Assert.Equal(2, Pref("skipcutscene"));

            // With jumbo=2 the large head Cutbig carries the CutHead1 image at the origin. After
            // two more advances it is hidden, and the top bar rests exactly at y 2.5.
            Run("load Robot1 jumbo=2", "wait 1.1");
            Assert.Contains("Cutbig, active, at (0.00, 0.00, 0.00), image CutHead1", Run("show Cutbig"));
            Run("wait 1.2", "click Cuttext AdvanceLine", "wait 1.2", "click Cuttext AdvanceLine", "wait 1.2");
            Assert.Contains("Cutbig, inactive", Run("show Cutbig"));
            Assert.Contains("TopBar, active, at (0.00, 2.50, 0.00)", Run("show TopBar"));
        }

        [Fact]
        public void WhenTheCutsceneEndsTheReadySpritesRunAndTheCountdownStarts()
        {
            // 1.4 seconds after the skip the ready sequence is running: Ready2 shows while BlockUI
            // is up and Robutt is Frozen, so the player cannot act yet.
            Run("load Robot1", "click Cuttext SkipLine", "wait 1.4");
            Assert.False(Obj("Cuthead").activeSelf);
            Assert.False(Obj("TouchBlocker").activeSelf);
            Assert.Equal("Ready2", SpriteOf("LevelReady"));
            Assert.True(Obj("BlockUI").activeSelf);
            Assert.Equal(CharacterStates.CharacterConditions.Frozen, Get<Character>("Robutt").Condition);

            // By 2.4 seconds after the skip, control is back. By 3.5 seconds the ready image is
            // off and the countdown has dropped from 60 to 59.
            Run("wait 1");
            Assert.False(Obj("BlockUI").activeSelf);
            Assert.False(Get<SwitchPlayer>("Robutt").playerlocked);
            Assert.Equal(CharacterStates.CharacterConditions.Normal, Get<Character>("Robutt").Condition);
            Run("wait 1.1");
            Assert.False(Get<Image>("LevelReady").enabled);
            Assert.Equal("59", TextOf("LevelTimer"));
        }

        [Fact]
        public void TheCountdownTurnsRedAtFiveAndAtZeroThePlayerDiesAndLosesACoin()
        {
            // Three coins are saved so that the loss can be seen taking one.
            Saved(("Coins", 3));
            Begin("Robot1");
            Run("wait 3");
            Assert.Equal("Digit6", SpriteOf("TimeBlock1"));
            Assert.Equal("Digit7", SpriteOf("TimeBlock2"));

            // 3 + 51 = 54 seconds after Begin leaves 5, so Begin starts with 59 showing. At five
            // the second digit block turns light red, and the first block is moved to x 1000.
            Run("wait 51");
            Assert.Equal("5", TextOf("LevelTimer"));
            Assert.Equal(new Color(1f, 0.5f, 0.5f), Get<Image>("TimeBlock2").color);
            Assert.Equal(1000f, Get<RectTransform>("TimeBlock1").anchoredPosition.x);

            // Five more seconds reach 0, and the death happens at once: one life is left and
            // buzzkill counts it, but the splash waits.
            Run("wait 5");
            Assert.Equal("0", TextOf("LevelTimer"));
            Assert.Equal(1, Get<Health>("Robutt").CurrentLives);
            Assert.Equal(1, Pref("buzzkill"));
            Assert.False(Obj("LevelLossSplash").activeSelf);

            // Two seconds after the death the loss splash opens with time 0 and level 1, and Coins
            // has fallen from 3 to 2.
            Run("wait 2");
            Assert.True(Obj("LevelLossSplash").activeSelf);
            Assert.Equal("0", TextOf("completetime2"));
            Assert.Equal("1", TextOf("LossLevel"));
            Assert.Equal(2, Pref("Coins"));
            // Three seconds later the shown coin count catches up to 2, the loss buttons appear,
            // and deathAd has counted this first death.
            Run("wait 3");
            Assert.Equal("2", TextOf("CoinNumber"));
            Assert.True(Obj("LossButtons").activeSelf);
            Assert.False(Obj("LoseCoin").activeSelf);
            Assert.Equal(1, Pref("deathAd"));
        }

        [Fact]
        public void TheSawTakesALifePerTouchAndNoLivesLeftShowsTheOtherLossSplash()
        {
            Begin("Robot3");
            // Moving to x 25 touches the saw, which takes a life and leaves health 30. Staying on
            // it for another half second takes no further life.
            Run("wait 0.1", "move Robutt 25 0", "wait 0.2");
            Assert.Contains("health 30 lives 1", Run("show Robutt"));
            Run("wait 0.5");
            Assert.Contains("lives 1", Run("show Robutt"));

            // Leaving for 1.5 seconds and touching again takes the last life. With none left, the
            // second loss splash opens instead of the first, buzzkill has counted both deaths, and
            // the booster flags are cleared.
            Run("move Robutt 0 0", "wait 1.5", "move Robutt 25 0", "wait 0.2");
            Assert.Contains("health 0 lives 0", Run("show Robutt"));
            Run("wait 3.5");
            Assert.True(Obj("LevelLossSplash2").activeSelf);
            Assert.False(Obj("LevelLossSplash").activeSelf);
            Assert.Equal(2, Pref("buzzkill"));
            Assert.Equal(0, Pref("bonusmode1"));
            Assert.Equal(0, Pref("bonusmode2"));
        }

        [Fact]
        public void LosingTheLastCoinOpensOutOfCoinsAndTheInterstitialFollowsItsRule()
        {
            Saved(("Coins", 1));
            Begin("Robot1");
            // 64 seconds is the countdown test's timeline: 59 to zero, 2 more to the splash, 3
            // more to the buttons. Here it spends the last coin, so OutOfCoins opens and no ad is
            // logged.
            Run("wait 64");
            Assert.True(IsOpen("OutOfCoins"));
            Assert.True(PlayerPrefs.HasKey("sysString"));
            Assert.DoesNotContain("Ad shown", Log);

            // With deathAd saved as 2, this death shows a video ad, and the counter is then reset
            // to 0.
            Saved(("Coins", 3), ("deathAd", 2));
            Begin("Robot1");
            Assert.Contains("Ad shown: video", Run("wait 64"));
            Assert.Equal(0, Pref("deathAd"));

            // With deathAd at only 1, the ad still shows, so the saved winAd of 7 leads to it as
            // well.
            Saved(("Coins", 2), ("deathAd", 1), ("winAd", 7));
            Begin("Robot1");
            Assert.Contains("Ad shown: video", Run("wait 64"));
        }

        [Fact]
        public void InSpeedrunTheCountdownReloadsTheLevel()
        {
            Saved(("speedrun", 1));
            Begin("Robot1");
            // In speedrun the run-out at 59 seconds reloads Robot1 rather than opening the loss
            // splash, and the countdown is back at 60.
            Run("wait 59");
            Assert.Equal("Robot1", Scene);
            Assert.Equal(60, Get<countdown>("LevelTimer").seconds);
            Assert.False(Obj("LevelLossSplash").activeSelf);
        }

        [Fact]
        public void FinishingSavesStarsTimeAndLevelAndShowsTheWinSplash()
        {
            Begin("Robot1");
            // Moving to x 70 reaches the exit. A finish with 59 showing saves 3 stars and a time
            // of 60 − 59 = 1, and raises savedLevel to 1.
            Run("move Robutt 70 0", "wait 0.1");
            Assert.True(Obj("WinSplash").activeSelf);
            Assert.Equal(3, Pref("level1star"));
            Assert.Equal(1, Pref("level1time"));
            Assert.Equal(1, Pref("savedLevel"));
            // The stars and Toasty appear 1.5 seconds after the finish. Toasty closes within the
            // next second, by which time the completion texts are filled in.
            Run("wait 1.5");
            Assert.True(IsOpen("Toasty"));
            Assert.Equal("WinStar3", SpriteOf("Star3"));
            Assert.True(Obj("WinSplash2").activeSelf);
            Run("wait 1");
            Assert.False(IsOpen("Toasty"));
            Assert.Equal("1", TextOf("completetime"));
            Assert.Equal("1", TextOf("completelevel"));
            Assert.Single(Get<GameManager>("GameManager").PointsOfEntry);

            // On the win screen the jump button leads on to the next level.
            Run("press Player1_Jump", "wait 0.1");
            Assert.Equal("Robot2", Scene);
        }

        [Fact]
        public void StarsFollowTheTimeLeftAndTheBestTimeIsKept()
        {
            Saved(("level2time", 2));
            Begin("Robot2");
            // Finishing after 35 seconds leaves 59 − 35 = 24 and a time of 36, for two stars. The
            // saved best time of 2 is lower, so it is kept, and the third star slot stays empty.
            Run("wait 35", "move Robutt 70 0", "wait 0.1");
            Assert.Equal(2, Pref("level2star"));
            Assert.Equal(2, Pref("level2time"));
            Run("wait 1.5");
            Assert.Equal("WinStar2", SpriteOf("Star2"));
            Assert.Null(SpriteOf("Star3"));

            Begin("Robot2");
            // A slower run with 9 seconds left leaves the saved star count at 2, so the best count
            // is kept as well.
            Run("wait 50", "move Robutt 70 0", "wait 0.1");
            Assert.Equal(2, Pref("level2star"));

            Begin("Robot3");
            // On Robot3 the same 50 second wait gives one star and a first saved time of 60 − 9 =
            // 51.
            Run("wait 50", "move Robutt 70 0", "wait 0.1");
            Assert.Equal(1, Pref("level3star"));
            Assert.Equal(51, Pref("level3time"));
        }

        [Fact]
        public void TheButtonExitSavesTwoStarsForElevenToTwentySecondsLeft()
        {
            Begin("Robot4");
            // Robot4's exit is at x 75. 59 − 44 = 15 seconds left is inside the 11 to 20 band, so
            // two stars are saved.
            Run("wait 44", "move Robutt 75 0", "wait 0.1");
            Assert.Equal(15, Get<countdown>("LevelTimer").seconds);
            Assert.Equal(2, Pref("level4star"));
            Assert.Equal(4, Pref("savedLevel"));
            Assert.Equal("WinStar1", SpriteOf("Star2"));
            Assert.Null(SpriteOf("Star3"));
        }

        [Fact]
        public void EveryActivePlayerMustReachTheExitAndLeavingItUndoesAnArrival()
        {
            // Two players take part, and each must stand on the exit. The open1 sprite shows how
            // many have arrived.
            Begin("Robot7 players=1,2 gametype=2");
            Run("move Robutt 70 0", "wait 0.1");
            Assert.True(Get<FinishLevel>("RetroLevelEnd").playerscomplete[0]);
            Assert.False(Get<FinishLevel>("RetroLevelEnd").levelcomplete);
            Assert.Equal("Open1", Get<SpriteRenderer>("open1").sprite.name);

            // Stepping back to x 67 clears player one's arrival, and the sprite returns to Open5.
            Run("move Robutt 67 0", "wait 0.1");
            Assert.False(Get<FinishLevel>("RetroLevelEnd").playerscomplete[0]);
            Assert.Equal("Open5", Get<SpriteRenderer>("open1").sprite.name);

            // Player one goes back to the exit and control passes to player two. The level
            // completes only once player two arrives too.
            Run("move Robutt 70 0", "wait 0.1", "click Robutt SwitchPlayers", "wait 0.1");
            Assert.True(Get<SwitchPlayer>("Robutt").playerselected[1]);
            Assert.False(Get<FinishLevel>("RetroLevelEnd").levelcomplete);
            Run("move Robutt 70 0", "wait 0.1");
            Assert.True(Get<FinishLevel>("RetroLevelEnd").levelcomplete);
            Assert.Equal(7, Pref("savedLevel"));
        }

        [Fact]
        public void StarTotalsUnlockTiersAndFinishesEarnAchievements()
        {
            // Six three-star levels plus a one-star level 7 make 6 × 3 + 1 = 19 saved stars, one
            // short of 20. The stars from finishing Robot42 therefore cross the first tier.
            for (int i = 1; i <= 6; i++)
            {
                Saved(("level" + i + "star", 3));
            }
            // A speedcounter of 4 is saved so that this finish earns the speedrunner achievement,
            // which is shown in the header.
            Saved(("level7star", 1), ("speedcounter", 4));
            Begin("Robot42");
            Run("move Robutt 70 0", "wait 0.1");
            Assert.Equal(1, Pref("tier1"));
            Assert.Equal("Unlocked 20 Star Levels", TextOf("noad"));
            Assert.True(IsOpen("noad"));
            Assert.Equal(1, Pref("achievement3"));
            Assert.Equal(1, Pref("achievement6"));
            Assert.Equal("speedrunner", TextOf("AchieveHeader"));
            Assert.Equal(42, Pref("savedLevel"));
            Run("wait 4");
            Assert.False(IsOpen("noad"));

            Begin("Robot60");
            // Finishing Robot60 with 59 − 58 = 1 second left earns achievements 2 and 4, but does
            // not raise savedLevel past 42.
            Run("wait 58", "move Robutt 70 0", "wait 0.1");
            Assert.Equal(1, Pref("achievement2"));
            Assert.Equal(1, Pref("achievement4"));
            Assert.Equal(42, Pref("savedLevel"));
        }

        [Fact]
        public void FinishingLevelNineteenAsksForAReview()
        {
            Begin("Robot19");
            Assert.Contains("Review prompt requested", Run("move Robutt 70 0", "wait 0.1"));
            Begin("Robot18");
            Assert.DoesNotContain("Review prompt requested", Run("move Robutt 70 0", "wait 0.1"));
        }

        [Fact]
        public void TheWinScreenClearsBoostersAndTheNextButtonWaitsForItsTier()
        {
            Saved(("Coins", 5));
            Begin("Robot10");
            // The booster flag set by Bonus2 is cleared by the win. The completion time is 90
            // minus the seconds left, so Robot10's countdown starts at 90.
            Run("click Bonus2Button Bonus2", "move Robutt 70 0", "wait 0.1");
            Assert.Equal(0, Pref("bonusmode2"));
            Assert.Equal(90 - Get<countdown>("LevelTimer").seconds, int.Parse(TextOf("completetime")));
            // Without 20 stars the next button is disabled, so neither the jump nor a click on it
            // leaves Robot10.
            Assert.False(Get<MMTouchButton>("NextButton").enabled);
            Assert.Equal("2O stars unlock", TextOf("BeatText"));
            Run("press Player1_Jump", "click NextButton ButtonPressed");
            Assert.Equal("Robot10", Scene);
        }

        [Fact]
        public void TheTenthDeathEarnsBuzzkill()
        {
            // Nine saved deaths plus the run-out within 60 seconds make the tenth death, which
            // earns achievement 1 and turns Trophy1 white.
            Saved(("buzzkill", 9));
            Begin("Robot1");
            Run("wait 60");
            Assert.Equal(1, Pref("achievement1"));
            Assert.True(Obj("AchievementPopup").activeSelf);
            Assert.Equal("Buzzkill", TextOf("AchieveHeader"));
            Assert.Equal(Color.white, Get<Image>("Trophy1").color);
        }

        [Fact]
        public void SwitchingMovesToTheNextActivePlayerWithItsAbilities()
        {
            // Switching before the cutscene is skipped does nothing, and player one stays
            // selected.
            Run("load Robot7 players=1,2 gametype=2", "click Robutt SwitchPlayers");
            Assert.True(Get<SwitchPlayer>("Robutt").playerselected[0]);

            // After the skip and 3.3 seconds, switching selects player two, who brings speed 8,
            // the dash, animator value 2 and the P2 avatar.
            Run("click Cuttext SkipLine", "wait 3.3", "click Robutt SwitchPlayers");
            Assert.True(Get<SwitchPlayer>("Robutt").playerselected[1]);
            Assert.Equal(8f, Get<CharacterHorizontalMovement>("Robutt").MovementSpeed);
            Assert.True(Get<CharacterDash>("Robutt").AbilityPermitted);
            Assert.Equal(2, Get<Animator>("Robutt").GetInteger("Player"));
            Assert.Equal("P2", SpriteOf("AvatarBackground"));

            // A switch 0.6 seconds later returns to player one, who has no dash.
            Run("wait 0.6", "click Robutt SwitchPlayers");
            Assert.True(Get<SwitchPlayer>("Robutt").playerselected[0]);
            Assert.False(Get<CharacterDash>("Robutt").AbilityPermitted);

            // Selecting player two moves Robutt to the position stored at index 1. The spot it
            // left, (3, 0, 0), is stored there in its place.
            Vector3 ghost = Get<SwitchPlayer>("Robutt").pos[1];
            Run("move Robutt 3 0", "wait 0.1", "click PlayerSwitcher selectplayer2");
            Assert.Equal(ghost, Obj("Robutt").transform.position);
            Assert.Equal(new Vector3(3f, 0f, 0f), Get<SwitchPlayer>("Robutt").pos[1]);

            // With players 1 and 3 and start=3, index 2 is selected, and its life sprite is
            // Heart6.
            Run("load Robot13 players=1,3 start=3 gametype=2");
            Assert.True(Get<SwitchPlayer>("Robutt").playerselected[2]);
            Assert.Equal("Heart6", SpriteOf("life1"));
        }

        [Fact]
        public void TheSpecialActionAttacksDashesAndFlipsGravity()
        {
            Begin("Robot1");
            // Player one's action plays Attack2 and fires a RetroLargeBullet clone. Player two's
            // action dashes past x 0.3 within 0.1 seconds.
            Run("click Robutt PlayerAction", "wait 0.2");
            Assert.Equal("Attack2", Get<Animator>("Robutt").CurrentState);
            Assert.NotNull(Engine.FindAny("RetroLargeBullet(Clone)"));

            Begin("Robot4 players=2 start=2 gametype=2");
            Run("click Robutt PlayerAction", "wait 0.1");
            Assert.True(Obj("Robutt").transform.position.x > 0.3f);

            // Player three's action flips gravity at once and shows the trail, which is hidden
            // again within 2 seconds.
            Begin("Robot10 players=3 start=3 gametype=2");
            Run("click Robutt PlayerAction");
            Assert.True(Get<SwitchPlayer>("Robutt").upsidedown);
            Assert.True(Get<SpriteRenderer>("player3").flipY);
            Assert.True(Obj("Trail").activeSelf);
            Assert.False(Get<CorgiController>("Robutt").State.IsGrounded);
            Run("wait 2");
            Assert.False(Obj("Trail").activeSelf);

            Begin("Robot2 players=1 gametype=2");
            Run("click Robutt PlayerAction");
            Assert.False(Get<CorgiController>("Robutt").State.IsGrounded);
        }

        [Fact]
        public void ZoomZonesSetTheCameraSize()
        {
            Begin("Robot1");
            // At x 62 the zoom zone sets supersize 3 and 32 pixels per unit. The size 11.72
            // matches 750 / (2 × 32) = 11.72, with 750 being the screen height.
            Run("move Robutt 62 0", "wait 0.1");
            Assert.Equal(3, Get<SwitchPlayer>("Robutt").supersize);
            Assert.Equal(32f, Get<CameraController>("Main Camera").ReferencePixelsPerUnit);
            Assert.Contains("size 11.72", Run("show Main Camera"));
        }

        [Fact]
        public void TheColourSwitchHidesItsBlocksWhileItIsHeld()
        {
            Begin("Robot1");
            // Standing on the switch at x 10 holds it down and hides the red blocks. Stepping off
            // at the origin releases it and shows them again.
            Run("move Robutt 10 0", "wait 0.1");
            Assert.Equal("Switch2", Get<SpriteRenderer>("ColorSwitch").sprite.name);
            Assert.False(Obj("RedBlock1").activeSelf);
            Run("move Robutt 0 0", "wait 0.1");
            Assert.Equal("Switch1", Get<SpriteRenderer>("ColorSwitch").sprite.name);
            Assert.True(Obj("RedBlock2").activeSelf);
        }

        [Fact]
        public void HazardsSwapWithEachMusicSecondAndProjectilesReachTheirTarget()
        {
            // 0.3 seconds in, a shockwave is between x 15.5 and 19.5, Glow1 is lit, and the first
            // kill zone sits at y 100.
            Run("load Robot1", "wait 0.3");
            GameObject shot = Engine.FindAny("Shockwave(Clone)");
            Assert.InRange(shot.transform.position.x, 15.5f, 19.5f);
            Assert.Contains("renderer enabled", Run("show Glow1"));
            Assert.Equal(100f, Obj("KillOnTouch1").transform.position.y);
            Run("wait 0.5");
            // By 0.8 seconds the shot has been destroyed. A destroyed object converts to false,
            // which is what Assert.False checks.
            Assert.False(shot);

            // At 1.1 seconds the hazards have swapped: Glow1 is dark, the second kill zone sits at
            // y 100 and a new shockwave is out. At 2.1 seconds the glow is lit again.
            Run("wait 0.3");
            Assert.Contains("renderer disabled", Run("show Glow1"));
            Assert.Equal(100f, Obj("KillOnTouch2").transform.position.y);
            Assert.True(Engine.FindAny("Shockwave(Clone)"));
            Run("wait 1");
            Assert.Contains("renderer enabled", Run("show Glow1"));

            Run("wait 0.5");
            // The saw is stopped at 2.6 seconds and moving again at 3.1.
            Assert.True(Get<PathMovement>("Saw").MovementStopped);
            Run("wait 0.5");
            Assert.False(Get<PathMovement>("Saw").MovementStopped);
        }

        [Fact]
        public void MusicChangesOnlyWhenTheClipDiffers()
        {
            Run("load LevelSelection", "wait 1");
            AudioSource menu = Get<AudioSource>("BackgroundMusic");
            Assert.Equal("MenuTheme", menu.clip.name);
            // The menu music has played for over 2.5 seconds after a one second wait, so it began
            // before LevelSelection and kept playing across the load.
            Assert.True(menu.time > 2.5f);

            Run("load Robot1", "wait 0.1");
            Assert.Equal("Theme1", Get<AudioSource>("BackgroundMusic").clip.name);
            // Robot1's clip differs, so the menu's source is destroyed. Moving on to Robot2 keeps
            // the playing source, whose time is already past 1.
            Assert.False(menu);
            Run("wait 1", "load Robot2");
            Assert.True(Get<AudioSource>("BackgroundMusic").time > 1f);
        }

        [Fact]
        public void TheSpeedrunSwitchSetsSpeedrunAndTheGlobalTimerRunsAcrossLevels()
        {
            Run("click SpeedrunSwitch SwitchState");
            Assert.Equal(1, Pref("speedrun"));
            Run("click SpeedrunSwitch SwitchState");
            Assert.Equal(0, Pref("speedrun"));
            Run("click SpeedrunSwitch SwitchState", "load StartScreen", "wait 0.1");
            // The third click leaves speedrun on, and the switch in a freshly loaded StartScreen
            // reads it back.
            Assert.True(Get<MMSwitch>("SpeedrunSwitch").On);

            Run("click SpeedrunButton GoToLevel", "wait 3.3");
            Assert.Equal("Robot1", Scene);
            // The global timer counts from the button: 3.3 seconds shows 00:03.
            Assert.Equal("00:03", TextOf("GlobalTimeText"));
            Run("move Robutt 70 0", "wait 0.1");
            Assert.Equal("Robot2", Scene);
            Assert.Equal(2, Pref("skipcutscene"));
            Run("wait 2");
            // The exit led straight to Robot2, and the global timer carried on: 3.3 + 0.1 + 2 =
            // 5.4 seconds shows 00:05.
            Assert.Equal("00:05", TextOf("GlobalTimeText"));
        }

        [Fact]
        public void ThePauseButtonStopsTimeAndRestartingStartsIt()
        {
            Begin("Robot1");
            Run("click PauseButton PauseButtonAction", "click PauseButton ShowGameObject", "wait 3");
            // While paused, time scale 0 holds the timer at 59 for 3 seconds. After unpausing, 2
            // seconds take it to 57.
            Assert.Contains("time scale 0", Run("show GameManager"));
            Assert.Equal("59", TextOf("LevelTimer"));
            Assert.True(IsOpen("PauseMenu"));
            Run("click PauseButton HideGameObject", "click PauseButton PauseButtonAction", "wait 2");
            Assert.False(IsOpen("PauseMenu"));
            Assert.Equal("57", TextOf("LevelTimer"));
            Run("click PauseButton PauseButtonAction", "click PauseRestart RestartLevel");
            Assert.Contains("time scale 1", Run("show GameManager"));
        }

        [Fact]
        public void TheRestartZoneReloadsTheLevelAndNearbyCharactersFaceThePlayer()
        {
            Begin("Robot1");
            // Near x 64 the Npc turns to face Robutt. At x 60 the restart zone reloads the level,
            // putting Robutt back at the origin with 60 seconds on the countdown.
            Run("move Robutt 64 0", "wait 0.1");
            Assert.True(Get<SpriteRenderer>("Npc").flipX);
            Run("move Robutt 60 0", "wait 0.1");
            Assert.Equal(Vector3.zero, Obj("Robutt").transform.position);
            Assert.Equal(60, Get<countdown>("LevelTimer").seconds);
        }

        [Fact]
        public void TitleAndSmallSceneScriptsDoTheirPart()
        {
            // With no load, the test runs in the starting scene. After 0.5 seconds both the logo
            // and the title have changed, and the logo reports a scale.
            string logo = Run("show Logo");
            string title = Run("show Title");
            Run("wait 0.5");
            Assert.Contains("scale", Run("show Logo"));
            Assert.NotEqual(logo, Run("show Logo"));
            Assert.NotEqual(title, Run("show Title"));
            Assert.Null(Engine.FindAny("DesktopOnly"));
            Assert.True(Get<Image>("AdBadge").enabled);
            Assert.False(Obj("AdTempText").activeSelf);
            Run("click RemoveAdsButton SetActive True");
            Assert.True(IsOpen("Extras"));

            Run("load Robot1");
            // Loading Robot1 refreshes the Decoration tiles once, which the stub Tilemap counts. A
            // saved controls value of 6 hides the default controls on the next load.
            Assert.Equal(1, Get<Tilemap>("Decoration").refreshCount);
            Assert.True(Obj("ControlsDefault").activeSelf);
            Saved(("controls", 6));
            Run("load Robot1");
            Assert.False(Obj("ControlsDefault").activeSelf);
        }
    }
}
