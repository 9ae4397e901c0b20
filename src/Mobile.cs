/*
 * Haps that move and arm actors. Mobile copies a fixed velocity, and UserFollower rebuilds that
 * velocity from held WASD or arrow keys. DefaultBullet0 and DefaultBullet1 spawn pooled bullets at
 * the firing actor; the second is turned toward the firer's target by Aim. Periodical and
 * UserTrigger wrap another hap, firing it every Span calls or on an X press.
 */
using Microsoft.Xna.Framework;

namespace Shooter
{
    class Mobile : Hap
    {
        public Vector2 Velocity;
        public virtual void Apply(Actor actor)
        {
            actor.Velocity = this.Velocity;
        }
    }
    class DefaultBullet0 : Bullet
    {
        public override void Apply(Actor actor)
        {
            var a = actor.World.CreateActor();
            a.Blend = BlendMode.Add;
            a.Kind = Kind.Bullet0;
            a.Owner = actor;
            // Clips[1] is the 32x80 sprite World loads second.
            a.Clip = actor.World.Clips[1];
            a.Position = actor.Position + new Vector2(0, 0);
            a.Velocity = new Vector2(0, -10);
            a.Attack = 1;
            a.Life = 1;
            // AutoDisposing makes World return the bullet to the pool once it is removed.
            a.AutoDisposing = true;
            // Halves the hitbox in each direction.
            a.CollisionScale = 0.5f;
            actor.World.Add(a);
        }
    }
    class DefaultBullet1 : Bullet
    {
        public override void Apply(Actor actor)
        {
            var a = actor.World.CreateActor();
            a.Blend = BlendMode.Add;
            a.Kind = Kind.Bullet1;
            // Target is copied before Aim reads it.
            a.Target = actor.Target;
            a.Owner = actor;
            a.Clip = actor.World.Clips[3];
            a.Position = actor.Position + new Vector2(0, 0);
            a.Velocity = new Vector2(0, 4);
            a.Attack = 1;
            a.Life = 1;
            a.AutoDisposing = true;
            a.CollisionScale = 0.5f;
            // Aim keeps the current speed and only changes direction. Example: a target offset of
            // (30,40) normalizes to (0.6,0.8), giving velocity (2.4,3.2) at speed 4.
            Aim.Instance.Apply(a);
            actor.World.Add(a);
        }
    }
    class Aim : Hap
    {
        /// <summary>
        /// Aim holds no state, so the one shared Instance serves every caller.
        /// </summary>
        protected Aim() { }
        public virtual void Apply(Actor actor)
        {
            if (actor.Target != null)
            {
                var d = actor.Target.Position - actor.Position;
                // A zero offset cannot be normalized, so the existing velocity is kept.
                if (0 != d.LengthSquared())
                {
                    d.Normalize();
                    actor.Velocity = d * actor.Velocity.Length();
                }
            }
        }
        public static readonly Aim Instance = new Aim();
    }
    class Periodical : Hap
    {
        public int Span = 60;
        public Hap Launch;
        /// <summary>
        /// Each Periodical instance keeps its own count. With Span 60 it fires on the 60th call and
        /// resets to 0; with Span 2 it fires on every second call.
        /// </summary>
        public int Time;
        public virtual void Apply(Actor actor)
        {
            if (++this.Time >= this.Span)
            {
                this.Time = 0;
                this.Launch.Apply(actor);
            }
        }
    }
    class UserTrigger : Hap
    {
        public Hap Launch;
        public virtual void Apply(Actor actor)
        {
            // IsKeyPress makes a held X fire once rather than every frame.
            if (actor.World.Input.IsKeyPress(Microsoft.Xna.Framework.Input.Keys.X))
                this.Launch.Apply(actor);
        }
    }
    class UserFollower : Mobile
    {
        public float Speed = 4;
        public override void Apply(Actor actor)
        {
            // Velocity is zeroed each frame so that releasing the keys stops the actor. Opposite
            // keys cancel out: A and D together give 0. Diagonals are not normalized: (4,4) has a
            // length of about 5.66.
            this.Velocity.X = 0;
            this.Velocity.Y = 0;
            if (actor.World.Input.CurrentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.A) ||
                actor.World.Input.CurrentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Left))
                this.Velocity.X -= this.Speed;
            if (actor.World.Input.CurrentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.D) ||
                actor.World.Input.CurrentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Right))
                this.Velocity.X += this.Speed;
            if (actor.World.Input.CurrentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.W) ||
                actor.World.Input.CurrentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Up))
                this.Velocity.Y -= this.Speed;
            if (actor.World.Input.CurrentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.S) ||
                actor.World.Input.CurrentKeyboardState.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Down))
                this.Velocity.Y += this.Speed;

            // Copies the velocity to the actor, and Actor.Update then applies it to Position.
            base.Apply(actor);
        }
    }
}
