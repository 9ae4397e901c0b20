/*
 * Checks single game rules by setting GameMain's private fields through GameDriver and calling its
 * methods directly: how a score enters the saved top three, the score thresholds for the cannon
 * and the tri-shot, seamless tiling of ParallaxingBackground, and when the boss flag clears.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Shooter.Tests
{
    public class RuleTests
    {
        [Fact]
        public void ScoreTakesItsPlaceInTheTopThree()
        {
            using (GameDriver driver = new GameDriver())
            {
                // The title screen picks the storage device.
                driver.Press(VirtualGamePad.Start);
                // A score equal to an entry still enters and pushes the lower ones down: 600 gives
                // 900, 600, 600 and drops 300. A score of 1000 goes first and shifts the rest down
                // one, and a score equal to 300 leaves the table unchanged either way.
                int[][] cases =
                {
                    // score, then the table that 900, 600, 300 becomes
                    new[] { 1000, 1000, 900, 600 },
                    new[] { 900, 900, 900, 600 },
                    new[] { 700, 900, 700, 600 },
                    new[] { 600, 900, 600, 600 },
                    new[] { 400, 900, 600, 400 },
                    new[] { 300, 900, 600, 300 },
                };
                foreach (int[] c in cases)
                {
                    // Each case starts from the same saved table, since UpdateScore changes the
                    // file.
                    driver.WriteScores(900, 600, 300);
                    driver.Set("score", c[0]);
                    driver.Game.UpdateScore();
                    Assert.Equal(c.Skip(1), driver.ReadScores());
                    // UpdateScore also zeroes the score after saving it.
                    Assert.Equal(0, driver.Get<int>("score"));
                }
            }
        }

        [Fact]
        public void TriShotFromSevenHundredFiftyAndCannonFromFiveHundredPoints()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartPlay();
                List<Projectile> shots = driver.Get<List<Projectile>>("projectiles");
                driver.Set("score", 499);
                // Two frames give Update time to refresh cannonReady after the score changes; 499
                // and 500 test the exact threshold.
                driver.Frames(2);
                Assert.Equal("Not Ready", driver.Get<string>("cannonReady"));
                driver.Set("score", 500);
                driver.Frames(2);
                Assert.Equal("Ready", driver.Get<string>("cannonReady"));
                // Held, the shoulder fires the cannon once.
                shots.Clear();
                driver.Frames(10);
                // The shoulder stays down for 20 frames, yet only one shot appears and readiness
                // drops back.
                driver.Press(VirtualGamePad.RightShoulder, 20);
                Assert.Single(shots);
                Assert.Equal("Not Ready", driver.Get<string>("cannonReady"));

                driver.Set("score", 749);
                // 749 and 750 bracket the tri-shot threshold: one projectile per pull below it,
                // three from 750.
                Assert.Equal(1, driver.ShotsOfOnePull());
                driver.Set("score", 750);
                Assert.Equal(3, driver.ShotsOfOnePull());

                // A ram that kills the ship starts the next run's count from zero.
                driver.Get<Player>("player").Health = 10;
                // Health 10 makes one ram fatal; health 100 afterwards shows the ship was reset,
                // and tri-shot still follows a score of 750.
                driver.Game.AddEnemySpawn("Normal", new Vector2(0, 360));
                driver.Frames(3);
                Assert.Equal(100, driver.Get<Player>("player").Health);
                driver.Set("score", 750);
                Assert.Equal(3, driver.ShotsOfOnePull());
            }
        }

        [Fact]
        public void BackgroundTilesStayEdgeToEdgeAcrossTheScreen()
        {
            using (GameDriver driver = new GameDriver())
            {
                Texture2D texture = new Texture2D(driver.Game.GraphicsDevice, 300, 1);
                // Neither the 800-wide screen nor the speeds are a multiple of the 300-wide texture.
                foreach (int speed in new[] { 7, -7 })
                {
                    ParallaxingBackground background = new ParallaxingBackground();
                    // A blank 300 by 1 texture is enough, as only positions are checked; speeds 7
                    // and -7 try both scroll directions.
                    background.Initialize(null, texture, 800, speed);
                    Vector2[] positions = (Vector2[])typeof(ParallaxingBackground)
                        .GetField("positions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(background);
                    for (int step = 0; step < 200; step++)
                    {
                        background.Update();
                        float[] xs = positions.Select(p => p.X).OrderBy(x => x).ToArray();
                        // No gap at either edge and neighbours exactly 300 apart: positions -50,
                        // 250 and 550 cover -50 to 850, so the 800-wide screen is filled.
                        Assert.True(xs[0] <= 0 && xs[xs.Length - 1] + 300 >= 800, string.Join(" ", xs));
                        for (int i = 1; i < xs.Length; i++)
                            Assert.Equal(300, xs[i] - xs[i - 1]);
                    }
                }
            }
        }

        [Fact]
        public void BossSlotIsFreedOnlyWhenTheBossIsRemoved()
        {
            using (GameDriver driver = new GameDriver())
            {
                driver.StartPlay();
                driver.Game.AddEnemySpawn("Boss", new Vector2(1000, 100));
                driver.Game.AddEnemySpawn("Normal", new Vector2(0, 360));
                List<Enemy> enemies = driver.Get<List<Enemy>>("enemies");
                // The two spawns are taken as the last two enemies, in spawn order.
                Enemy boss = enemies[enemies.Count - 2], normal = enemies[enemies.Count - 1];
                // The normal enemy rams the ship and is removed.
                driver.Frames(3);
                Assert.DoesNotContain(normal, enemies);
                // Losing a normal enemy must leave the boss flag set; only removing the boss, one
                // frame after its health reaches 0, clears it.
                Assert.True(driver.Get<bool>("isBossSpawned"));

                boss.Health = 0;
                driver.Frames(1);
                Assert.DoesNotContain(boss, enemies);
                Assert.False(driver.Get<bool>("isBossSpawned"));
            }
        }
    }
}
