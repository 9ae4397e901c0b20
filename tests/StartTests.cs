/*
 * Checks the first screen: the game opens on the controller-detect colour, Start moves to the
 * title, and Back there raises Exiting, seen through GameDriver's Exited flag.
 */
using Xunit;

namespace Shooter.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsOnControllerDetectAndStartShowsTheTitle()
        {
            using (GameDriver driver = new GameDriver())
            {
                Assert.Equal(GameDriver.ControllerDetect, driver.Screen);
                driver.Press(VirtualGamePad.Start);
                Assert.Equal(GameDriver.Title, driver.Screen);
            }
        }

        [Fact]
        public void BackOnControllerDetectExits()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.Press(VirtualGamePad.Back);
                // Exited is set only by the Exiting handler that GameDriver adds.
                Assert.True(driver.Exited);
            }
        }
    }
}
