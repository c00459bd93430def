/*
 * Exercises the menus, the coin economy, the daily bonus, level selection, boosters, ads, the
 * store and sharing. Each test drives scenes through the host's commands, then checks the
 * preferences, UI text, sprites and popups the scripts leave behind. Every test starts from the
 * fresh save Play's constructor sets up, so the five first-run coins are the baseline wherever
 * Saved does not overwrite Coins. Saved writes preferences directly, and Run executes its steps in
 * order. A value saved between Run calls therefore only affects commands issued after it, usually
 * through a following load.
 */
using System;
using System.IO;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : Play
    {
        /// <summary>
        /// Fakes a refill timer that began the given number of minutes ago. It saves zero coins
        /// with all three Coin flags set, and stores the start time in sysString as
        /// DateTime.ToBinary text for the next load to read.
        /// </summary>
        static void TimerStarted(double minutesAgo)
        {
            Saved(("Coins", 0), ("Coin1", 1), ("Coin2", 1), ("Coin3", 1));
            PlayerPrefs.SetString("sysString", DateTime.Now.AddMinutes(-minutesAgo).ToBinary().ToString());
        }

        [Fact]
        public void TheFirstRunGrantsFourCoinsAndTheDailyBonusAndCountersShowTheTotal()
        {
            // On a fresh save, four granted coins plus the one-coin day-one bonus give 5, while
            // the third counter is expected to read 4.
            Assert.Equal(5, Pref("Coins"));
            Assert.Equal("5", TextOf("CoinNumber"));
            Assert.Equal("4", TextOf("CoinNumber3"));
            Assert.False(Obj("infinitycoin").GetComponent<Image>().enabled);

            // The counter shows the saved value after a reload, so overwriting Coins to 0 shows 0.
            Saved(("Coins", 0));
            Run("load LevelSelection", "wait 1");
            Assert.Equal("0", TextOf("CoinNumber"));
        }

        [Fact]
        public void TheWelcomePopupOpensOnTheFirstRunOnly()
        {
            Assert.True(IsOpen("Welcome"));

            Run("load StartScreen", "wait 2");
            Assert.False(IsOpen("Welcome"));
        }

        [Fact]
        public void TheDailyBonusFollowsTheStreakAndRestartsAfterAMissedDay()
        {
            // A last-opened date of yesterday with BonusDay 2 continues the streak: day 3 pays 4
            // coins, taking 0 to 4.
            DateTime yesterday = DateTime.Now.AddDays(-1);
            Saved(("Coins", 0), ("BonusDay", 2), ("LastOpened_Year", yesterday.Year), ("LastOpened_Month", yesterday.Month), ("LastOpened_Day", yesterday.Day));
            Run("load StartScreen", "wait 2");
            Assert.Equal(3, Pref("BonusDay"));
            Assert.Equal(4, Pref("Coins"));
            Assert.Equal("3 Day Streak", TextOf("StreakLabel"));
            Assert.Equal(Color.white, Obj("DayCoin3").GetComponent<Image>().color);

            // A second load on the same day must not pay the bonus again.
            Run("load StartScreen", "wait 2");
            Assert.Equal(4, Pref("Coins"));

            // Day 5 of the streak pays 10 coins, taking 4 to 14, and the bottom label says a new
            // streak starts tomorrow.
            Saved(("BonusDay", 4), ("LastOpened_Day", yesterday.Day), ("LastOpened_Month", yesterday.Month), ("LastOpened_Year", yesterday.Year));
            Run("load StartScreen", "wait 2");
            Assert.Equal(14, Pref("Coins"));
            Assert.Equal("Wow! 5 Day Streak", TextOf("StreakLabel"));
            Assert.Equal("start a new streak tomorrow!", TextOf("StreakLabelBottom"));

            // A three-day gap breaks the streak, so BonusDay restarts at 1 and pays one coin,
            // taking 14 to 15.
            DateTime before = DateTime.Now.AddDays(-3);
            Saved(("LastOpened_Day", before.Day), ("LastOpened_Month", before.Month), ("LastOpened_Year", before.Year));
            Run("load StartScreen", "wait 2");
            Assert.Equal(1, Pref("BonusDay"));
            Assert.Equal(15, Pref("Coins"));
        }

        [Fact]
        public void LevelSelectionShowsStarsBestTimesTiersAndLocks()
        {
            // Level1 has three stars and a best time of 12, while level2 has two stars and no
            // time. savedLevel 2 and tier2 are unlocked.
            Saved(("level1star", 3), ("level1time", 12), ("level2star", 2), ("savedLevel", 2), ("tier2", 1));
            Run("load LevelSelection", "wait 1");

            Assert.Equal("LevelStar3", SpriteOf("Level1/Star3"));
            Assert.Equal("LevelStar2", SpriteOf("Level2/Star2"));
            Assert.Null(SpriteOf("Level2/Star3"));
            Assert.Equal("best: 12", TextOf("Level1/ItemTitle"));
            Assert.Equal("", TextOf("Level2/ItemTitle"));
            // The 5 is the sum of the saved stars, 3 + 2.
            Assert.Equal("5/20", TextOf("Unlock11"));
            Assert.True(Obj("Unlock1").activeSelf);
            Assert.False(Obj("Unlock2").activeSelf);
            Assert.Equal("TierStar2", SpriteOf("StarNumber2"));
            // Level3, one past savedLevel, stays open. Level4 is locked, with its button hidden
            // and its card faded to 0.4.
            Assert.False(Obj("Level3/LockedIcon").activeSelf);
            Assert.True(Obj("Level4/LockedIcon").activeSelf);
            Assert.False(Obj("Level4/LevelBut").activeSelf);
            Assert.Equal(0.4f, Obj("Level4").GetComponent<CanvasGroup>().alpha);
        }

        [Fact]
        public void GoingToALevelNeedsACoinAndItsTierAndSpeedrunReturnsToTheMenu()
        {
            // With the default save, clicking Level11 leaves the player on LevelSelection.
            Run("load LevelSelection", "click Level11/LevelBut GoToLevel", "scene");
            Assert.Equal("LevelSelection", Scene);

            // With no coins, the OutOfCoins popup opens instead of the level, and its back button
            // returns to StartScreen.
            Saved(("Coins", 0));
            Run("click Level1/LevelBut GoToLevel");
            Assert.True(IsOpen("OutOfCoins"));
            Run("click BackButton GoToLevel");
            Assert.Equal("StartScreen", Scene);

            // Three coins and tier1 unlocked are enough to enter Robot11.
            Saved(("Coins", 3), ("tier1", 1));
            Run("load LevelSelection", "click Level11/LevelBut GoToLevel");
            Assert.Equal("Robot11", Scene);

            // With speedrun set, the same kind of click returns to StartScreen instead of entering
            // a level.
            Saved(("speedrun", 1));
            Run("load LevelSelection", "click Level1/LevelBut GoToLevel");
            Assert.Equal("StartScreen", Scene);
        }

        [Fact]
        public void PauseActionsSpendACoinAndTheLastCoinSendsThePlayerToLevelSelection()
        {
            // Restarting from pause costs one coin, bumps the death-ad counter to 1 and marks the
            // cutscene to be skipped.
            Saved(("Coins", 2));
            Run("load Robot3", "click PauseRestart PauseRestartLevel");
            Assert.Equal(1, Pref("Coins"));
            Assert.Equal(1, Pref("deathAd"));
            Assert.Equal(1, Pref("skipcutscene"));
            Assert.Equal("Robot3", Scene);

            // Spending the last coin leaves the level for LevelSelection, starts the refill timer
            // and schedules exactly one notification.
            Run("click PauseRestart PauseRestartLevel");
            Assert.Equal(0, Pref("Coins"));
            Assert.Equal("LevelSelection", Scene);
            Assert.True(PlayerPrefs.HasKey("sysString"));
            Assert.Single(NotificationManager.Pending);

            // Quitting from pause also costs a coin, taking 1 to 0.
            Saved(("Coins", 1));
            Run("load Robot3", "click PauseQuit PauseGoToLevel");
            Assert.Equal(0, Pref("Coins"));
            Assert.Equal("LevelSelection", Scene);
        }

        [Fact]
        public void BoostersCostCoinsOnceEachAndOpenOutOfCoinsWhenShort()
        {
            // Bonus1 costs two coins and the second click is not charged, so 3 coins leave 1.
            Saved(("Coins", 3));
            Run("load Robot2", "click Bonus1Button Bonus1", "click Bonus1Button Bonus1");
            Assert.Equal(1, Pref("Coins"));
            // Bonus1 sets current health to 90 and all four stored health values to 60.
            Assert.Equal(90, Obj("Robutt").GetComponent<MoreMountains.CorgiEngine.Health>().CurrentHealth);
            Assert.Equal(new[] { 60, 60, 60, 60 }, Obj("Robutt").GetComponent<MoreMountains.CorgiEngine.SwitchPlayer>().allhealth);
            Assert.Equal("BoosterUsed", SpriteOf("Bonus1Button"));

            // After Bonus1, with one coin left, Bonus2 opens OutOfCoins and charges nothing.
            Run("click Bonus2Button Bonus2");
            Assert.True(IsOpen("OutOfCoins"));
            Assert.Equal(1, Pref("Coins"));

            // In a fresh Robot2 load, Bonus2 costs one coin, taking 2 to 1, and sets the countdown
            // to 90 seconds.
            Saved(("Coins", 2), ("bonusmode1", 0));
            Run("load Robot2", "click Bonus2Button Bonus2");
            Assert.Equal(1, Pref("Coins"));
            Assert.Equal(90, Obj("LevelTimer").GetComponent<MoreMountains.CorgiEngine.countdown>().seconds);
            Assert.Equal("Digit10", SpriteOf("TimeBlock1"));
            // With one coin left, Bonus1, which costs two, opens OutOfCoins.
            Run("click Bonus1Button Bonus1");
            Assert.True(IsOpen("OutOfCoins"));
        }

        [Fact]
        public void TheRefillTimerPaysACoinEveryThreeMinutesUpToThree()
        {
            // At one coin per three minutes, 4.5 minutes pays one coin with 1.5 minutes left, so
            // the timer reads 01:xx.
            TimerStarted(4.5);
            Run("load LevelSelection", "wait 2");
            Assert.Equal(1, Pref("Coins"));
            Assert.Equal("1", TextOf("CoinNumber"));
            Assert.StartsWith("Next Coin in: 01:", TextOf("CoinTimer"));
            Assert.True(Obj("CoinLabel").activeSelf);

            // Ten minutes reaches the three-coin cap, so the timer key is deleted and the coin
            // header hidden.
            TimerStarted(10);
            Run("load LevelSelection", "wait 2");
            Assert.Equal(3, Pref("Coins"));
            Assert.False(PlayerPrefs.HasKey("sysString"));
            Assert.False(Obj("CoinHeader").activeSelf);
        }

        [Fact]
        public void TheRewardedVideoPaysFiveCoinsAndStopsTheRefillAndTheInterstitialResetsTheCounters()
        {
            // With no coins, restarting and then clicking a level ends on the OutOfCoins popup,
            // with the refill notification pending.
            Saved(("Coins", 0), ("deathAd", 2), ("winAd", 4));
            Run("load Robot1", "click PauseRestart PauseRestartLevel", "click Level1/LevelBut GoToLevel");
            Assert.True(IsOpen("OutOfCoins"));
            Assert.Single(NotificationManager.Pending);

            // The rewarded video pays five coins, closes the popup, and cancels both the refill
            // timer and its notification.
            string output = Run("click BackgroundAd showad");
            Assert.Contains("Ad shown: rewardedVideo", output);
            Assert.Equal(5, Pref("Coins"));
            Assert.Equal("5", TextOf("CoinNumber"));
            Assert.False(IsOpen("OutOfCoins"));
            Assert.False(PlayerPrefs.HasKey("sysString"));
            Assert.Empty(NotificationManager.Pending);

            // The interstitial zeroes both ad counters, whatever values they held.
            Saved(("deathAd", 3), ("winAd", 6));
            Assert.Contains("Ad shown: video", Run("click BackgroundAd showinterstitialad"));
            Assert.Equal(0, Pref("deathAd"));
            Assert.Equal(0, Pref("winAd"));
        }

        [Fact]
        public void TheProgressScreenCountsStarsAchievementsAndTotalTime()
        {
            // Stars total 3 + 2 = 5 of 180, shown as 3% after rounding 2.8. Times total 100 + 25 =
            // 125 seconds, formatted as 02:05.
            Saved(("level1star", 3), ("level2star", 2), ("level1time", 100), ("level2time", 25), ("achievement1", 1), ("achievement2", 1));
            Run("load StartScreen", "wait 1");

            Assert.Equal("5/180", TextOf("StarCount"));
            Assert.Equal("3%", TextOf("CompleteCount"));
            Assert.Equal("02:05", TextOf("AchievementsSet (6)"));
            // Only trophies whose achievement flag is saved turn white.
            Assert.Equal(Color.white, Obj("Trophy2").GetComponent<Image>().color);
            Assert.NotEqual(Color.white, Obj("Trophy3").GetComponent<Image>().color);
        }

        [Fact]
        public void ResetSavesClearsProgressButKeepsCoins()
        {
            Saved(("level1star", 3), ("level1time", 20), ("savedLevel", 5), ("achievement1", 1), ("buzzkill", 4), ("skipcutscene", 1));
            // Reset deletes the listed keys outright, but sets savedLevel and MenuIndex to zero
            // and keeps the five first-run coins.
            Run("click ResetButton ResetSaves");

            foreach (string key in new[] { "level1star", "level1time", "achievement1", "buzzkill", "skipcutscene" })
            {
                Assert.False(PlayerPrefs.HasKey(key), key);
            }
            Assert.Equal(0, Pref("savedLevel"));
            Assert.Equal(0, Pref("MenuIndex"));
            Assert.Equal(5, Pref("Coins"));
        }

        [Fact]
        public void TheControlSizeStepsFromOneToTenAndTheDefaultLabelShowsAtFive()
        {
            // Size starts at 5 with a scale of 1.0 and moves 0.1 per step, so one step up gives 6
            // and 1.10.
            Run("click ControlSize plusone");
            Assert.Contains("scale (1.10, 1.10, 1.00)", Run("show ControlButtons"));
            Assert.False(Obj("DefaultLabel").activeSelf);

            // Five more steps from 6 would reach 11 but stop at 10, with a scale of 1.50.
            Run("click ControlSize plusone", "click ControlSize plusone", "click ControlSize plusone", "click ControlSize plusone", "click ControlSize plusone");
            Assert.Equal("10", TextOf("SizeText"));
            Assert.Contains("scale (1.50, 1.50, 1.00)", Run("show ControlSize"));

            // Ten steps down from 10 stop at 1 (scale 0.60), and four steps up return to 5, where
            // the default label shows again.
            for (int i = 0; i < 10; i++)
            {
                Run("click ControlSize minusone");
            }
            Assert.Equal(1, Pref("controls"));
            Assert.Contains("scale (0.60, 0.60, 1.00)", Run("show ControlButtons"));
            Run("click ControlSize plusone", "click ControlSize plusone", "click ControlSize plusone", "click ControlSize plusone");
            Assert.True(Obj("DefaultLabel").activeSelf);
        }

        [Fact]
        public void AnUnpaidStoreGrantsNothing()
        {
            // Without payment, no purchase or restore grants anything, leaving the five first-run
            // coins.
            string output = Run("click StoreButtons BuyNonConsumableUnlimited", "click StoreButtons BuyConsumable100", "click StoreButtons RestorePurchases");

            Assert.Contains("Purchase not completed, nothing granted: unlimited", output);
            Assert.Equal(5, Pref("Coins"));
            Assert.False(PlayerPrefs.HasKey("removeads"));
            Assert.Equal("5", TextOf("CoinNumber"));
        }

        [Fact]
        public void APaidStoreGrantsCoinsAndRemovesAdsAndPricesRefresh()
        {
            // Store.Paid makes purchases complete, and Play's constructor sets it back to false
            // for every test.
            Store.Paid = true;
            // The two packs of 40 and 100 plus the five first-run coins give 145.
            Run("click StoreButtons BuyConsumable40", "click StoreButtons BuyConsumable100");
            Assert.Equal(145, Pref("Coins"));
            Assert.Equal("145", TextOf("CoinNumber"));

            // Removing ads blanks both coin counters and shows the infinity coin.
            Run("click StoreButtons BuyNonConsumableDiscount");
            Assert.Equal(1, Pref("removeads"));
            Assert.Equal("", TextOf("CoinNumber"));
            Assert.Equal("", TextOf("CoinNumber3"));
            Assert.True(Obj("infinitycoin").GetComponent<Image>().enabled);

            // Deleting the flag locally shows that restore grants the non-consumable again.
            PlayerPrefs.DeleteKey("removeads");
            Run("click StoreButtons RestorePurchases");
            Assert.Equal(1, Pref("removeads"));

            // After a reload the counter stays blank and the price labels show the store's prices.
            Run("load StartScreen", "wait 1");
            Assert.Equal("$4.99", TextOf("Price1"));
            Assert.Equal("$1.99", TextOf("Price4"));
            Assert.Equal("", TextOf("CoinNumber"));
        }

        [Fact]
        public void TheRatePromptReachesTheReviewDialog()
        {
            // Activating the rate prompt must log that a review was requested.
            Assert.Contains("Review prompt requested", Run("click RatePrompt SetActive True"));
        }

        [Fact]
        public void ThePostcardIsWrittenAsAPngAndShared()
        {
            // Sharing in Robot22 writes postcard.png to the temporary cache and passes that path
            // to the share call.
            string output = Run("load Robot22", "click ButtonShare SharePostcard");

            string file = Path.Combine(Application.temporaryCachePath, "postcard.png");
            byte[] png = File.ReadAllBytes(file);
            Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
            Assert.Equal(16, png[19]);
            Assert.Equal(9, png[23]);
            Assert.Contains("Share: " + file + " | Synthwave Escape |", output);
            Assert.Equal("Postcard2", SpriteOf("ShareImage"));

            // Robot2 hides the share button.
            Run("load Robot2");
            Assert.False(Obj("ButtonShare").activeSelf);
        }
    }
}
