/*
 * Wraps two sprite batches on one device, an alpha-blended one and an additive one, and sends each
 * Draw to one of them by BlendMode. Begin and End open and close both batches together, so every
 * Draw must happen between them. Draw centres the source rectangle on the given position and
 * scales it about that centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shooter
{
    class ClipRenderer
    {
        public readonly SpriteBatch SpriteBatch;
        public readonly SpriteBatch AddBlendSpriteBatch;
        public ClipRenderer(GraphicsDevice device)
        {
            this.SpriteBatch = new SpriteBatch(device);
            this.AddBlendSpriteBatch = new SpriteBatch(device);
        }
        public void Draw(Clip clip, Vector2 position, float scale, BlendMode blend)
        {
            if (null != clip.Texture)
            {
                // The origin is half the source size, so the position is the sprite's centre. For
                // a 32x80 bullet the origin is (16,40).
                var origin = new Vector2(clip.Rectangle.Width * 0.5f, clip.Rectangle.Height * 0.5f);
                if (blend == BlendMode.Opacity)
                    this.SpriteBatch.Draw(
                        clip.Texture,
                        position, clip.Rectangle, Color.White, 0, origin, scale, SpriteEffects.None, 0);
                else
                    this.AddBlendSpriteBatch.Draw(
                        clip.Texture,
                        position, clip.Rectangle, Color.White, 0, origin, scale, SpriteEffects.None, 0);
            }
        }
        public void Begin()
        {
            this.SpriteBatch.Begin();
            this.AddBlendSpriteBatch.Begin(SpriteBlendMode.Additive);
        }
        public void End()
        {
            this.SpriteBatch.End();
            this.AddBlendSpriteBatch.End();
        }
    }
}
