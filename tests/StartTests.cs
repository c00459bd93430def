using Xunit;

namespace Game.Tests
{
    public class StartTests : Play
    {
        [Fact]
        public void AnExampleSessionRunsFromTheMenuIntoALevel()
        {
            string output = Run("click PlayButton GoToLevel", "scene", "show Level2/LockedIcon", "click Level1/LevelBut GoToLevel", "wait 2", "press Player1_Jump", "wait 1", "show Cuttext", "show Main Camera");

            Assert.Contains("scene LevelSelection", output);
            Assert.Contains("LockedIcon, active", output);
            Assert.Contains("Open your steely eyes Capers.", output);
            Assert.Contains("Main Camera, active", output);
        }

        [Fact]
        public void UnknownCommandsAndObjectsPrintAnErrorAndTheProgramGoesOn()
        {
            string output = Run("jump", "show Nothing", "load Robot99", "click PlayButton Fly", "scene");

            Assert.Contains("error: unknown command: jump", output);
            Assert.Contains("error: no such object: Nothing", output);
            Assert.Contains("error: no such scene: Robot99", output);
            Assert.Contains("error: no method Fly on PlayButton", output);
            Assert.Contains("scene StartScreen", output);
        }

        [Fact]
        public void EveryLevelLoadsAndRunsWithoutAnError()
        {
            for (int n = 1; n <= 61; n++)
            {
                Run("load Robot" + n, "wait 5");
            }
            Run("load LevelSelection", "wait 5", "load StartScreen", "wait 5");
        }
    }
}
