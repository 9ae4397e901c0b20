/*
 * Moves a single shot horizontally until it leaves a band around the viewport. Initialize sets the
 * texture, position, owner and damage, and fixes speed at 10 pixels per Update. Update picks the
 * direction from Damage, halves the step when Slow and deactivates the shot at the bounds. Draw
 * centres the texture on Position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace Shooter
{
    class Projectile
    {
        public Texture2D Texture;
        public Vector2 Position;
        public bool Active;
        public int Damage;

        public bool Slow = false;

        public int Tier = 0;

        public byte Owner = 9;

        Viewport viewport;


        public float projectileMoveSpeed;

        /// <summary>
        /// Read from Texture, so Initialize must have run first.
        /// </summary>
        public int Width
        {
            get { return Texture.Width; }
        }

        public int Height
        {
            get { return Texture.Height; }
        }

        public void Initialize(Viewport viewport, Texture2D texture, Vector2 position, int tier, int strength, byte owner)
        {
            Slow = false;
            Texture = texture;
            Position = position;
            this.viewport = viewport;
            Tier = tier;
            Active = true;
            Damage = strength;
            projectileMoveSpeed = 10f;
            Owner = owner;
        }

        public void Update()
        {
            // Damage of 69 or 99 moves the shot right; every other value moves it left.
            if (Damage == 69 || Damage == 99)
            {
                if (Slow)
                {
                    Position.X += projectileMoveSpeed/2;
                }
                else
                {
                    Position.X += projectileMoveSpeed;
                }
            }
            else
            {
                if (Slow)
                {
                    Position.X -= projectileMoveSpeed/2;
                }
                else
                {
                    Position.X -= projectileMoveSpeed;
                }
            }

            // Position is the centre, so this tests the right edge. With an 800-wide viewport, a
            // shot stops once that edge passes 800 going right or falls below -800 going left.
            if (Position.X + Texture.Width / 2 > viewport.Width)
                Active = false;
            if (Position.X + Texture.Width / 2 < viewport.Width * -1)
                Active = false;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Texture, Position, null, Color.White,
            0f, new Vector2(Width / 2, Height / 2), 1.0f, SpriteEffects.None, 0);
        }
    }
}
