using Xunit;

namespace Game.Tests
{
    public class MenuTests : Play
    {
        [Fact]
        public void ControlSizeStaysBetweenOneAndTenWithTheDefaultLabelAtFive()
        {
            Assert.Equal("5", TextOf("SizeText"));
            Assert.True(Obj("DefaultLabel").activeSelf);

            Run("click ControlSize plusone");
            Assert.Equal(6, Pref("controls"));
            Assert.False(Obj("DefaultLabel").activeSelf);

            for (int i = 0; i < 6; i++)
            {
                Run("click ControlSize plusone");
            }
            Assert.Equal("10", TextOf("SizeText"));

            for (int i = 0; i < 12; i++)
            {
                Run("click ControlSize minusone");
            }
            Assert.Equal(1, Pref("controls"));
            Assert.Equal(0.6f, Obj("ControlSize").transform.localScale.x, 3);
        }
    }
}
