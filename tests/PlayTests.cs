/*
 * Plays the real game through GameDriver and the virtual pad, checking that a trigger pull fires a
 * shot that flies right and scores a kill, that the stick drives the ship into a corner where it
 * stays drawn, and that dying saves the ranked score table.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace Shooter.Tests
{
    public class PlayTests
    {
        [Fact]
        public void TriggerShotFliesRightAndKillsAnEnemyForItsPoints()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartPlay();
                // The ship starts at the left edge, halfway down.
                driver.Game.AddEnemySpawn("Normal", new Vector2(400, 360));
                // ShotsOfOnePull empties projectiles first, so index 0 is the shot of this pull.
                Assert.Equal(1, driver.ShotsOfOnePull());
                Projectile shot = driver.Get<List<Projectile>>("projectiles")[0];
                float startX = shot.Position.X;
                driver.Frames(1);
                Assert.True(shot.Position.X > startX);

                // Bounded at 60 frames, so a miss fails on the assert below instead of looping
                // forever.
                for (int i = 0; i < 60 && driver.Get<int>("score") == 0; i++)
                    driver.Frames(1);
                Assert.Equal(100, driver.Get<int>("score"));
                Assert.NotEmpty(driver.Get<List<Animation>>("explosions"));
            }
        }

        [Fact]
        public void StickMovesTheShipAndTheClampKeepsItOnScreen()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartPlay();
                VirtualGamePad.SetAxis(VirtualGamePad.LeftX, short.MaxValue);
                VirtualGamePad.SetAxis(VirtualGamePad.LeftY, short.MaxValue);
                // Full right and full down for 200 frames; the corner is sampled 10 pixels in from
                // the right and 20 up from the bottom of the 1280 by 720 frame.
                driver.Frames(200);
                // Held right and down, the ship stops at the bottom-right corner, still drawn there.
                Color corner = driver.Pixel(1270, 700);
                Assert.True(corner.R > 200 && corner.G > 200 && corner.B > 200, corner.ToString());
            }
        }

        [Fact]
        public void DeathSavesTheRankedScores()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.WriteScores(900, 600, 300);
                driver.StartPlay();
                // Each enemy that rams the ship costs it 10 health and is scored as a kill.
                for (int i = 0; i < 5; i++)
                    driver.Game.AddEnemySpawn("Normal", new Vector2(0, 360));
                // Five rams in three frames must give 500, which is 100 per kill.
                driver.Frames(3);
                Assert.Equal(500, driver.Get<int>("score"));
                for (int i = 0; i < 5; i++)
                    driver.Game.AddEnemySpawn("Normal", new Vector2(0, 360));
                driver.Frames(3);

                // The table keeps 900 and 600, puts 500 third and drops 300; health back at 100
                // afterwards shows the ship was reset.
                Assert.Equal(new[] { 900, 600, 500 }, driver.ReadScores());
                Assert.Equal(100, driver.Get<Player>("player").Health);
            }
        }
    }
}
