/*
 * Models one scrolling obstacle or enemy whose look and behaviour are chosen by a world number and
 * a type number. Initialize loads every texture and sets position, flags and stats, and the game
 * then calls Update and Draw on it each frame until Active turns false. Update moves the object
 * left by enemyMoveSpeed, advances the rotation, the alpha pulse and a countdown that flips
 * alternateSprite, and bounces one world-3 type up and down. Draw picks the sprite for the
 * world/type pair and also sets enemyMoveSpeed from the fast, Slow, Hit and isFacing flags, so the
 * speed Update applies is the one the previous Draw chose.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Shooter
{

    /// <summary>
    /// Each instance keeps its own references to every texture it loads. Public flags such as Hit,
    /// Slow, fast and isFacing are set from outside and read here to choose speed and sprite.
    /// </summary>
    class StaticEnemy
    {
        /// <summary>
        /// Besides being drawn for the rock types, this texture's size backs Width and Height,
        /// which most Draw calls use as the sprite origin.
        /// </summary>
        Texture2D enemyRock;
        Texture2D enemyRocket, enemyLaser, enemyLaser2, enemyHole, enemyCop, enemyArcher, target, enemyCop2;
        Texture2D enemyTrap, enemyTrap2, enemyBlob, enemyCrab, enemyCrab2, enemyPirate, enemyShip, enemyGhost, enemyGhost2, enemySpider, enemySpider2, enemySpiderbg, enemyBat, sethcop;
        Texture2D enemyShroom, enemyShroom2, enemyBook3, enemyBook4, enemyBook, enemyBarrel, enemyLeaf, enemyLeaf2, enemyRobot, enemyRobot2;
        Texture2D enemyPump, enemyCannon, enemyCannon2, enemyPlant, enemyFire, enemyFire2, enemyPlant2, enemySpikes, enemySpikesDown;



        /// <summary>
        /// Counts down Update calls until alternateSprite flips, then reloads from effectLimit. It
        /// starts at 0 and Initialize does not reset it, so a new object flips on its first Update.
        /// </summary>
        public int effectTimer = 0;
        /// <summary>
        /// Reload value for effectTimer. Initialize sets it to 80 and Update may replace it by
        /// world and type. A new value only takes effect at the next reload.
        /// </summary>
        int effectLimit = 300;
        /// <summary>
        /// Copied from Initialize's dis argument and only read by the world 0–2 cop branch in Draw,
        /// where it picks an alternate sprite.
        /// </summary>
        int distance = 0;
        /// <summary>
        /// Pulsing opacity used to tint the ghost and mushroom overlays. Update moves it by
        /// alphaInc every frame. Starting at 255 with a step of 10, it runs 245, 235 ... 5, -5,
        /// then back up 5, 15 ... 255, so it spans -5 to 255.
        /// </summary>
        public int alpha = 255;
        public int alphaInc = 10;
        /// <summary>
        /// Selects the variant inside a world. Draw treats values up to 3 as one group and tests 4
        /// to 10 one by one; world 4 also groups every value from 8 up.
        /// </summary>
        public int enemyType = 1;
        /// <summary>
        /// Draw handles 0, 1 and 2 together, plus 3, 4 and 5. Any other value draws nothing and
        /// leaves the speed unchanged.
        /// </summary>
        public byte world = 1;
        /// <summary>
        /// Vertical direction of the world-3 type-4 bounce in Update: +1 moves toward larger Y, -1
        /// toward smaller Y.
        /// </summary>
        public int spiderInc = 1;
        /// <summary>
        /// Angle in radians passed to the rotating sprites. Update lowers it by 0.1 per frame while
        /// isRotating is set.
        /// </summary>
        public float rotation = 0;
        /// <summary>
        /// isFacing mirrors the cop and archer sprites, and for type 10 and the world-4 book it
        /// switches from waiting to active. alternateSprite is the two-frame animation flag toggled
        /// by Update's countdown.
        /// </summary>
        public bool isRotating = false, isFacing = false, alternateSprite = false;
        public Texture2D Shadow, WhiteShadow;
        public Vector2 Position;
        /// <summary>
        /// Hit, Slow and fast are read by Draw, and Hit and Slow by the spider bounce, to choose
        /// speed and sprite. Within this class Hit and Slow are only ever cleared, by Initialize.
        /// </summary>
        public bool Hit = false;
        public bool Slow = false, fast = false;
        /// <summary>
        /// Returns the rock texture's size whatever type is drawn, so it throws a
        /// NullReferenceException until Initialize has loaded enemyRock.
        /// </summary>
        public int Width
        {
            get { return enemyRock.Width; }
        }

        public int Height
        {
            get { return enemyRock.Height; }
        }

        /// <summary>
        /// Pixels per frame subtracted from Position.X in Update. Initialize seeds it from the
        /// speed argument, but most Draw branches overwrite it every frame. The argument therefore
        /// only matters until the first Draw, or for combinations Draw does not cover.
        /// </summary>
        float enemyMoveSpeed;
        /// <summary>
        /// Stored by Initialize and not read anywhere in this class.
        /// </summary>
        public int Tier;

        /// <summary>
        /// Cleared by Update once the object is far enough left or out of health. Only Initialize
        /// sets it back to true.
        /// </summary>
        public bool Active;
        /// <summary>
        /// Initialize fixes Health, Damage and Value at 10, 100 and 100. Only Health is read here:
        /// at 0 or less it deactivates the object.
        /// </summary>
        public int Health;
        public int Damage;
        public int Value;


        /// <summary>
        /// Loads every texture regardless of type, then copies the arguments into state and resets
        /// Hit, Slow, isFacing, rotation and the stats. It must run before Width, Height, Update or
        /// Draw are used. alpha, alphaInc, effectTimer, spiderInc, fast and alternateSprite keep
        /// whatever values they already had.
        /// </summary>
        public void Initialize(ContentManager content, Vector2 position, bool isRotate, float speed, int tier, int Type, byte World,int dis)
        {
            // Default toggle period: with 80, alternateSprite flips every 81 Update calls unless
            // Update replaces the limit.
            effectLimit = 80;
            enemyRock = content.Load<Texture2D>("rock");
            target = content.Load<Texture2D>("target");
            enemyRocket = content.Load<Texture2D>("rocket");
            enemyPirate = content.Load<Texture2D>("pirate");
            enemyLaser = content.Load<Texture2D>("laserTrap");
            enemyLaser2 = content.Load<Texture2D>("laserTrap2");

            enemyHole = content.Load<Texture2D>("hole");

            enemyCop = content.Load<Texture2D>("stickCop");
            sethcop = content.Load<Texture2D>("cameocop");
            enemyArcher = content.Load<Texture2D>("stickArcher");
            enemyCop2 = content.Load<Texture2D>("stickCop2");
            enemyTrap = content.Load<Texture2D>("trap");
            enemyTrap2 = content.Load<Texture2D>("trap2");
            enemyFire = content.Load<Texture2D>("fire");
            enemyCannon = content.Load<Texture2D>("cannon2");
            enemyCannon2 = content.Load<Texture2D>("cannon3");
            enemyBarrel = content.Load<Texture2D>("barrel");
            enemyBook = content.Load<Texture2D>("book2");
            enemyBook3 = content.Load<Texture2D>("book3");
            enemyBook4 = content.Load<Texture2D>("book4");
            enemyShroom = content.Load<Texture2D>("shroom2");
            enemyShroom2 = content.Load<Texture2D>("shroom3");
            enemyCrab = content.Load<Texture2D>("crabby");
            enemyCrab2 = content.Load<Texture2D>("crabby2");
            enemyFire2 = content.Load<Texture2D>("fire2");

            enemyBlob = content.Load<Texture2D>("stickCop");

            enemyGhost = content.Load<Texture2D>("ghost");
            enemyGhost2 = content.Load<Texture2D>("ghost2");

            enemyPump = content.Load<Texture2D>("pumpkin");

            enemyShip = content.Load<Texture2D>("pirateShip");

            enemyLeaf = content.Load<Texture2D>("leaf");
            enemyLeaf2 = content.Load<Texture2D>("leaf2");
            enemyPlant = content.Load<Texture2D>("plant");
            enemyPlant2 = content.Load<Texture2D>("plant2");

            enemySpider = content.Load<Texture2D>("stickSpider");
            enemySpider2 = content.Load<Texture2D>("stickSpider2");
            enemySpiderbg = content.Load<Texture2D>("fgWeb");
            enemyBat = content.Load<Texture2D>("stickBat");

            enemyRobot = content.Load<Texture2D>("robby");
            enemyRobot2 = content.Load<Texture2D>("robby2");

            enemySpikes = content.Load<Texture2D>("spikes");
            enemySpikesDown = content.Load<Texture2D>("spikes3");

            // Shadow is drawn under most moving types. WhiteShadow is drawn only under the world-3
            // fire.
            Shadow = content.Load<Texture2D>("shadow");
            WhiteShadow = content.Load<Texture2D>("whiteshadow");


            // world and Type choose every branch in Update and Draw. A pair that no branch matches
            // loads normally but draws nothing.
            world = World;
            enemyMoveSpeed = speed;
            enemyType = Type;
            distance = dis;
            Position = position;
            isFacing = false;

            Tier = tier;
            Hit = false;
            Slow = false;
            Active = true;

            isRotating = isRotate;

            rotation = 0;


            Health = 10;
            Damage = 100;
            Value = 100;

        }

        /// <summary>
        /// Advances one frame. It pulses alpha, picks the animation period for this world/type,
        /// moves the object, spins it, and deactivates it once it is far left or out of health.
        /// Movement uses enemyMoveSpeed as last set by Draw.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Turns the direction at or past either end before stepping. Because the check comes
            // before the step, alpha overshoots by one step (down to -5) before it turns back up.
            if(alpha <= 0 || alpha >= 255)
            {
                alphaInc *= -1;
            }

            // These effectLimit assignments run in order and later matches win. For example, world
            // 5 type 5 first gets 200 and then 20. None of them restores 80, so a world 1–2 object
            // that was once Slow keeps 120 after Slow clears.
            if(world <= 2 && Slow)
            {
                effectLimit = 120;
            }

            if(world == 5)
            {
                effectLimit = 200;
            }

            if(world == 5 && enemyType == 5)
            {
                effectLimit = 20;
            }

            if(world == 2 && enemyType == 5)
            {
                effectLimit = 10;
            }

            if(world == 3 && enemyType <= 3)
            {
                effectLimit = 10;
            }

            alpha += alphaInc;  

            if(world == 4 && (enemyType == 5 || enemyType == 7))
            {
                effectLimit = 20;
            }

            // World-3 type 4 bounces between Y 0 and 500 while drifting left. Its animation period
            // is also set to 10 here.
            if(world == 3 && enemyType == 4)
            {
                effectLimit = 10;

                // Past either bound the direction flips and the object steps back once. For
                // example, Y 501 with spiderInc 1 becomes spiderInc -1 and Y 499, then the normal
                // step below takes it to 497. This step-back runs even when Hit is set.
                if(Position.Y < 0 || Position.Y > 500)
                {
                    spiderInc *= -1;
                    Position.Y += spiderInc * 2;
                }

                // A hit spider stops moving vertically. Slow halves the step from 2 pixels to 1.
                if (Hit == false)
                {
                    if (Slow == false)
                    {
                        Position.Y += spiderInc * 2;
                    }

                    else
                    {
                        Position.Y += spiderInc;
                    }       
                }


            


            }

            // Applies to every type, including a waiting type 10 whose Draw has set the speed to
            // 0.
            Position.X -= enemyMoveSpeed;

            // Only the draws that pass rotation use this angle: rock, barrel, leaves and pumpkin.
            // A barrel clears isRotating in Draw once hit, which freezes the angle where it was.
            if (isRotating == true)
            {
                rotation -= .1f;
            }


            


            // Countdown example: with effectLimit 10 the timer goes from 10 down to 0 over ten
            // calls. The next call reloads it and flips alternateSprite, so the flag changes every
            // 11 calls.
            if (effectTimer > 0)
            {
                effectTimer--;
            }

            else
            {
                effectTimer = effectLimit;

                if (alternateSprite == true)
                {
                    alternateSprite = false;
                }
                else
                {
                    alternateSprite = true;
                }
            }


            // Once deactivated, nothing here reactivates the object except a new Initialize.
            if (Position.X < -250 || Health <= 0)
            {
                Active = false;
            }


        }

        /// <summary>
        /// Draws the sprite set for the current world and type and sets enemyMoveSpeed for the next
        /// Update. The branches are separate ifs, but each world/type pair matches at most one of
        /// them. Unmatched pairs draw nothing and keep the previous speed. Most calls use half the
        /// rock texture's size as the origin, whatever texture is drawn. Spikes, lasers and the
        /// target draw from their top-left corner instead.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            // Worlds 0, 1 and 2 share this block, because world is a byte and the test is <= 2.
            if (world <= 2)
            {
                // Types 3 and below are the walking cop. fast raises the speed from the default 2
                // to 8 pixels per frame.
                if (enemyType <= 3)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);

                    // Inside either open window of distance, the alternate cop sprite is drawn at
                    // 80% scale instead of the regular one. For example, 450 and 1200 qualify, but
                    // 470 and 1400 do not.
                    if ((distance > 1000 && distance <1400) || (distance > 400 && distance < 470))
                    {
                        // isFacing only mirrors the sprite; position and origin stay the same.
                        if (isFacing == true)
                        {
                            spriteBatch.Draw(sethcop, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), .8f, SpriteEffects.FlipHorizontally, 1f);
                        }
                        else
                        {
                            spriteBatch.Draw(sethcop, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), .8f, SpriteEffects.None, 1f);
                        }
                    }

                    else
                    {
                        if (isFacing == true)
                        {
                            spriteBatch.Draw(enemyCop, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.FlipHorizontally, 1f);
                        }
                        else
                        {
                            spriteBatch.Draw(enemyCop, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        }
                    }
                }

                // Floor trap drawn 53 pixels below Position. It switches to its second sprite once
                // Hit.
                if (enemyType == 6)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    if (Hit == true)
                    {
                        spriteBatch.Draw(enemyTrap2, new Vector2(Position.X, Position.Y + 53), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }

                    else
                    {
                        spriteBatch.Draw(enemyTrap, new Vector2(Position.X, Position.Y + 53), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }

                }

                // Second cop sprite with the same speed rule and shadow as the lower types, but
                // without the distance variant.
                if (enemyType == 7)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);


                    if (isFacing == true)
                    {
                        spriteBatch.Draw(enemyCop2, new Vector2(Position.X, Position.Y-20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.FlipHorizontally, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(enemyCop2, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }


                }

                // Waits, then launches. While isFacing is false it stands still at speed 0, and
                // only a target marker is drawn at X 0 on its row. Once isFacing is set it flies
                // at 9 (3 when Slow). After Hit nothing is drawn and the last speed is kept.
                if (enemyType == 10)
                {
                    if (Hit == false)
                    {
                        if (isFacing == false)
                        {
                            enemyMoveSpeed = 0;
                            spriteBatch.Draw(target, new Vector2(0, Position.Y - 20), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                        }

                        else
                        {
                            alternateSprite = false;

                            if (Slow == false)
                            {
                                enemyMoveSpeed = 9;
                            }
                            else
                            {
                                enemyMoveSpeed = 3;
                            }

                            spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                            spriteBatch.Draw(enemyRocket, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        }
                    }

                }

                // Laser drawn from its top-left corner 45 pixels above Position, switching between
                // two sprites as alternateSprite flips.
                if (enemyType == 9)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    if (alternateSprite == true)
                    {
                        spriteBatch.Draw(enemyLaser2, new Vector2(Position.X, Position.Y - 45), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                    }

                    else
                    {
                        spriteBatch.Draw(enemyLaser, new Vector2(Position.X, Position.Y - 45), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                    }
                   
                    
                }

                // Rolling barrel. It moves at 5 pixels per frame (3 when Slow) until hit, then at
                // 2, and its spin stops.
                if (enemyType == 8)
                {
                    if (Hit == false)
                    {
                        if (Slow == false)
                        {
                            enemyMoveSpeed = 5;
                        }

                        else
                        {
                            enemyMoveSpeed = 3;
                        }
                    }

                    else
                    {
                        enemyMoveSpeed = 2;
                        isRotating = false;

                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyBarrel, new Vector2(Position.X, Position.Y), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                }

                // Robot at 4 (3 when Slow), ignoring fast. Its frames alternate every 11 Updates
                // in world 2, and otherwise at 80 or, once Slow, 120.
                if (enemyType == 5)
                {
                    if (Slow == false)
                    {
                        enemyMoveSpeed = 4;
                    }

                    else
                    {
                        enemyMoveSpeed = 3;
                    }

                    if (alternateSprite == true)
                    {
                        spriteBatch.Draw(enemyRobot, new Vector2(Position.X, Position.Y - 5), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }

                    else
                    {
                        spriteBatch.Draw(enemyRobot2, new Vector2(Position.X, Position.Y - 5), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                }

                // Floor spikes drawn from their top-left corner. They cycle between up and down
                // until hit, then stay down.
                if (enemyType == 4)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    if (Hit == false)
                    {
                        if (alternateSprite == true)
                        {
                            spriteBatch.Draw(enemySpikesDown, new Vector2(Position.X, Position.Y), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                        }

                        else
                        {
                            spriteBatch.Draw(enemySpikes, new Vector2(Position.X, Position.Y), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                        }
                    }

                    else
                    {
                        spriteBatch.Draw(enemySpikesDown, new Vector2(Position.X, Position.Y), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                    }
                }
            }


            // The world-3 animation period is 10 for types up to 3 and for type 4, and otherwise
            // stays at Initialize's 80.
            if (world == 3)
            {
                // Types 7 and 10 are both the rock here, moving at 6 (3 when Slow). It spins only
                // if isRotating was passed to Initialize.
                if ((enemyType == 7) || (enemyType == 10))
                {
                    if (Slow == false)
                    {
                        enemyMoveSpeed = 6;
                    }

                    else
                    {
                        enemyMoveSpeed = 3;
                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyRock, new Vector2(Position.X, Position.Y - 20), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);

                }

                // Hole drawn 53 pixels below Position, with no shadow.
                if (enemyType == 8)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                  
                    
                    spriteBatch.Draw(enemyHole, new Vector2(Position.X, Position.Y + 53), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);

                }

                

                // Archer, mirrored while isFacing is set.
                if (enemyType == 9)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);

                    if (isFacing == true)
                    {
                        spriteBatch.Draw(enemyArcher, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.FlipHorizontally, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(enemyArcher, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                }

              
                
                // The web is drawn at Y 0 with only a horizontal origin, so it stays at the top
                // while the spider body follows Position.Y from Update's bounce.
                if (enemyType == 4)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    spriteBatch.Draw(enemySpiderbg, new Vector2(Position.X+17, 0), null, Color.White, 0f, new Vector2(Width / 2,0 ), 1f, SpriteEffects.None, 1f);

                    if (alternateSprite == true)
                    {
                        spriteBatch.Draw(enemySpider, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(enemySpider2, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                }

                // Same spike behaviour as world 0–2 type 4: cycling until hit, then down.
                if (enemyType == 5)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    if (Hit == false)
                    {
                        if (alternateSprite == true)
                        {
                            spriteBatch.Draw(enemySpikesDown, new Vector2(Position.X, Position.Y), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                        }

                        else
                        {
                            spriteBatch.Draw(enemySpikes, new Vector2(Position.X, Position.Y), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                        }
                    }

                    else
                    {
                        spriteBatch.Draw(enemySpikesDown, new Vector2(Position.X, Position.Y), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                    }
                }

                // Leaf cluster: three shadows and four leaves at fixed offsets up to 80 pixels
                // left of Position, all sharing one rotation. It moves at 7 (3 when Slow).
                if (enemyType == 6)
                {
                    if (Slow == false)
                    {
                        enemyMoveSpeed = 7;
                    }

                    else
                    {
                        enemyMoveSpeed = 3;
                    }


                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 60, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 30, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);

                    spriteBatch.Draw(enemyLeaf, new Vector2(Position.X, Position.Y - 20), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyLeaf, new Vector2(Position.X - 80, Position.Y - 30), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyLeaf2, new Vector2(Position.X - 20, Position.Y - 20), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyLeaf2, new Vector2(Position.X - 50, Position.Y - 5), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                }

                // Fire moving at 8 (3 when Slow) over the white shadow, with its frames switching
                // every 11 Updates.
                if (enemyType <= 3)
                {
                    if (Slow == false)
                    {
                        enemyMoveSpeed = 8;
                    }

                    else
                    {
                        enemyMoveSpeed = 3;
                    }

                    spriteBatch.Draw(WhiteShadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);

                    if (alternateSprite == true)
                    {
                        spriteBatch.Draw(enemyFire, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(enemyFire2, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                }



            }

            // The world-5 animation period is 200 from Update, except 20 for type 5.
            if (world == 5)
            {
                // Pirate, always drawn mirrored.
                if (enemyType <= 3)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyPirate, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.FlipHorizontally, 1f);
                }

                if (enemyType == 6)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    if (Hit == true)
                    {
                        spriteBatch.Draw(enemyTrap2, new Vector2(Position.X, Position.Y + 53), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }

                    else
                    {
                        spriteBatch.Draw(enemyTrap, new Vector2(Position.X, Position.Y + 53), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                }

                if (enemyType == 7)
                {
                    if (Slow == false)
                    {
                        enemyMoveSpeed = 6;
                    }

                    else
                    {
                        enemyMoveSpeed = 3;
                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyRock, new Vector2(Position.X, Position.Y - 20), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);

                }

                // Same wait-then-launch rocket as in worlds 0–2, except that alternateSprite is
                // left alone here.
                if (enemyType == 10)
                {
                    if (Hit == false)
                    {
                        if (isFacing == false)
                        {
                            enemyMoveSpeed = 0;
                            spriteBatch.Draw(target, new Vector2(0, Position.Y - 20), null, Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                        }

                        else
                        {
                            if (Slow == false)
                            {
                                enemyMoveSpeed = 9;
                            }
                            else
                            {
                                enemyMoveSpeed = 3;
                            }

                            spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                            spriteBatch.Draw(enemyRocket, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        }
                    }

                }

                // Ghost moving at 3 (2 when Slow). An opaque base sprite is drawn first, then a
                // second sprite on top tinted by the pulsing alpha, so the top layer fades in and
                // out. Once hit, nothing is drawn.
                if (enemyType == 9)
                {
                    if (Hit == false)
                    {
                        if (Slow == false)
                        {
                            enemyMoveSpeed = 3;
                        }

                        else
                        {
                            enemyMoveSpeed = 2;
                        }

                        spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(enemyGhost2, new Vector2(Position.X, Position.Y - 30), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(enemyGhost, new Vector2(Position.X, Position.Y - 30), null, new Color(alpha, alpha, alpha, alpha), 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }


                }

                // Crab at a fixed 2 pixels per frame, drawn at 70% scale 20 pixels below Position.
                // Its frames alternate on Update's period of 20.
                if (enemyType == 5)
                {
                    enemyMoveSpeed = 2;

                    if (alternateSprite == true)
                    {
                        spriteBatch.Draw(enemyCrab, new Vector2(Position.X, Position.Y + 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), .7f, SpriteEffects.None, 1f);
                    }

                    else
                    {
                        spriteBatch.Draw(enemyCrab2, new Vector2(Position.X, Position.Y + 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), .7f, SpriteEffects.None, 1f);
                    }
                }

                // Same barrel rule as in worlds 0–2: slower and no longer spinning once hit.
                if (enemyType == 8)
                {
                    if (Hit == false)
                    {
                        if (Slow == false)
                        {
                            enemyMoveSpeed = 5;
                        }

                        else
                        {
                            enemyMoveSpeed = 3;
                        }
                    }

                    else
                    {
                        enemyMoveSpeed = 2;
                        isRotating = false;

                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyBarrel, new Vector2(Position.X, Position.Y), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                }

                // Cannon. Its second frame is shifted 18 pixels right and alternates on the
                // 200-call period.
                if (enemyType == 4)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    if (alternateSprite == true)
                    {
                        spriteBatch.Draw(enemyCannon2, new Vector2(Position.X +18, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(enemyCannon, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }

                }
            }

            // In world 4, Update sets the animation period to 20 for types 5 and 7 and leaves the
            // rest at 80.
            if (world == 4)
            {
                // Ghost for types up to 3, drawn like world 5 type 9. Once hit it disappears, and
                // the speed stays at its last value.
                if (enemyType <= 3)
                {
                    if (Hit == false)
                    {
                        
                        if (Slow == false)
                        {
                            enemyMoveSpeed = 3;
                        }

                        else
                        {
                            enemyMoveSpeed = 2;
                        }

                        
                        spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(enemyGhost2, new Vector2(Position.X, Position.Y - 30), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(enemyGhost, new Vector2(Position.X, Position.Y - 30), null, new Color(alpha, alpha, alpha, alpha), 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                        
                }

                // Pumpkin at 6 (3 when Slow), drawn with the shared rotation.
                if (enemyType == 4)
                {
                    if (Slow == false)
                    {
                        enemyMoveSpeed = 6;
                    }

                    else
                    {
                        enemyMoveSpeed = 3;
                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyPump, new Vector2(Position.X, Position.Y - 20), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                }

                // Same leaf cluster and speeds as world 3 type 6.
                if (enemyType == 6)
                {
                    if (Slow == false)
                    {
                        enemyMoveSpeed = 7;
                    }

                    else
                    {
                        enemyMoveSpeed = 3;
                    }

                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 60, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 30, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);

                    spriteBatch.Draw(enemyLeaf, new Vector2(Position.X, Position.Y - 20), null, Color.White, rotation, new Vector2(Width / 2, Height/2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyLeaf, new Vector2(Position.X-80, Position.Y - 30), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyLeaf2, new Vector2(Position.X-20, Position.Y-20), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyLeaf2, new Vector2(Position.X-50, Position.Y - 5), null, Color.White, rotation, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                }

                // Mushroom for every type from 8 up: a base sprite with a pulsing-alpha overlay,
                // over a shadow raised 5 pixels.
                if (enemyType >= 8)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }
                    spriteBatch.Draw(Shadow, new Vector2(Position.X - 8, Position.Y - 5), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyShroom, new Vector2(Position.X, Position.Y), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(enemyShroom2, new Vector2(Position.X, Position.Y), null, new Color(alpha, alpha, alpha, alpha), 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                }

                // While isFacing is set and the book is not hit, it animates between two sprites
                // over a shadow. Otherwise a single sprite is drawn 8 pixels to the right, with no
                // shadow.
                if (enemyType == 7)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    if(isFacing == true && Hit == false)
                    {
                        spriteBatch.Draw(Shadow, new Vector2(Position.X - 2, Position.Y- 4), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        if(alternateSprite == true)
                        {
                            spriteBatch.Draw(enemyBook3, new Vector2(Position.X, Position.Y -20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        }
                        else
                        {
                            spriteBatch.Draw(enemyBook4, new Vector2(Position.X, Position.Y -20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        }
                       
                    }

                    else
                    {
                        spriteBatch.Draw(enemyBook, new Vector2(Position.X + 8, Position.Y - 4), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }

                }

                // The plant alternates frames while not hit, and holds its second frame once hit.
                if (enemyType == 5)
                {
                    if (fast == true)
                    {
                        enemyMoveSpeed = 8;
                    }
                    else
                    {
                        enemyMoveSpeed = 2;
                    }

                    if (Hit == false)
                    {
                        if (alternateSprite == true)
                        {
                            spriteBatch.Draw(enemyPlant2, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        }

                        else
                        {
                            spriteBatch.Draw(enemyPlant, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                        }
                        
                    }

                    else
                    {
                        spriteBatch.Draw(enemyPlant2, new Vector2(Position.X, Position.Y - 20), null, Color.White, 0f, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1f);
                    }
                }
            }

            
        }


    }
}
