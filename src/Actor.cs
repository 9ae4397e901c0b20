/*
 * Every object in play is an Actor or a subclass, and each is configured through its public
 * fields. Each frame Update runs the Haps, moves by Velocity and applies HealOverTime within [0,
 * MaximumLife]. At zero life it queues its own removal and runs the DyingHaps. It then rebuilds
 * the collision rectangle and queues removal once it leaves the world's screen-out area.
 * Initialize resets per-use state so that World.CreateActor can hand out pooled instances. Dispose
 * only raises a flag that World checks before updating.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Shooter
{
    /// <summary>
    /// Selects which of ClipRenderer's two sprite batches draws the actor.
    /// </summary>
    enum BlendMode
    {
        Opacity,
        Add
    }
    /// <summary>
    /// Each value indexes one of World's per-kind lists, so this order is also update and draw
    /// order. World sizes that array as (int)Particle + 1, so Particle must stay the highest value.
    /// </summary>
    enum Kind
    {
        Background,
        Receiver1,
        Reciever0,
        Bullet0,
        Bullet1,
        Particle
    }
    class Actor
    {
        /// <summary>
        /// Clears everything a pooled actor may carry from its last use. World, Haps and DyingHaps
        /// keep their instances, but both lists are emptied.
        /// </summary>
        internal void Initialize()
        {
            IsDisposed = false;
            AutoDisposing = false;
            TotalScore = 0;
            Score = 0;
            Owner = null;
            Target = null;
            worldRectangle = Rectangle.Empty;
            Position = Vector2.Zero;
            Velocity = Vector2.Zero;
            Life = 1;
            MaximumLife = 1;
            HealOverTime = 0;
            Attack = 0;
            Screenable = true;
            ScaleByLife = 0;
            ScaleBias = 1;
            Haps.Clear();
            DyingHaps.Clear();
            Kind = Kind.Background;
            Blend = BlendMode.Opacity;
            Clip.Rectangle = Rectangle.Empty;
            Clip.Texture = null;
            CollisionScale = 1;
        }
        public bool AutoDisposing;
        public int TotalScore;
        public int Score;
        public Actor Owner;
        public Actor Target;
        /// <summary>
        /// World.Update throws if an actor still in a group has this set.
        /// </summary>
        public bool IsDisposed
        {
            get;
            protected set;
        }
        /// <summary>
        /// Collision box, recomputed at the end of Update and read by World.Collides through
        /// WorldRectangle.
        /// </summary>
        Rectangle worldRectangle;
        public Rectangle WorldRectangle { get { return this.worldRectangle; } }
        public readonly World World;
        public Vector2 Position;
        public Vector2 Velocity;
        public int Life;
        public int MaximumLife;
        public int HealOverTime;
        public int Attack;
        public bool Screenable;
        /// <summary>
        /// Drawn scale is ScaleBias + ScaleByLife * Life. For example, an explosion spark with bias
        /// 0 and 1/30 per life point shrinks from 1 to 0 as Life counts down from 30.
        /// </summary>
        public float ScaleByLife;
        public float ScaleBias;
        public readonly List<Hap> Haps = new List<Hap>();
        public readonly List<Hap> DyingHaps = new List<Hap>();
        public Kind Kind;
        public BlendMode Blend;
        public Clip Clip;
        public float CollisionScale;
        public override string ToString()
        {
            return this.Kind.ToString();
        }
        internal Actor(World world)
        {
            this.World = world;
            this.Initialize();
        }
        public virtual void Draw(ClipRenderer renderer)
        {
            renderer.Draw(this.Clip, this.Position, this.ScaleBias + this.ScaleByLife * this.Life, this.Blend);
        }
        public static int Clamp(int value, int minValue, int maxValue)
        {
            return System.Math.Min(System.Math.Max(value, minValue), maxValue);
        }
        public virtual void Update()
        {
            Haps.Apply(this);
            this.Position += this.Velocity;
            // Example: Life 20 with HealOverTime -1 becomes 19. A Life above MaximumLife is cut
            // back to MaximumLife.
            this.Life = Clamp(this.Life + this.HealOverTime, 0, this.MaximumLife);
            // Removal is only queued, so the actor stays in its group until World.Update finishes.
            // That lets DyingHaps still read its position.
            if (this.Life <= 0)
            {
                this.World.Remove(this);
                DyingHaps.Apply(this);
            }
            // Worked case: a 128x128 clip at (256,512) with scale 0.25 has centre (320,576). The
            // new box is (256-16, 512-16, 32, 32) = (240,496,32,32).
            this.worldRectangle = this.Clip.Rectangle;
            this.worldRectangle.X = (int)Position.X;
            this.worldRectangle.Y = (int)Position.Y;
            var c = this.worldRectangle.Center;
            this.worldRectangle = new Rectangle(
                this.worldRectangle.Left + (int)((this.worldRectangle.Left - c.X) * CollisionScale),
                this.worldRectangle.Top + (int)((this.worldRectangle.Top - c.Y) * CollisionScale),
                (int)(this.worldRectangle.Width * CollisionScale),
                (int)(this.worldRectangle.Height * CollisionScale));
            // Actors with Screenable false are never culled here and need another way out.
            if (this.Screenable)
                if (!this.World.ScreenOutRectangle.Intersects(this.worldRectangle))
                    this.World.Remove(this);
        }
        /// <summary>
        /// Only flags the actor. World.DisposeActor also returns it to the pool.
        /// </summary>
        internal void Dispose()
        {
            IsDisposed = true;
        }
    }
}
