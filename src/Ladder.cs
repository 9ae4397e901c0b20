using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace Shooter
{
    /// <summary>
    /// Scenery that scrolls left more slowly than enemies, at 2 pixels a frame compared with their
    /// 4.
    /// </summary>
    class Ladder
    {
        //A picture for the ladder.
        public Texture2D ladder;
        //the position of the ladder.
        public Vector2 Position;
        //Tells if the object is still in use.
        //Can be used for pause and other things.
        public bool Active;
        //To determain the level of it
        public int Tier;
        //Return the width of the ladder.
        public int Width
        {
            get { return ladder.Width; }
        }

        //Returns the height of the ladder.
        public int Height
        {
            get { return ladder.Height; }
        }

        public float enemyMoveSpeed = 2f;

        //Load our ladder
        public void Initialize(Texture2D pic, Vector2 position, int tier)
        {
            ladder = pic;
            Tier = tier;
            //put our position there.
            Position = position;
            //Set active to true
            Active = true;
        }

        //update the ladder
        public void Update(GameTime gameTime)
        {
            // The check happens before the move, so a ladder is deactivated one Update after it
            // crosses -1000.
            if (Position.X < -1000)
            {
                Active = false;
            }
            Position.X -= enemyMoveSpeed;
        }

        //Draw the ladder.
        public void Draw(SpriteBatch spriteBatch)
        {
            // The ladder is drawn 40 pixels above Position and centred on its texture, so
            // collision code using Position has to allow for that offset.
            spriteBatch.Draw(ladder, new Vector2(Position.X, Position.Y - 40), null, Color.White,
            0f, new Vector2(Width / 2, Height / 2), 1.0f, SpriteEffects.None, 1f);
        }
    }
}
