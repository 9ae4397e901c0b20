/*
 * Walks the menus with pad presses and tells screens apart by the colour that GameDriver.Screen
 * samples, then checks the high-score screen pixel for pixel against a freshly rendered copy.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Shooter.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void TitleButtonsOpenEveryScreenAndEachReturns()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartPlay();
                Assert.Equal(GameDriver.Play, driver.Screen);
                // Back held for several frames in play stops on the title.
                driver.Press(VirtualGamePad.Back, 4);
                Assert.Equal(GameDriver.Title, driver.Screen);
                driver.Press(VirtualGamePad.Back);
                Assert.Equal(GameDriver.Credits1, driver.Screen);
                driver.Press(VirtualGamePad.Back);
                Assert.Equal(GameDriver.Title, driver.Screen);
                // From the title, Y opens the scores and B returns to controller detect.
                driver.Press(VirtualGamePad.Y);
                Assert.Equal(GameDriver.Scores, driver.Screen);
                driver.Press(VirtualGamePad.Back);
                Assert.Equal(GameDriver.Title, driver.Screen);
                driver.Press(VirtualGamePad.B);
                Assert.Equal(GameDriver.ControllerDetect, driver.Screen);
            }
        }

        [Fact]
        public void CreditsFlipOncePerPressOfA()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.Press(VirtualGamePad.Start);
                driver.Press(VirtualGamePad.Back);
                Assert.Equal(GameDriver.Credits1, driver.Screen);
                // A held for five frames flips the page once; the next press flips it back.
                driver.Press(VirtualGamePad.A, 5);
                Assert.Equal(GameDriver.Credits2, driver.Screen);
                driver.Press(VirtualGamePad.A);
                Assert.Equal(GameDriver.Credits1, driver.Screen);
                driver.Press(VirtualGamePad.Back);
                Assert.Equal(GameDriver.Title, driver.Screen);
            }
        }

        [Fact]
        public void HighScoreScreenShowsTheSavedScores()
        {
            using (GameDriver driver = new GameDriver())
            {
                // Numbers of different lengths make each drawn string distinct.
                driver.WriteScores(12345, 678, 9);
                driver.Press(VirtualGamePad.Start);
                driver.Press(VirtualGamePad.Y);
                // Drawing the expected screen clears the back buffer, so that is read first.
                Color[] shown = driver.Pixels();
                // The comparison is exact, so the font, the positions and the colour must match
                // the game's drawing to the pixel.
                Assert.Equal(ExpectedScoreScreen(driver.Game, "12345", "678", "9"), shown);
                driver.Press(VirtualGamePad.Back);
                Assert.Equal(GameDriver.Title, driver.Screen);
            }
        }

        /// <summary>
        /// The score screen as it must look: its background with the three numbers at their places.
        /// </summary>
        static Color[] ExpectedScoreScreen(Game game, params string[] scores)
        {
            GraphicsDevice device = game.GraphicsDevice;
            // Sized like the back buffer, so both arrays line up index by index.
            Color[] pixels = new Color[1280 * 720];
            using (RenderTarget2D target = new RenderTarget2D(device, 1280, 720))
            using (SpriteBatch batch = new SpriteBatch(device))
            {
                SpriteFont font = game.Content.Load<SpriteFont>("Font");
                // Drawing goes to the off-screen target; resetting it to null afterwards returns
                // later frames to the back buffer.
                device.SetRenderTarget(target);
                batch.Begin();
                batch.Draw(game.Content.Load<Texture2D>("ScoreScreen"), Vector2.Zero, Color.White);
                // Each score is drawn in white at x 638 with its top at these y values, over the
                // ScoreScreen texture placed at the origin.
                int[] rows = { 160, 300, 420 };
                for (int i = 0; i < 3; i++)
                    batch.DrawString(font, scores[i], new Vector2(638, rows[i]), Color.White);
                batch.End();
                device.SetRenderTarget(null);
                target.GetData(pixels);
            }
            return pixels;
        }
    }
}
