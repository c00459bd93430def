/*
 * Walks the player into pickups placed along Robot1 and checks the points, health, stars, weapons,
 * inventory and time scale they change. Star and inventory events are observed through
 * MMEventManager, and each OnMMEvent handler keeps only the latest event it received. Tests that
 * need those events start listening before Begin and stop at their end. The last test covers the
 * multiplayer end-game splash, achievement listening and MaterialFactory's cache.
 */
using System;
using MoreMountains.CorgiEngine;
using MoreMountains.InventoryEngine;
using MoreMountains.Tools;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

namespace Game.Tests
{
    public class PickupTests : Play, MMEventListener<CorgiEngineStarEvent>, MMEventListener<MMInventoryEvent>
    {
        /// <summary>
        /// Holds the most recent star event, which stays default until a star is picked.
        /// </summary>
        CorgiEngineStarEvent star;
        MMInventoryEventType lastInventoryEvent;

        public void OnMMEvent(CorgiEngineStarEvent e) => star = e;

        public void OnMMEvent(MMInventoryEvent e) => lastInventoryEvent = e.InventoryEventType;

        [Fact]
        public void PickupsGivePointsHealthStarsWeaponsAndSlowTime()
        {
            this.MMEventStartListening<CorgiEngineStarEvent>();
            Begin("Robot1");
            // Pickups sit at x 30 to 38, and each move is followed by a short wait so the triggers
            // run. The coin at 30 adds 10 points.
            Run("move Robutt 30 0", "wait 0.1");
            Assert.Contains("points 10 time scale 1", Run("show GameManager"));
            Assert.False(Obj("Coin").activeSelf);
            Run("move Robutt 32 0", "wait 0.1");
            // The health pickup at 32 brings health to 50.
            Assert.Equal(50, Get<Health>("Robutt").CurrentHealth);
            Run("move Robutt 34 0", "wait 0.1");
            // The star at 34 raises an event carrying the scene name and star 1.
            Assert.Equal("Robot1", star.SceneName);
            Assert.Equal(1, star.StarID);
            Run("move Robutt 36 0", "wait 0.1");
            Assert.Contains("weapon Blaster", Run("show Robutt"));

            // The time modifier at 38 halves the time scale and shows a splash. After 1.1 seconds
            // both revert and the pickup is gone.
            Run("move Robutt 38 0", "wait 0.1");
            Assert.Contains("time scale 0.5", Run("show GameManager"));
            Assert.True(Obj("TimeSplash").activeSelf);
            Run("wait 1.1");
            Assert.Contains("time scale 1", Run("show GameManager"));
            Assert.False(Obj("TimeSplash").activeSelf);
            Assert.False(Obj("TimeModifier").activeSelf);
            this.MMEventStopListening<CorgiEngineStarEvent>();
        }

        [Fact]
        public void ACharacterThatIsNoPlayerPicksNothing()
        {
            Begin("Robot1");
            // Robutt is moved away so only Npc touches the coin and the weapon. Both must stay
            // active, with no points or weapon gained.
            Run("move Npc 30 0", "move Robutt 0 5", "wait 0.1", "move Npc 36 0", "wait 0.1");
            Assert.True(Obj("Coin").activeSelf);
            Assert.True(Obj("WeaponPickup").activeSelf);
            Assert.Null(Get<CharacterHandleWeapon>("Npc").CurrentWeapon);
            Assert.Equal(0, Get<GameManager>("GameManager").Points);
        }

        [Fact]
        public void InventoryItemsArePickedThenUsedAndEquippedForTheirOwner()
        {
            this.MMEventStartListening<MMInventoryEvent>();
            Begin("Robot1");
            // Item1 at 40 is taken into the inventory, and picking it creates a TempAudio object.
            Run("move Robutt 40 0", "wait 0.1");
            Assert.False(Obj("Item1").activeSelf);
            Assert.NotNull(Engine.FindAny("TempAudio"));
            Run("click MainInventory UseItem 0", "click MainInventory UseItem 0");
            Assert.Contains("health 40 lives 2", Run("show Robutt"));
            // Four more items fill slots 1 to 4 as key, points, time modifier and weapon, leaving
            // slot 0 empty.
            Run("move Robutt 42 0", "wait 0.1", "move Robutt 44 0", "wait 0.1", "move Robutt 46 0", "wait 0.1", "move Robutt 48 0", "wait 0.1");
            Assert.Contains("inventory [empty InventoryEngineKey InventoryEnginePoints InventoryEngineTimeModifier InventoryEngineWeapon]", Run("show MainInventory"));
            Assert.Contains("points 10", Run("show GameManager"));

            // Using the key in slot 1 raises ItemUsed.
            Run("click MainInventory UseItem 1");
            Assert.Equal(MMInventoryEventType.ItemUsed, lastInventoryEvent);
            Run("click MainInventory EquipItem 4");
            Assert.Contains("weapon Shotgun", Run("show Robutt"));
            // Unequipping puts the weapon back into the last slot.
            Run("click MainInventory UnEquipItem 4");
            Assert.Contains("weapon none", Run("show Robutt"));
            Assert.Contains("InventoryEngineWeapon]", Run("show MainInventory"));

            Run("click MainInventory UseItem 3");
            Assert.Contains("time scale 0.5", Run("show GameManager"));
            Run("wait 1.1");
            Assert.Contains("time scale 1", Run("show GameManager"));
            this.MMEventStopListening<MMInventoryEvent>();
        }

        [Fact]
        public void TheMultiplayerEndgameAchievementListeningAndMaterialCacheWork()
        {
            Run("load Robot1", "click GUIManager SetMultiplayerEndgameText Player2", "click GUIManager ShowMultiplayerEndgame");
            Assert.True(Obj("MPEndGameSplash").activeSelf);
            Assert.Equal("Player2", TextOf("MPEndGameText"));

            // AchievementRules logs game events only while the component is enabled.
            MMEventManager.TriggerEvent(new MMGameEvent("Jump"));
            Assert.Contains("Achievement event: Jump", Log);
            Get<AchievementRules>("AchievementRules").enabled = false;
            MMEventManager.TriggerEvent(new MMGameEvent("Dash"));
            Assert.DoesNotContain("Achievement event: Dash", Log);

            // MaterialFactory returns one cached material per shader name until Dispose destroys
            // it. The destroyed object then compares as null, and the next Get builds a new
            // material.
            var factory = new MaterialFactory();
            Material blur = factory.Get("Hidden/Blur");
            Assert.Equal("PostFX - Blur", blur.name);
            Assert.Same(blur, factory.Get("Hidden/Blur"));
            factory.Dispose();
            Assert.False(blur);
            Assert.NotSame(blur, factory.Get("Hidden/Blur"));
            Assert.Throws<ArgumentException>(() => factory.Get(""));
        }
    }
}
