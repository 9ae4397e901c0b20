#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Shooter
{
    class ParallaxingBackground
    {
        public Texture2D texture;
        Vector2[] positions;
        public int speed;

        /// <summary>
        /// The content parameter is not read here; the texture comes in ready loaded.
        /// </summary>
        public void Initialize(ContentManager content, Texture2D bgTexture, int screenWidth, int speed)
        {
            texture = bgTexture;
            this.speed = speed;

            // One tile more than it takes to cover the screen, so the wrap never leaves a gap; with
            // a 800-wide screen and 300-wide texture that is 3+1 = 4 tiles, and a texture as wide
            // as the screen or wider yields two.
            positions = new Vector2[(screenWidth + texture.Width - 1) / texture.Width + 1];

            for (int i = 0; i < positions.Length; i++)
            {
                // Tiles start edge to edge from X = 0, each one texture width to the right of the
                // last.
                positions[i] = new Vector2(i * texture.Width, 0);
            }
        }

        public void Update()
        {

            for (int i = 0; i < positions.Length; i++)
            {
                // Speed is in pixels per Update call, so scroll rate follows the frame rate;
                // positive moves right, negative moves left.
                positions[i].X += speed;
                if (speed > 0)
                {
                    // A tile that runs past the last slot jumps the row's width to the left,
                    // keeping its overshoot so the row stays contiguous.
                    if (positions[i].X >= (texture.Width * (positions.Length - 1)))
                        positions[i].X -= texture.Width * positions.Length;
                }
                else
                {
                    // A tile fully off the left edge jumps the row's width to the right, e.g. with
                    // 3 tiles of width 300 it moves from -300 to 600, and from -305 to 595.
                    if (positions[i].X <= -texture.Width)
                        positions[i].X += texture.Width * positions.Length;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < positions.Length; i++)
            {
                spriteBatch.Draw(texture, positions[i], Color.White);
            }
        }
    }
}
