/*
 * Plays a sprite-strip animation whose frames sit side by side in one texture row, with optional
 * alpha fading. Initialize sets the texture, frame size, timing and fade mode. Update advances the
 * frame on a millisecond timer, steps the fade on a separate seconds countdown and rebuilds both
 * rectangles, which Draw only paints. A non-looping strip goes inactive after its last frame, and
 * from then on Update and Draw do nothing.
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
    class Animation
    {
        public Texture2D spriteStrip;

        /// <summary>
        /// Fade mode read by Update: 0 is none, 1 fades in, 2 fades out and 3 pulses up and down.
        /// Modes 1 and 2 drop back to 0 when they finish.
        /// </summary>
        public int fade;

        float scale;
        int elapsedTime;
        int frameTime;
        /// <summary>
        /// Brightness used for all four colour channels while fading. It can overshoot the 0 to 255
        /// range and is clamped only when the colour is built.
        /// </summary>
        public int mAlphaValue = 1;
        public int mFadeIncrement = 80;
        public double mFadeDelay = .025;
        public double delay = .25;
        int frameCount;
        public int currentFrame;
        public Color color;
        Rectangle sourceRect = new Rectangle();
        Rectangle destinationRect = new Rectangle();
        public int FrameWidth;
        public int FrameHeight;
        public bool Active;
        public bool Looping;
        public Vector2 Position;
        public bool flip = false;

        public void Initialize(Texture2D texture, Vector2 position, int frameWidth, int frameHeight, int frameCount, int frametime, Color color, float scale, bool looping, int fade = 0)
        {

            this.color = color;
            this.FrameWidth = frameWidth;
            this.FrameHeight = frameHeight;
            this.frameCount = frameCount;
            this.frameTime = frametime;
            this.scale = scale;
            this.fade = fade;

            Looping = looping;
            Position = position;
            spriteStrip = texture;

            // Set the time to zero
            mAlphaValue = 1;
            elapsedTime = 0;
            currentFrame = 0;

            if (fade == 2)
            {
                mAlphaValue = 255;
            }
            // Set the Animation to active by default
            Active = true;
        }
        public void Update(GameTime gameTime)
        {
            if (Active == false) return;
            // Milliseconds are truncated to int, and any overshoot past frameTime is discarded at
            // reset. With frameTime 30 and 16 ms updates, elapsedTime reaches 16 and then 32, so
            // the frame advances every second update.
            elapsedTime += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (elapsedTime > frameTime)
            {

                // Move to the next frame
                currentFrame++;

                // If the currentFrame is equal to frameCount reset currentFrame to zero
                if (currentFrame == frameCount)
                {
                    currentFrame = 0;
                    // A non-looping strip wraps to frame 0 and goes inactive; Update then returns
                    // early and Draw skips it.
                    if (Looping == false)
                        Active = false;
                }

                // Reset the elapsed time to zero
                elapsedTime = 0;
            }
            //Fade In
            mFadeDelay -= gameTime.ElapsedGameTime.TotalSeconds;
            // The countdown runs in every mode. Fading in from 1 in steps of 80 gives 81, 161,
            // 241, 321, and then the mode ends with plain white.
            if (fade == 1)
            {
                if (mFadeDelay <= 0)
                {

                    mFadeDelay = delay;
                    mAlphaValue += mFadeIncrement;
                    if (mAlphaValue >= 255)
                    {
                        fade = 0;
                        color = Color.White;
                    }
                }
            }

            //Fade Out
            if (fade == 2)
            {
                // Fading out from 255 gives 175, 95, 15, -65, and then the mode ends with a
                // transparent colour.
                if (mFadeDelay <= 0)
                {

                    mFadeDelay = delay;
                    mAlphaValue -= mFadeIncrement;
                    if (mAlphaValue <= 0)
                    {
                        fade = 0;
                        color = Color.Transparent;
                    }
                }
            }

            //Fade Up and Down
            if (fade == 3)
            {
                if (mFadeDelay <= 0)
                {

                    mFadeDelay = delay;
                    mAlphaValue += mFadeIncrement;

                    // Reaching either bound reverses the step. From 1 the value runs 81, 161, 241,
                    // 321, then back down through 241, 161, 81, 1, -79, then up again.
                    if (mAlphaValue >= 255 || mAlphaValue <= 0)
                    {
                        mFadeIncrement *= -1;
                    }
                }

            }
            // All four channels equal the clamped value, which under premultiplied-alpha blending
            // fades the sprite evenly. Once a mode ends, fade is 0 and the white or transparent
            // colour set above is kept.
            if (fade > 0) { color = new Color((int)MathHelper.Clamp(mAlphaValue, 0f, 255f), (int)MathHelper.Clamp(mAlphaValue, 0f, 255f), (int)MathHelper.Clamp(mAlphaValue, 0f, 255f), (int)MathHelper.Clamp(mAlphaValue, 0f, 255f)); }
            // Grab the correct frame in the image strip by multiplying the currentFrame index by the Frame width
            sourceRect = new Rectangle(currentFrame * FrameWidth, 0, FrameWidth, FrameHeight);

            // Scale the frame and center it on Position
            destinationRect = new Rectangle((int)Position.X - (int)(FrameWidth * scale) / 2,
            (int)Position.Y - (int)(FrameHeight * scale) / 2,
            (int)(FrameWidth * scale),
            (int)(FrameHeight * scale));
        }
        /// <summary>
        /// Draws the animation
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {


            // Only draw the animation when the animation is active
            if (Active)
            {
                if (flip)
                {
                    // Draw the current frame
                    spriteBatch.Draw(spriteStrip, destinationRect, sourceRect, color,
                    0, new Vector2(0, 0), SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    // Draw the current frame
                    spriteBatch.Draw(spriteStrip, destinationRect, sourceRect, color,
                    0, new Vector2(0, 0), SpriteEffects.None, 0);
                }
            }
        }


    }
}
