/*
 * Models one enemy that slides left by a fixed amount per update and shows one of four animations
 * chosen by enemyType. Initialize replaces the field defaults with fixed stats of 10 health, 10
 * damage and 100 value. Update moves the enemy, copies its position into all four animations and
 * updates each of them whatever the type. It then deactivates the enemy once it passes x -1000 or
 * its health reaches 0.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace Shooter
{
    class Enemy
    {
        // Animations
        public Animation EnemyAnimation = new Animation();
        public Animation EnemyAnimation2 = new Animation();
        public Animation EnemyAnimation3 = new Animation();
        public Animation EnemyAnimation4 = new Animation();

        public Vector2 Position = new Vector2(800, 200);

        public int Tier = 2;

        public bool Hit = false;
        /// <summary>
        /// Size comes from the first animation even when another one is drawn, and it also sets the
        /// shadow's origin.
        /// </summary>
        public int Width
        {
            get { return EnemyAnimation.FrameWidth; }
        }

        public int Height
        {
            get { return EnemyAnimation.FrameHeight; }
        }

        public byte enemyType = 1;
        /// <summary>
        /// The kind GameMain spawned: Normal, Zigzag, Missile or Boss.
        /// </summary>
        public string Type;
        public bool Active = true;
        public bool Slow = false;
        public int Health = 100;
        public int Damage = 0;
        public int Value = 0;

        Texture2D Shadow;

        float enemyMoveSpeed = 4;

        public void Initialize(Texture2D shadow, Animation animation, Animation animation2, Animation animation3, Animation animation4, Vector2 position, int tier, byte Type)
        {
            Shadow = shadow;
            Slow = false;
            EnemyAnimation = animation;
            EnemyAnimation2 = animation2;
            EnemyAnimation3 = animation3;
            EnemyAnimation4 = animation4;
            enemyType = Type;
            Tier = tier;
            Hit = false;
            Position = position;
            Active = true;
            Health = 10;
            Damage = 10;
            enemyMoveSpeed = 4f;
            Value = 100;
        }

        public void Update(GameTime gameTime)
        {
            // Speed is per Update call, not per second: 3 pixels when slowed, otherwise 4.
            if (Slow)
            {
                enemyMoveSpeed = 3;
            }
            else
            {
                enemyMoveSpeed = 4;
            }
            // Moving before syncing keeps the animations centred on this update's position.
            Position.X -= enemyMoveSpeed;

            EnemyAnimation.Position = Position;
            EnemyAnimation2.Position = Position;
            EnemyAnimation3.Position = Position;
            EnemyAnimation4.Position = Position;
            // Update the Animation        
            EnemyAnimation.Update(gameTime);
            EnemyAnimation2.Update(gameTime);
            EnemyAnimation3.Update(gameTime);
            EnemyAnimation4.Update(gameTime);

            // This is checked after moving, so health lowered elsewhere takes effect on the next
            // Update.
            if (Position.X < -1000 || Health <= 0)
            {
                Active = false;
            }
        }
        /// <summary>
        /// Draws the animation
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Types 0 to 2 share the first animation, and types 3, 4 and 5 use the second, third
            // and fourth. Any higher value draws nothing.
            if (enemyType <= 2)
            {
                EnemyAnimation.Draw(spriteBatch);
            }

            if (enemyType == 3)
            {
                // The shadow is offset 10 right and 4 up and is drawn before the animation, so
                // under submission-order sorting it lies beneath.
                spriteBatch.Draw(Shadow, new Vector2(Position.X + 10, Position.Y - 4), null, Color.White,
                0f, new Vector2(Width / 2, Height / 2), 1.0f, SpriteEffects.None, 1f);
                EnemyAnimation2.Draw(spriteBatch);
            }

            if (enemyType == 4)
            {
                spriteBatch.Draw(Shadow, new Vector2(Position.X + 10, Position.Y - 4), null, Color.White,
                0f, new Vector2(Width / 2, Height / 2), 1.0f, SpriteEffects.None, 1f);
                EnemyAnimation3.Draw(spriteBatch);
            }

            if (enemyType == 5)
            {
                EnemyAnimation4.Draw(spriteBatch);
            }
        }
    }
}
