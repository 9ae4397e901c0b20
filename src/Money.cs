/*
 * Represents one scrolling pickup or scenery piece, such as a bag, potion, heart, key, door pair
 * or elevator, chosen by an integer itemType. Initialize loads every texture and must run before
 * Update or Draw, because Width and Height read the moneybag texture. Update scrolls the object
 * left each tick, drops it while Hit is set, bobs heartY and flips alternateSprite on a timer.
 * Draw renders the sprites for the current itemType and counts down the open time of door and
 * elevator types. Nothing in this file sets doorisopen or door2isopen to true.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Shooter
{
    class Money
    {
        Texture2D moneyTexture;
        Texture2D potionTexture;
        Texture2D slowTexture;
        Texture2D fastTexture;
        Texture2D healTexture;
        Texture2D boomTexture;
        Texture2D moveTexture;
        Texture2D doorTexture;
        Texture2D doorBig;
        Texture2D elevatoropen;
        Texture2D elevatorshut;
        Texture2D elevatorup;
        Texture2D doorLocked;
        Texture2D doorExit;
        Texture2D key;
        Texture2D bomb;
        Texture2D magnet;
        Texture2D itBall;
        Texture2D door2Texture;
        Texture2D treasure;
        Texture2D doorEnd;
        Texture2D doorEnd2;
        Texture2D opendoorTexture;
        Texture2D opendoor2Texture;
        public Texture2D Shadow;
        /// <summary>
        /// Open flags for the first and second door of door types. Draw turns doorisopen off once
        /// doortimer runs out, but nothing here ever clears door2isopen.
        /// </summary>
        public bool doorisopen, doortrigger, door2isopen;
        public Vector2 Position;
        public bool Active;
        /// <summary>
        /// Tier is stored by Initialize and not read anywhere in this class.
        /// </summary>
        public int Tier, Value = 1;
        /// <summary>
        /// Selects the Draw branch: 0–9 and 69 are pickups, 10 and 20 are door pairs, 30 is an
        /// elevator and 99 is an end door. Any other value draws nothing.
        /// </summary>
        public int itemType = 1;
        /// <summary>
        /// Every item type takes its size from the moneybag texture, so every sprite's draw origin
        /// is half the moneybag's size, whatever texture is drawn.
        /// </summary>
        public int Width { get { return moneyTexture.Width; } }
        public int Height { get { return moneyTexture.Height; } }
        public float enemyMoveSpeed;
        public bool Hit = false;
        /// <summary>
        /// Counts draws while a door is open. It starts at 1 and goes back to 1 whenever a door
        /// closes.
        /// </summary>
        public byte doortimer = 1;
        public int effectTimer = 0;
        /// <summary>
        /// alternateSprite flips once every effectLimit + 1 updates, which is 21, because the
        /// countdown also spends one tick at zero.
        /// </summary>
        int effectLimit = 20;
        public bool alternateSprite = false;
        /// <summary>
        /// Bob offset for floating pickups. It moves one step per update and stays within 0 to 30.
        /// </summary>
        public int heartY = 15, heartInc = 1;



        public void Initialize(ContentManager content, Vector2 position, int tier, float speed, int itemtype)
        {
            itemType = itemtype;
            // All textures load whatever itemType is, so any instance can draw as any type.
            moneyTexture = content.Load<Texture2D>("moneybag");
            potionTexture = content.Load<Texture2D>("potion");
            moveTexture = content.Load<Texture2D>("move");
            slowTexture = content.Load<Texture2D>("heal");
            fastTexture = content.Load<Texture2D>("potion3");
            boomTexture = content.Load<Texture2D>("time");
            healTexture = content.Load<Texture2D>("heart");
            treasure = content.Load<Texture2D>("treasure");
            doorTexture = content.Load<Texture2D>("door");
            doorBig = content.Load<Texture2D>("door4");
            doorLocked = content.Load<Texture2D>("doorLocked");
            doorExit = content.Load<Texture2D>("doorExit");
            key = content.Load<Texture2D>("key");
            bomb = content.Load<Texture2D>("bomb");
            magnet = content.Load<Texture2D>("magnet");
            elevatoropen = content.Load<Texture2D>("elevatoropen");
            elevatorshut = content.Load<Texture2D>("elevatorshut");
            elevatorup = content.Load<Texture2D>("elevatorup");
            itBall = content.Load<Texture2D>("itball");
            door2Texture = content.Load<Texture2D>("door2");
            doorEnd = content.Load<Texture2D>("doorEnd");
            doorEnd2 = content.Load<Texture2D>("doorEnd2");
            opendoorTexture = content.Load<Texture2D>("dooropen");
            opendoor2Texture = content.Load<Texture2D>("dooropen2");
            Shadow = content.Load<Texture2D>("shadow");
            // Both door flags and Hit are cleared, so the object starts closed and not falling.
            doorisopen = false;
            door2isopen = false;
            Tier = tier;
            Hit = false;
            enemyMoveSpeed = speed;
            Position = position;
            Active = true;
            enemyMoveSpeed = 2;
        }

        public void Update(GameTime gameTime)
        {
            // A hit item drops 5 pixels per update while it keeps scrolling left.
            if (Hit) { Position.Y += 5; }
            // The bound is tested before the step, so heartY reaches exactly 30 and 0. From 29 it
            // steps to 30, the next call reverses, and it goes 29, 28 and so on.
            if (heartY <= 0 || heartY >= 30) { heartInc = -heartInc; }
            heartY += heartInc;
            // effectTimer starts at 0, so the first Update already flips alternateSprite and loads
            // 20. After that it counts down 20 ticks and flips again on the tick it reads 0.
            if (effectTimer > 0) {
                effectTimer--;
            } else {
                effectTimer = effectLimit;
                if (alternateSprite) { alternateSprite = false; } else { alternateSprite = true; }
            }
            // The check runs before the move, so the item goes inactive on the update after it
            // passes X = -1500.
            if (Position.X < -1500) { Active = false; }
            Position.X -= enemyMoveSpeed;
        }

        public void Draw(SpriteBatch spriteBatch)
        {

            // These are independent if statements, not else-if, and each itemType matches exactly
            // one of them.
            if (itemType == 0)
            {
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 30), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(fastTexture, new Vector2(Position.X, Position.Y - 20), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            if (itemType == 1)
            {
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 30), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(moneyTexture, new Vector2(Position.X, Position.Y - 20), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            if (itemType == 2)
            {
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 30), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(moveTexture, new Vector2(Position.X, Position.Y - 20), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            if (itemType == 3)
            {
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 30), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(potionTexture, new Vector2(Position.X, Position.Y - 20), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            if (itemType == 4)
            {
                // Shadow alpha falls as the pickup rises: 190 at heartY 0 and 100 at heartY 30.
                // The sprite is drawn at Y - heartY, so it bobs against a fixed shadow.
                Color ShadColor = new Color(220, 220, 220, 190 - (heartY * 3));
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 34), null,
                ShadColor, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(healTexture, new Vector2(Position.X+18, Position.Y-heartY), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            if (itemType == 5)
            {
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 30), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(slowTexture, new Vector2(Position.X, Position.Y - 20), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            if (itemType == 6)
            {
                // The bomb's shadow sits 6 pixels further left than the standard pickup shadow,
                // and the bomb is drawn only 5 pixels up instead of 20.
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 16, Position.Y - 30), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(bomb, new Vector2(Position.X, Position.Y - 5), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            if (itemType == 7)
            {
                Color ShadColor = new Color(220, 220, 220, 190 - (heartY * 3));
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 34), null,
                ShadColor, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                // The magnet is drawn at 70% scale and 20 pixels above the other bobbing pickups.
                spriteBatch.Draw(magnet, new Vector2(Position.X+14, Position.Y-20 - heartY), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                .70f, 0, 1);
            }
            if (itemType == 8)
            {
                Color ShadColor = new Color(220, 220, 220, 190 - (heartY * 3));
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 34), null,
                ShadColor, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(key, new Vector2(Position.X + 14, Position.Y - heartY), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            // Type 69 uses the same bobbing layout as the key, with its own texture.
            if (itemType == 69)
            {
                Color ShadColor = new Color(220, 220, 220, 190 - (heartY * 3));
                spriteBatch.Draw(Shadow, new Vector2(Position.X - 10, Position.Y - 34), null,
                ShadColor, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                spriteBatch.Draw(itBall, new Vector2(Position.X + 14, Position.Y - heartY), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            if (itemType == 9)
            {
                // Treasure has no shadow and does not bob.
                spriteBatch.Draw(treasure, new Vector2(Position.X, Position.Y-25), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
            }
            // The elevator draws a top car and a bottom car 301 pixels apart, with two arrows
            // between them.
            if (itemType == 30)
            {
                if (doorisopen)
                {
                    // The top and bottom halves both advance doortimer, so it rises by two per
                    // draw while open. Starting at 1, it reaches 8 in the bottom half of the
                    // fourth draw and closes.
                    doortimer++;
                    if (doortimer >= 8) { doortimer = 1; doorisopen = false; }
                    spriteBatch.Draw(elevatoropen, new Vector2(Position.X, Position.Y - 48), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                else
                {
                    spriteBatch.Draw(elevatorshut, new Vector2(Position.X, Position.Y - 48), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                // Both arrows use the same texture. The upper one is flipped horizontally and the
                // lower one is drawn unflipped 300 pixels below it.
                spriteBatch.Draw(elevatorup, new Vector2(Position.X + 50, Position.Y - 30), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, SpriteEffects.FlipHorizontally, 1);
                spriteBatch.Draw(elevatorup, new Vector2(Position.X + 50, Position.Y + 270), null,
                Color.White, 0, new Vector2(Width / 2, Height / 2),
                1, 0, 1);
                // doorisopen is read again here, so if the top half has just closed the door this
                // draw, the bottom car is drawn shut.
                if (doorisopen)
                {
                    doortimer++;
                    if (doortimer >= 8) { doortimer = 1; doorisopen = false; }
                    spriteBatch.Draw(elevatoropen, new Vector2(Position.X, Position.Y + 253), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                else
                {
                    spriteBatch.Draw(elevatorshut, new Vector2(Position.X, Position.Y + 253), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
            }
            // Door pair whose second door is drawn 1000 pixels to the right of the first. Only the
            // first door times out, and its locked texture shows while closed.
            if (itemType == 20)
            {

                if (doorisopen)
                {
                    doortimer++;
                    // Starting at 1, doortimer reaches 20 on the 19th open draw. That draw still
                    // shows the open door, so the open sprite appears for 19 frames.
                    if (doortimer >= 20) { doortimer = 1; doorisopen = false; }
                    spriteBatch.Draw(doorBig, new Vector2(Position.X, Position.Y - 63), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                else
                {
                    spriteBatch.Draw(doorLocked, new Vector2(Position.X, Position.Y - 63), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                if (door2isopen)
                {
                    // Unlike the first door, door2isopen stays true once set, so the second door
                    // remains open.
                    spriteBatch.Draw(doorBig, new Vector2(Position.X + 1000, Position.Y - 63), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                else
                {
                    spriteBatch.Draw(doorExit, new Vector2(Position.X + 1000, Position.Y - 63), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
            }
            if (itemType == 10)
            {
                // Same timing as type 20: the first door stays open for 19 draws.
                if (doorisopen)
                {
                    doortimer++;
                    if (doortimer >= 20) { doortimer = 1; doorisopen = false; }
                    // Open door textures are drawn 40 pixels higher than closed ones (Y - 86
                    // against Y - 46) to line up with their different height.
                    spriteBatch.Draw(opendoorTexture, new Vector2(Position.X, Position.Y - 86), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                else
                {
                    spriteBatch.Draw(doorTexture, new Vector2(Position.X, Position.Y - 46), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                if (door2isopen)
                {
                    spriteBatch.Draw(opendoor2Texture, new Vector2(Position.X + 1000, Position.Y - 86), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
                else
                {
                    spriteBatch.Draw(door2Texture, new Vector2(Position.X + 1000, Position.Y - 46), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                }
            }
            // The end door has no timer: it stays open as long as doorisopen is true. While closed
            // it alternates between two sprites, driven by Update's alternateSprite toggle.
            if (itemType == 99)
            {
                if (doorisopen)
                    spriteBatch.Draw(opendoorTexture, new Vector2(Position.X, Position.Y - 86), null,
                    Color.White, 0, new Vector2(Width / 2, Height / 2),
                    1, 0, 1);
                else {
                    if (alternateSprite) {
                        spriteBatch.Draw(doorEnd, new Vector2(Position.X, Position.Y - 66), null,
                        Color.White, 0, new Vector2(Width / 2, Height / 2),
                        1, 0, 1);
                    }else{
                        spriteBatch.Draw(doorEnd2, new Vector2(Position.X, Position.Y - 66), null,
                        Color.White, 0, new Vector2(Width / 2, Height / 2),
                        1, 0, 1);
                    }
                }
                     
            }
        }
    }

}
