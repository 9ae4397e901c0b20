/*
 * Pairs a texture with one sprite's source rectangle in it; a null Texture makes ClipRenderer skip
 * drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shooter
{
    struct Clip
    {
        public Texture2D Texture;
        public Rectangle Rectangle;
        public Clip(Texture2D texture, Rectangle rectangle)
        {
            this.Texture = texture;
            this.Rectangle = rectangle;
        }
    }
}
