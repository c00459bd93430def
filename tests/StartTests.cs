/*
 * xUnit tests that play the game through text commands given to the inherited Run helper, then
 * check the printed output it returns or the current Scene name. Every test in the class goes
 * through Run, and one also starts from a named scene with Begin.
 */
using Xunit;

namespace Game.Tests
{
    public class StartTests : Play
    {
        [Fact]
        public void AnExampleSessionRunsFromTheMenuIntoALevel()
        {
            // Commands run in the given order, so the "scene" query after the PlayButton click
            // reports LevelSelection.
            string output = Run("click PlayButton GoToLevel", "scene", "show Level2/LockedIcon", "click Level1/LevelBut GoToLevel", "wait 2", "press Player1_Jump", "wait 1", "show Cuttext", "show Main Camera");

            Assert.Contains("scene LevelSelection", output);
            Assert.Contains("LockedIcon, active", output);
            Assert.Contains("Open your steely eyes Capers.", output);
            Assert.Contains("Main Camera, active", output);
        }

        [Fact]
        public void AClickRightAfterALevelLoadsReachesTheNewLevelAfterItsStart()
        {
            Begin("Robot1");
            // Two checks follow the four-second wait: the scene must be Robot2, and LevelTimer
            // must read "59".
            Run("move Robutt 70 0", "wait 1", "press Player1_Jump", "click Cuttext SkipLine", "wait 4");

            Assert.Equal("Robot2", Scene);
            Assert.Contains("LevelTimer, active, at (0.00, 0.00, 0.00), text \"59\"", Run("show LevelTimer"));
        }

        [Fact]
        public void UnknownCommandsAndObjectsPrintAnErrorAndTheProgramGoesOn()
        {
            // A failed command only prints an error, so the next "scene" still reports StartScreen
            // and, after loading, Robot1.
            string output = Run("jump", "show Nothing", "load Robot99", "click PlayButton Fly", "scene", "load Robot1", "click MainInventory UseItem 99999999999", "click Robutt ChangeWeapon Blaster", "scene");

            Assert.Contains("error: unknown command: jump", output);
            Assert.Contains("error: no such object: Nothing", output);
            Assert.Contains("error: no such scene: Robot99", output);
            Assert.Contains("error: no method Fly on PlayButton", output);
            Assert.Contains("scene StartScreen", output);
            Assert.Contains("error: Value was either too large or too small for an Int32.", output);
            Assert.Contains("error: Invalid cast from 'System.String' to 'MoreMountains.CorgiEngine.Weapon'.", output);
            Assert.Contains("scene Robot1", output);
        }

        [Fact]
        public void EveryLevelLoadsAndRunsWithoutAnError()
        {
            // Loads Robot1 through Robot61. The test has no asserts, so it fails only if a call
            // throws.
            for (int n = 1; n <= 61; n++)
            {
                Run("load Robot" + n, "wait 5");
            }
            Run("load LevelSelection", "wait 5", "load StartScreen", "wait 5");
        }
    }
}
