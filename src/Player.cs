/*
 * Holds one player's state and draws it each frame in one of two forms: a walking figure built
 * from layered body, eye and status animations, or a bobbing ghost tinted by its Order. Initialize
 * must run before Update or Draw, because it loads every texture and stores the caller's
 * animations, which Width, Height and both per-frame methods read. Update counts down the lunge
 * and effect timers, clears timed status flags when they expire, moves the animations to Position
 * and sets their colours. Draw then chooses which sprites to show from those flags and from Skin.
 * Reset restores the status flags without reloading content or touching Position, Tier or Score.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Shooter
{
    class Player
    {
        public string myName = "player";

        /// <summary>
        /// Created here rather than supplied by the caller. Draw swaps its sprite strip according
        /// to Skin, and Update places it 10 pixels above Position so the skin overlay sits higher
        /// than the other layers.
        /// </summary>
        Animation WalkerAnimation = new Animation();
        /// <summary>
        /// Drawn only while speedup is set and the player faces left or right, and always before
        /// the body so it appears underneath it.
        /// </summary>
        Animation FastAnimation = new Animation();

        private SpriteFont font;

        /// <summary>
        /// These six animations come from the caller of Initialize. Update repositions and
        /// recolours them every frame, and Width and Height read PlayerAnimation's frame size.
        /// </summary>
        public Animation PlayerAnimation;
        public Animation LookAnimation;
        public Animation LookUpAnimation;
        public Animation LookDownAnimation;
        public Animation StickyAnimation;
        public Animation StarsAnimation;

        /// <summary>
        /// Initialize picks this texture from Order. Draw uses it for the ghost body and for the
        /// fading copies that trail behind a lunge.
        /// </summary>
        Texture2D ghost; //yellow = 0, green = 1, red = 2, blue = 3
        Texture2D shadow;
        Texture2D ghost2;
        Texture2D plasm;
        Texture2D ooze;
        Texture2D magnet;
        Texture2D zap;
        Texture2D zap2;
        Texture2D walker;
        Texture2D fast;
        Texture2D sissy;
        Texture2D me;
        Texture2D traci;
        Texture2D seth;
        Texture2D mike;
        Texture2D al;
        Texture2D cop;
        Texture2D robin;
        Texture2D pi;
        Texture2D mickey;
        Texture2D pumpkin;
        Texture2D body;
        Texture2D explosion;
        Texture2D body2;
        Texture2D crown;
        Texture2D pressX;


        /// <summary>
        /// Loaded from the same asset as the private shadow field. This one sits under the walking
        /// figure, while the private one sits under the ghost.
        /// </summary>
        public Texture2D Shadow;

        public bool ghostMode = false;

        /// <summary>
        /// Update adds one per call until it reaches 100 and then holds it there.
        /// </summary>
        public int delay = 0;

        /// <summary>
        /// Counts Update calls between ghost bob steps and wraps to 0 whenever it reaches 5.
        /// </summary>
        public int delay2 = 0;

        /// <summary>
        /// Set to 300 by a lunge. In ghost mode it drops by one per Update and is copied into
        /// effectTimer, so timed effects end when the lunge countdown ends. Example: 300 becomes
        /// 299, effectTimer is set to 299, and the later decrement leaves it at 298.
        /// </summary>
        public int lungeTime = 500;

        /// <summary>
        /// Cleared whenever effectTimer2 is at or below 0. While it is set, Draw shows the
        /// flickering shock sprite in place of the figure and skips the skin overlay.
        /// </summary>
        public bool shocked = false;
        /// <summary>
        /// A one-shot request. The next Update consumes it by restarting lungeTime and the trail
        /// alpha, then clears it.
        /// </summary>
        public bool lunge = false;
        /// <summary>
        /// Draw clears both look flags at its end, so callers must set them again before every Draw
        /// to keep showing the up or down sprite.
        /// </summary>
        public bool LookUp = false;
        public bool LookDown = false;
        public bool blowup = false;
        /// <summary>
        /// Draw uses faceLeft to flip every animation and to mirror the ghost and magnet. faceRt is
        /// read only to decide whether the fast animation is drawn.
        /// </summary>
        public bool faceLeft = false;
        public bool faceRt = false;
        /// <summary>
        /// While false, the press-X prompt is drawn over the crown.
        /// </summary>
        public bool pressedX = false;
        /// <summary>
        /// Explosion fade. It starts at 255 and loses 5 on each Draw. That gives 51 drawn frames,
        /// from 250 down to 0 after drawing, before the next Draw resets it. Meanwhile explodeScale
        /// grows from 0.3 to 5.3.
        /// </summary>
        int eAlphaValue = 255;
        /// <summary>
        /// Step for the crown pulse. It flips sign only after cAlphaValue leaves 0..255. Example:
        /// 255 steps to 260, the next Draw flips the step to -5 and returns to 255, and the clamp
        /// keeps the colour within range.
        /// </summary>
        int incAlphaValue = 5;
        int cAlphaValue = 255;
        /// <summary>
        /// Vertical bob offset for the ghost. It is stepped by yinc2 every fifth Update and
        /// reverses once it reaches 5 or -5, so it stays within -5..5. This gives the ghost shadow
        /// an alpha of 150..250.
        /// </summary>
        int yinc = 0;
        int yinc2 = 1;

        /// <summary>
        /// Initialize overwrites this value. Order 1, 2 or 3 selects green, red or blue, and any
        /// other value keeps yellow.
        /// </summary>
        public byte Order = 1; //  which ghost does this palyer control? //0,1,2,3
        /// <summary>
        /// Reset and effect expiry restore 9. Draw shows the look-up and look-down sprites only
        /// when sticky is false and this equals 9. Otherwise it draws StickyAnimation, using the
        /// ooze strip when sticky and the plasm strip when not.
        /// </summary>
        public byte Ozze = 9; //  how much sticky?
        /// <summary>
        /// Scale of the explosion sprite. It grows by 0.1 per drawn frame and returns to 0.2 when
        /// the explosion ends or on Reset.
        /// </summary>
        float explodeScale = .2f;

        /// <summary>
        /// Selects the walker overlay strip in Draw. Values above 6 also swap LookAnimation to the
        /// second body strip. Ghost mode forces 0, and 0 and 1 match no overlay case.
        /// </summary>
        public byte Skin = 1;

        /// <summary>
        /// Initialize and Reset set this to 300. When it reaches 0, or while invisible, Update
        /// clears freeMove, semiinvisible, sticky, magnetic, slow and speedup and restores Ozze to
        /// 9. A freshly reset player therefore stays semi-transparent with freeMove for about 300
        /// Updates.
        /// </summary>
        public int effectTimer = 0;
        /// <summary>
        /// Second countdown, which governs blind and shocked independently of effectTimer.
        /// </summary>
        public int effectTimer2 = 0;
        /// <summary>
        /// Pulses by alphaInc, which reverses at or beyond 0 or 255. Starting from 255, the value
        /// runs 245, 235 ... 5, -5, 5, 15 ... 255. It drives the shock flicker at 170 and above,
        /// the poison tint and the ghost body colour.
        /// </summary>
        public int alpha = 255;
        /// <summary>
        /// Update resets this to 255 whenever speedup is off. While speedup is on, it becomes the
        /// fast animation's colour on every channel.
        /// </summary>
        public int alphaR = 0;
        /// <summary>
        /// Trail alpha set to 200 by a lunge and reduced by 10 per Update, so the trail lasts 20
        /// Updates. The three trail copies are drawn at this value, 60 less, and 120 less.
        /// </summary>
        public int alphaL = 0;

        /// <summary>
        /// Limits how many Draws show the crown while tagged, dropping by one each time. Nothing in
        /// this class raises it again.
        /// </summary>
        public int alphait = 255;
        public int alphaInc = 10;

        public int Inventory = 0;  // which object is being held?   0 = nothing

        public bool trigger_ladder_up = false;
        public bool trigger_ladder_down = false;

        public bool invisible = false;
        public bool semiinvisible = false;
        public bool freeMove = false;

        public bool opendoor = false;
        public bool blind = false;
        public bool slow = false;
        public bool tagged = false;
        public bool sticky = false;
        public bool speedup = false;
        public bool poisoned = false;
        public bool confused = false;
        public bool magnetic = false;

        /// <summary>
        /// Update forces this false whenever the player is not Active.
        /// </summary>
        public bool signedIn = false;

        

        public Vector2 Position;
        public bool Active;
        public int Tier;
        public int Keys;
        public int Health;
        public int Score;

        /// <summary>
        /// Reads PlayerAnimation, so it only has a value after Initialize. Draw also uses half of
        /// it as the origin for the shadow and magnet sprites.
        /// </summary>
        public int Width
        {
            get { return PlayerAnimation.FrameWidth; }
        }

        public int Height
        {
            get { return PlayerAnimation.FrameHeight; }
        }

        /// <summary>
        /// Returns the status and effect flags to their starting state. Like Initialize, it starts
        /// effectTimer at 300 with semiinvisible and freeMove on. It leaves Position, Order, Skin,
        /// Tier, Score and shocked as they are, and sets Health to 0.
        /// </summary>
        public void Reset()
        {
            ghostMode = false;
            Ozze = 9;
            tagged = false;
            Inventory = 0;
            slow = false;
            magnetic = false;
            explodeScale = .2f;
            confused = false;
            poisoned = false;
            LookUp = false;
            LookDown = false;
            invisible = false;
            semiinvisible = true;
            opendoor = false;
            freeMove = true;
            blind = false;
            sticky = false;
            speedup = false;
            effectTimer = 300;
            effectTimer2 = 0;
            Keys = 0;
            blowup = false;
            eAlphaValue = 255;
            explodeScale = 0.2f;
            signedIn = false;
            Active = true;
            Health = 0;
        }

        /// <summary>
        /// Loads every texture and font this player draws, stores the caller's animations and
        /// applies the same starting status as Reset. Tier, order and position are kept as given,
        /// and playerSpeed is passed to both internal animations.
        /// </summary>
        public void Initialize(ContentManager content, int playerSpeed, Animation lookanimation, Animation lookupanimation, Animation lookdownanimation, Animation stickyanimation, Animation starsanimation, Animation animation, Vector2 position, int tier, byte order)
        {
            font = content.Load<SpriteFont>("gameFont");
            shadow = content.Load<Texture2D>("shadow");

            walker = content.Load<Texture2D>("walker");
            me = content.Load<Texture2D>("me");
            traci = content.Load<Texture2D>("dana");
            sissy = content.Load<Texture2D>("sissy");
            seth = content.Load<Texture2D>("owen");
            mike = content.Load<Texture2D>("kyle");
            al = content.Load<Texture2D>("blake");
            robin = content.Load<Texture2D>("robin");
            cop = content.Load<Texture2D>("cop");
            pi = content.Load<Texture2D>("pi");
            mickey = content.Load<Texture2D>("mick");
            crown = content.Load<Texture2D>("crown");
            fast = content.Load<Texture2D>("fast");
            magnet = content.Load<Texture2D>("magnet");
            pressX = content.Load<Texture2D>("pressx");

            pumpkin = content.Load<Texture2D>("pumphead");
            body2 = content.Load<Texture2D>("stickBod");

            body = content.Load<Texture2D>("stickEyes");
            explosion = content.Load<Texture2D>("myexplosion");

            ghost2 = content.Load<Texture2D>("ghost2");
            ooze = content.Load<Texture2D>("sticky");
            zap = content.Load<Texture2D>("shocked");
            zap2 = content.Load<Texture2D>("shocked2");

            plasm = content.Load<Texture2D>("plasm");
            Shadow = content.Load<Texture2D>("shadow");
            Order = order;

            // Yellow is loaded first as the default. Order 1, 2 or 3 then loads a replacement, so
            // other values keep yellow.
            ghost = content.Load<Texture2D>("ghostYellow");
            if (Order == 1)
            {
                ghost = content.Load<Texture2D>("ghostGreen");
            }
            if (Order == 2)
            {
                ghost = content.Load<Texture2D>("ghostRed");
            }
            if (Order == 3)
            {
                ghost = content.Load<Texture2D>("ghostBlue");
            }

            // Both internal animations start at the origin. Update moves them to Position on its
            // first call.
            WalkerAnimation.Initialize(walker, Vector2.Zero, 115, 90, 8, playerSpeed, Color.White, 1, true, 0);
            FastAnimation.Initialize(fast, Vector2.Zero, 115, 90, 8, playerSpeed, Color.White, 1, true, 0);
            PlayerAnimation = animation;
            LookAnimation = lookanimation;

            LookUpAnimation = lookupanimation;
            LookDownAnimation = lookdownanimation;

            StickyAnimation = stickyanimation;
            StarsAnimation = starsanimation;

            Tier = tier;
            Keys = 0;
            Position = position;
            LookUp = false;
            LookDown = false;
            invisible = false;
            // Semi-transparency and freeMove begin on and last until effectTimer, set below to
            // 300, runs out in Update.
            semiinvisible = true;
            opendoor = false;
            freeMove = true;
            blind = false;
            slow = false;
            magnetic = false;
            Inventory = 0;
            effectTimer = 300;
            Active = true;
            Health = 0;
        }

        /// <summary>
        /// Advances one frame of timers and visual state. The order matters: timers are decremented
        /// before their expiry checks, and colours and positions are set before the animations
        /// update.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Consumes a lunge request by restarting the 300-step lunge countdown and the 200
            // trail alpha.
            if (lunge)
            {
                lungeTime = 300;
                lunge = false;
                alphaL = 200;
            }

            if (alphaL > 0)
            {
                alphaL -= 10;
            }

            if (!speedup)
            {
                alphaR = 255;
            }
            else
            {
                FastAnimation.color = new Color(alphaR, alphaR, alphaR, alphaR);
            }

            // In ghost mode, effectTimer is overwritten each frame from lungeTime, so timed
            // effects are tied to the lunge countdown rather than their own timer.
            if (ghostMode)
            {
                if (lungeTime > 0)
                {
                    lungeTime--;
                }
                effectTimer = lungeTime;


                // Bob step: the direction flips at the ends of the range before stepping, so yinc
                // turns around at 5 or -5 instead of running past it.
                if (delay2 == 5)
                {
                    if (yinc <= -5 || yinc >= 5)
                    {
                        yinc2 *= -1;
                    }
                    delay2 = 0;
                    yinc += yinc2;
                }
                delay2++;

            }

            // Triangle pulse for alpha. Because the check comes before the add, the value can dip
            // to -5 before climbing again.
            if (alpha <= 0 || alpha >= 255)
            {
                alphaInc *= -1;
            }
            alpha += alphaInc;

            if (delay < 100)
            {
                delay++;
            }

            if (!Active)
            {
                signedIn = false;
            }

            if (effectTimer > 0)
            {
                effectTimer--;
            }

            // Invisibility clears these effects on every frame, not only when the timer expires,
            // so they cannot coexist with invisible.
            if (effectTimer <= 0 || invisible)
            {
                Ozze = 9;
                freeMove = false;
                semiinvisible = false;
                sticky = false;
                magnetic = false;
                slow = false;
                speedup = false;
            }

            if (effectTimer2 > 0)
            {
                effectTimer2--;
            }

            // Blindness and shock end together when the second timer is exhausted.
            if (effectTimer2 <= 0)
            {
                blind = false;
                shocked = false;
            }

            // The walker overlay is lifted 10 pixels above Position, and all other layers sit
            // exactly on it.
            PlayerAnimation.Position = Position;
            LookAnimation.Position = Position;
            LookUpAnimation.Position = Position;
            LookDownAnimation.Position = Position;
            StickyAnimation.Position = Position;
            StarsAnimation.Position = Position;
            WalkerAnimation.Position = new Vector2(Position.X, Position.Y - 10);
            FastAnimation.Position = Position;

            //transparency
            if (invisible || semiinvisible)
            {
                // Body layers fade to alpha 20, while the stars and walker overlay stay opaque.
                // The invisible check runs second, so it wins when both flags are set.
                if (semiinvisible)
                {
                    PlayerAnimation.color = new Color(255, 255, 255, 20);
                    LookAnimation.color = new Color(255, 255, 255, 20);
                    LookUpAnimation.color = new Color(255, 255, 255, 20);
                    LookDownAnimation.color = new Color(255, 255, 255, 20);
                    StickyAnimation.color = new Color(255, 255, 255, 20);
                    StarsAnimation.color = new Color(255, 255, 255, 255);
                    WalkerAnimation.color = new Color(255, 255, 255, 255);
                }
                if (invisible)
                {
                    PlayerAnimation.color = new Color(0, 0, 0, 0);
                    LookAnimation.color = new Color(0, 0, 0, 0);
                    LookUpAnimation.color = new Color(0, 0, 0, 0);
                    LookDownAnimation.color = new Color(0, 0, 0, 0);
                    StickyAnimation.color = new Color(0, 0, 0, 0);
                    StarsAnimation.color = new Color(0, 0, 0, 0);
                    WalkerAnimation.color = new Color(0, 0, 0, 0);
                }
            }
            else
            {
                // The normal state restores every layer to opaque white, undoing any earlier
                // transparency.
                PlayerAnimation.color = new Color(255, 255, 255, 255);
                LookAnimation.color = new Color(255, 255, 255, 255);
                LookUpAnimation.color = new Color(255, 255, 255, 255);
                LookDownAnimation.color = new Color(255, 255, 255, 255);
                StickyAnimation.color = new Color(255, 255, 255, 255);
                StarsAnimation.color = new Color(255, 255, 255, 255);
                WalkerAnimation.color = new Color(255, 255, 255, 255);

                // Poison tints the eye layers green by lowering the red, blue and alpha channels
                // with the pulsing alpha.
                if (poisoned)
                {
                    LookAnimation.color = new Color(alpha, 255, alpha, alpha);
                    LookUpAnimation.color = new Color(alpha, 255, alpha, alpha);
                    LookDownAnimation.color = new Color(alpha, 255, alpha, alpha);
                }
            }

            // Every animation advances each frame, even those Draw will skip, so their frames stay
            // in step.
            PlayerAnimation.Update(gameTime);
            LookAnimation.Update(gameTime);
            LookUpAnimation.Update(gameTime);
            LookDownAnimation.Update(gameTime);
            StickyAnimation.Update(gameTime);
            StarsAnimation.Update(gameTime);

            WalkerAnimation.Update(gameTime);
            FastAnimation.Update(gameTime);

        }

        /// <summary>
        /// Draws the text twice: first in black, one pixel down and to the right, then in the
        /// requested colour on top, giving a drop shadow.
        /// </summary>
        void DrawShadowedString(SpriteBatch spriteBatch, SpriteFont font, string value, Vector2 position, Color color)
        {
            spriteBatch.DrawString(font, value, position + new Vector2(1.0f, 1.0f), Color.Black);
            spriteBatch.DrawString(font, value, position, color);
        }

        /// <summary>
        /// Draws the layers in back-to-front order: fast streak, then either the figure or the
        /// ghost, then the crown, then the skin overlay. It also consumes the look flags and the
        /// blowup and crown counters.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            if (faceLeft)
            {
                PlayerAnimation.flip = true;
                LookAnimation.flip = true;
                LookUpAnimation.flip = true;
                LookDownAnimation.flip = true;
                StickyAnimation.flip = true;
                StarsAnimation.flip = true;
                WalkerAnimation.flip = true;
                FastAnimation.flip = true;
            }
            else
            {
                PlayerAnimation.flip = false;
                LookAnimation.flip = false;
                LookUpAnimation.flip = false;
                LookDownAnimation.flip = false;
                StickyAnimation.flip = false;
                StarsAnimation.flip = false;
                WalkerAnimation.flip = false;
                FastAnimation.flip = false;
            }

            // Drawn first so the body layers cover it.
            if (speedup && (faceLeft || faceRt))
            {
                FastAnimation.Draw(spriteBatch);
            }

            if (!ghostMode)
            {
                if (!invisible)
                {
                    // While shocked, the whole figure is replaced by two shock frames, chosen by
                    // whether the pulsing alpha is at least 170.
                    if (shocked)
                    {
                        if (alpha >= 170)
                        {
                            spriteBatch.Draw(zap, new Vector2(Position.X, Position.Y), null, Color.White, 0, new Vector2(zap.Width / 2, zap.Height / 2), 1f, SpriteEffects.None, 1);
                        }
                        else
                        {
                            spriteBatch.Draw(zap2, new Vector2(Position.X, Position.Y), null, Color.White, 0, new Vector2(zap.Width / 2, zap.Height / 2), 1f, SpriteEffects.None, 1);
                        }
                    }
                    else
                    {
                        // The shadow offset depends on facing, so it stays under the feet when the
                        // sprite is mirrored.
                        if (faceLeft)
                        {
                            spriteBatch.Draw(Shadow, new Vector2(Position.X + 20, Position.Y + 22), null, Color.White, 0, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1);
                        }
                        else
                        {
                            spriteBatch.Draw(Shadow, new Vector2(Position.X - 4, Position.Y + 22), null, Color.White, 0, new Vector2(Width / 2, Height / 2), 1f, SpriteEffects.None, 1);
                        }
                        PlayerAnimation.Draw(spriteBatch);
                        // The body strip is reassigned on every Draw, so a Skin above 6 switches
                        // to the second strip only while Skin stays above 6.
                        LookAnimation.spriteStrip = body;
                        if (Skin > 6)
                        {
                            LookAnimation.spriteStrip = body2;
                        }

                        LookAnimation.Draw(spriteBatch);
                        // Looking up or down is shown only in the unslimed state. Otherwise the
                        // sticky layer takes its place.
                        if (!sticky && Ozze == 9)
                        {
                            if (LookUp)
                            {
                                LookUpAnimation.Draw(spriteBatch);
                            }
                            if (LookDown)
                            {
                                LookDownAnimation.Draw(spriteBatch);
                            }
                        }
                        else
                        {
                            if (sticky)
                            {
                                StickyAnimation.spriteStrip = ooze;
                            }
                            else
                            {
                                StickyAnimation.spriteStrip = plasm;
                            }
                            StickyAnimation.Draw(spriteBatch);
                        }

                        if (confused)
                        {
                            StarsAnimation.Draw(spriteBatch);
                        }

                        // Each frame of the explosion grows and fades it. When the fade reaches 0,
                        // the explosion ends, its values reset and Health drops to 0.
                        if (blowup)
                        {
                            Color explosionColor = new Color(MathHelper.Clamp(eAlphaValue, 0, 255), MathHelper.Clamp(eAlphaValue, 0, 255), MathHelper.Clamp(eAlphaValue, 0, 255), MathHelper.Clamp(eAlphaValue, 0, 255));

                            if (eAlphaValue > 0)
                            {
                                explodeScale = explodeScale + .1f;
                                eAlphaValue = eAlphaValue - 5;

                                spriteBatch.Draw(explosion, new Vector2(Position.X, Position.Y), null, explosionColor, 0, new Vector2(explosion.Width / 2, explosion.Height / 2), explodeScale, SpriteEffects.None, 1);
                            }
                            else
                            {
                                blowup = false;
                                eAlphaValue = 255;
                                explodeScale = 0.2f;
                                Health = 0;
                            }
                        }

                        // The magnet is drawn at 0.7 scale and is mirrored and shifted to match
                        // the facing.
                        if (magnetic)
                        {
                            if (faceLeft)
                            {
                                spriteBatch.Draw(magnet, new Vector2(Position.X, Position.Y + 10), null, Color.White, 0, new Vector2(Width / 2, Height / 2), .7f, SpriteEffects.FlipHorizontally, 1);
                            }
                            else
                            {
                                spriteBatch.Draw(magnet, new Vector2(Position.X + 10, Position.Y + 10), null, Color.White, 0, new Vector2(Width / 2, Height / 2), .7f, SpriteEffects.None, 1);
                            }
                        }
                    }
                }
            }
            else
            {

                // Ghost form: a body at alpha 150, lowered to 20 when semi-invisible.
                // Semi-invisibility also pins the pulsing alpha at 100 for this frame.
                Color semitrans = new Color(220, 220, 220, 150);
                if (semiinvisible)
                {
                    semitrans = new Color(220, 220, 220, 20);
                    alpha = 100;
                }

                // The shadow brightens and dims with the bob. For example, yinc at -5 gives alpha
                // 150, and yinc at 5 gives 250.
                Color shadowColor = new Color(220, 220, 220, 200 + (yinc * 10));
                spriteBatch.Draw(shadow, new Vector2(Position.X - 2, Position.Y + 30), null, shadowColor, 0, new Vector2(shadow.Width / 2, shadow.Height / 2), 1f, SpriteEffects.None, 1);

                // Ghost mode clears tagged and Skin on every Draw, so neither the crown nor a skin
                // overlay follows a ghost.
                tagged = false;
                Skin = 0;
                if (faceLeft)
                {
                    // Three trail copies sit 10, 20 and 30 pixels behind the facing direction,
                    // each 60 alpha fainter than the last.
                    if (alphaL > 0)
                    {
                        spriteBatch.Draw(ghost, new Vector2(Position.X + 10, Position.Y + yinc), null, new Color(220, 220, 220, alphaL), 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.None, 1);
                        spriteBatch.Draw(ghost, new Vector2(Position.X + 20, Position.Y + yinc), null, new Color(220, 220, 220, alphaL - 60), 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.None, 1);
                        spriteBatch.Draw(ghost, new Vector2(Position.X + 30, Position.Y + yinc), null, new Color(220, 220, 220, alphaL - 120), 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.None, 1);
                    }

                    spriteBatch.Draw(ghost2, new Vector2(Position.X, Position.Y + yinc), null, semitrans, 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.None, 1);

                    spriteBatch.Draw(ghost, new Vector2(Position.X, Position.Y + yinc), null, new Color(alpha, alpha, alpha, alpha), 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.None, 1);
                }
                else
                {
                    if (alphaL > 0)
                    {
                        spriteBatch.Draw(ghost, new Vector2(Position.X - 10, Position.Y + yinc), null, new Color(220, 220, 220, alphaL), 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.FlipHorizontally, 1);
                        spriteBatch.Draw(ghost, new Vector2(Position.X - 20, Position.Y + yinc), null, new Color(220, 220, 220, alphaL - 60), 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.FlipHorizontally, 1);
                        spriteBatch.Draw(ghost, new Vector2(Position.X - 30, Position.Y + yinc), null, new Color(220, 220, 220, alphaL - 120), 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.FlipHorizontally, 1);
                    }

                    spriteBatch.Draw(ghost2, new Vector2(Position.X, Position.Y + yinc), null, semitrans, 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.FlipHorizontally, 1);

                    spriteBatch.Draw(ghost, new Vector2(Position.X, Position.Y + yinc), null, new Color(alpha, alpha, alpha, alpha), 0, new Vector2(ghost.Width / 2, ghost.Height / 2), 1f, SpriteEffects.FlipHorizontally, 1);
                } //draw ghost
            }

            // Look flags last for a single Draw.
            LookUp = false;
            LookDown = false;

            // The crown shows only while tagged, visible and its alphait budget remains. Its
            // colour is clamped, because cAlphaValue briefly steps outside 0..255 before
            // reversing.
            if (tagged && !invisible && alphait > 0)
            {
                alphait--;
                Color crownColor = new Color(MathHelper.Clamp(cAlphaValue, 0, 255), MathHelper.Clamp(cAlphaValue, 0, 255), MathHelper.Clamp(cAlphaValue, 0, 255), MathHelper.Clamp(cAlphaValue, 0, 255));

                if (cAlphaValue < 0 || cAlphaValue > 255)
                {
                    incAlphaValue *= -1;
                }
                cAlphaValue += incAlphaValue;
                spriteBatch.Draw(crown, new Vector2(Position.X, Position.Y), null, crownColor, 0, new Vector2(crown.Width / 2, crown.Height / 2), 1f, SpriteEffects.None, 1);
                if (!pressedX)
                {
                    spriteBatch.Draw(pressX, new Vector2(Position.X, Position.Y), null, crownColor, 0, new Vector2(crown.Width / 2, crown.Height / 2), 1f, SpriteEffects.None, 1);
                }
            }

            // Skin selects which strip the walker overlay uses. Values without a case, including 0
            // and 1, draw nothing, and the overlay is skipped while shocked or invisible.
            if (!shocked && !invisible)
            {
                switch (Skin)
                {
                    case 2:
                        WalkerAnimation.spriteStrip = pi;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 3:
                        WalkerAnimation.spriteStrip = robin;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 4:
                        WalkerAnimation.spriteStrip = mickey;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 5:
                        WalkerAnimation.spriteStrip = cop;
                        WalkerAnimation.Draw(spriteBatch);
                        break;

                    case 6:
                        WalkerAnimation.spriteStrip = pi;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 7:
                        WalkerAnimation.spriteStrip = seth;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 8:
                        WalkerAnimation.spriteStrip = mike;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 9:
                        WalkerAnimation.spriteStrip = al;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 10:
                        WalkerAnimation.spriteStrip = me;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 11:
                        WalkerAnimation.spriteStrip = walker;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 12:
                        WalkerAnimation.spriteStrip = sissy;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 13:
                        WalkerAnimation.spriteStrip = traci;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 14:
                        WalkerAnimation.spriteStrip = pumpkin;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                    case 15:
                        WalkerAnimation.spriteStrip = pumpkin;
                        WalkerAnimation.Draw(spriteBatch);
                        break;
                }
            }
        }
    }
}
