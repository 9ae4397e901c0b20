/*
 * Haps that put actors into the world. PopMob spawns an enemy above the screen that drifts down
 * and shoots aimed bullets at the player. PopStar spawns a background star with a random speed,
 * Pop re-adds one fixed actor, and StarNest runs PopStar every second update. GameStart and
 * GameOver switch World.IsInGame and add or remove the score display. GameOver also records the
 * actor's TotalScore in the menu ranking.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Shooter
{
    class PopMob : Hap
    {
        public void Apply(Actor actor)
        {
            var a = actor.World.CreateActor();
            a.Kind = Kind.Receiver1;
            a.Clip = actor.World.Clips[2];
            // X falls in [0,800). Random.Next returns the minimum when both bounds are equal, so Y
            // is -300.
            a.Position = new Vector2(actor.World.Random.Next(0, 800), actor.World.Random.Next(-300, -300));
            a.Velocity = new Vector2(0, 2);
            a.Attack = 1;
            a.Life = 1;
            a.Score = 100;
            a.AutoDisposing = true;
            // Each enemy gets its own Periodical, so its first shot comes 60 of its updates after
            // it spawns.
            a.Haps.Add(new Periodical { Launch = new DefaultBullet1() });
            // Bullets copy Target when they fire, so setting it after the Periodical is fine.
            a.Target = actor.World.Player;
            actor.World.Add(a);
        }
    }
    class Pop : Hap
    {
        /// <summary>
        /// The same instance is added every time this applies. World.Update skips actors already in
        /// their group.
        /// </summary>
        public readonly Actor Item;
        public Pop(Actor item)
        {
            this.Item = item;
        }
        public void Apply(Actor actor)
        {
            actor.World.Add(this.Item);
        }
    }
    class PopStar : Hap
    {
        public void Apply(Actor actor)
        {
            var a = actor.World.CreateActor();
            a.Kind = Kind.Background;
            a.Blend = BlendMode.Add;
            a.Clip = actor.World.Clips[5];
            a.Position = new Vector2(actor.World.Random.Next(0, 800), -300);
            // Falls at 3 to 6 pixels per frame, giving the stars a depth spread.
            a.Velocity = new Vector2(0, 3 + (float)actor.World.Random.NextDouble() * 3);
            a.AutoDisposing = true;
            actor.World.Add(a);
        }
    }
    class StarNest : Actor
    {
        /// <summary>
        /// Span 2 spawns a star every second update.
        /// </summary>
        readonly Periodical Periodical = new Periodical { Launch = new PopStar(), Span = 2 };
        public StarNest(World world)
            : base(world)
        {
        }
        public override void Update()
        {
            this.Periodical.Apply(this);
            base.Update();
        }
    }
    class GameOver : Hap
    {
        public static readonly GameOver Instance = new GameOver();
        public void Apply(Actor actor)
        {
            actor.World.IsInGame = false;
            actor.World.Menu.Ranking.Join(new Score
            {
                Name = "YOU",
                Points = actor.TotalScore
            });
            // If the player already died this frame it is queued twice. World.Update disposes only
            // on a successful group removal, so the duplicate is harmless.
            actor.World.Remove(actor);
            actor.World.Remove(actor.World.ScoreDisplay);
        }
    }
    class GameStart : Hap
    {
        public void Apply(Actor actor)
        {
            actor.World.IsInGame = true;
            actor.World.Add(actor.World.ScoreDisplay);
        }
    }
}
