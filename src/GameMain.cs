using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.IO.IsolatedStorage;

namespace Shooter
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class GameMain : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        Texture2D mControllerDetectScreenBackground;
        Texture2D mTitleScreenBackground;
        Texture2D mCreditScreenBackground1;
        Texture2D mCreditScreenBackground2;
        Texture2D mScoreScreenBackground;

        /// <summary>
        /// Only one of these flags should be true at a time. Update and Draw test them in this
        /// order, so if several were set the earliest one would win.
        /// </summary>
        bool mIsControllerDetectScreenShown;
        bool mIsTitleScreenShown;
        bool mIsGameScreenShown;
        bool mIsCreditScreenShown;
        bool mIsScoreScreenShown;

        /// <summary>
        /// This stays PlayerIndex.One, the enum's default, until a Start press picks a pad on the
        /// controller-detect screen.
        /// </summary>
        PlayerIndex mPlayerOne;
        bool creditState;
        /// <summary>
        /// This debounces Back and A across the title and credit screens. It is set when a press is
        /// acted on and cleared once the button is released, so one held press doesn't switch
        /// screens or credit pages every frame.
        /// </summary>
        bool buttonPressed;
        String cannonReady;

        //Screen variables
        public static int screenHeight;
        public static int screenWidth;

        //Player Variables
        Player player;
        GamePadState currentGamePadState;
        GamePadState previousGamePadState;
        float playerMoveSpeed;

        //Variables
        Texture2D mainBackground;
        ParallaxingBackground bgLayer1;
        ParallaxingBackground bgLayer2;
        
        //Enemies
        static Texture2D bossTexture;
        static Texture2D normalTexture;
        static Texture2D zigzagTexture;
        static Texture2D missileTexture;
        Texture2D enemyTexture;

        static List<Enemy> enemies;
        static bool isBossSpawned; 

        //The rate at which the enemies appear
        TimeSpan enemySpawnTime;
        TimeSpan previousSpawnTime;

        //A random number generator
        Random random;

        //Projectiles
        Texture2D projectileTexture;
        List<Projectile> projectiles;

        //The rate of fire of the player laser
        TimeSpan fireTime;
        TimeSpan previousFireTime;

        bool hasCannon;

        //Explosions
        Texture2D explosionTexture;
        List<Animation> explosions;

        //Sound assets
        SoundEffect laserSound;
        SoundEffect explosionSound;
        Song gameplayMusic;

        //Game
        //This will be a high score in the game

        int score;
        /// <summary>
        /// This is the score when the player was last hit. The tri shot and the cannon unlock
        /// depend on the points earned since then.
        /// </summary>
        int scoreAtDamage;
        /// <summary>
        /// This is the score when the cannon was last granted. The next grant needs 500 more points
        /// than this.
        /// </summary>
        int scoreAtCannon;
        String currentProjectile;

        //Numeric display
        SpriteFont font;

        IAsyncResult result;
        /// <summary>
        /// These flags make sign-in, the storage selector and device retrieval each start only once
        /// per run.
        /// </summary>
        bool GameSaveRequested = false;
        bool loggedIn = false;
        bool initDevice = false;

        /// <summary>
        /// These are static because the static save methods use them.
        /// </summary>
        static StorageDevice device;
        static SaveGameData data;

        /// <summary>
        /// The back buffer asks for 1280x720. The gamer services component must be registered for
        /// the Guide sign-in and the storage selector used on the title screen to work.
        /// </summary>
        public GameMain()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            //Window setup
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            //Get the screen height and width
            screenHeight = GraphicsDevice.Viewport.Height;
            screenWidth = GraphicsDevice.Viewport.Width;

            //initialize our Parallaxing backgrounds
            bgLayer1 = new ParallaxingBackground();
            bgLayer2 = new ParallaxingBackground();

            //Player
            player = new Player();
            playerMoveSpeed = 8.0f;

            // This list is static, like the boss flag, so AddEnemySpawn can reach it. It checks
            // for null before adding.
            enemies = new List<Enemy>();

            //The amount of time until the next enemy spawn
            previousSpawnTime = TimeSpan.Zero;

            //Spawn enemy every 1.5 seconds
            enemySpawnTime = TimeSpan.FromSeconds(1.5f);
            // Only one boss may be alive at a time. AddEnemy and AddEnemySpawn set this flag, and
            // UpdateEnemies clears it when the boss is removed.
            isBossSpawned = false;

            //Enable Random
            random = new Random();

            //Projectiles
            projectiles = new List<Projectile>();
            hasCannon = false;

            cannonReady = "Not Ready";

            //Delay between firing our laser (in seconds)
            fireTime = TimeSpan.FromSeconds(.15f);

            //Explosions
            explosions = new List<Animation>();

            //Set player's score to zero
            score = 0;
            scoreAtDamage = 0;
            scoreAtCannon = 0;
            creditState = false;
            buttonPressed = false;
            data = new SaveGameData();

            // base.Initialize runs LoadContent, so the player, background layers and lists created
            // above must exist before this call.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            mControllerDetectScreenBackground = Content.Load<Texture2D>("ControllerDetectScreen");
            mTitleScreenBackground = Content.Load<Texture2D>("TitleScreen");
            mCreditScreenBackground1 = Content.Load<Texture2D>("CreditScreen1");
            mCreditScreenBackground2 = Content.Load<Texture2D>("CreditScreen2");
            mScoreScreenBackground = Content.Load<Texture2D>("ScoreScreen");

            mIsTitleScreenShown = false;
            // The game always starts on the controller-detect screen.
            mIsControllerDetectScreenShown = true;

            spriteBatch = new SpriteBatch(GraphicsDevice);

            //Give the player the xbox controllers
            Vector2 playerPosition = new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X,
                GraphicsDevice.Viewport.TitleSafeArea.Y + GraphicsDevice.Viewport.TitleSafeArea.Height / 2);

            Animation playerAnimation = new Animation();
            Texture2D playerTexture = Content.Load<Texture2D>("Player");
            playerAnimation.Initialize(playerTexture, Vector2.Zero, 56, 56, 3, 10, Color.White, 1f, true);

            playerPosition = new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X,
                GraphicsDevice.Viewport.TitleSafeArea.Y + GraphicsDevice.Viewport.TitleSafeArea.Height / 2);

            // The look, look-up, look-down, sticky and stars layers stay inactive: this game draws
            // only the ship's own animation. The ship starts with the health restored after a death.
            player.Initialize(Content, 10, new Animation(), new Animation(), new Animation(), new Animation(), new Animation(), playerAnimation, playerPosition, 0, 0);
            player.Health = 100;

            //Load the parallaxing background
            bgLayer1.Initialize(Content, Content.Load<Texture2D>("Parallax1"), GraphicsDevice.Viewport.Width, -1);
            bgLayer2.Initialize(Content, Content.Load<Texture2D>("Parallax2"), GraphicsDevice.Viewport.Width, -2);

            //Load background image
            mainBackground = Content.Load<Texture2D>("Background");

            //Load the projectiles
            projectileTexture = Content.Load<Texture2D>("Laser");

            //Load the explosion
            explosionTexture = Content.Load<Texture2D>("Explosion");

            //Load the enemies
            //Load the enemy textures
            bossTexture = Content.Load<Texture2D>("Boss");
            normalTexture = Content.Load<Texture2D>("Normal");
            missileTexture = Content.Load<Texture2D>("Missile");
            zigzagTexture = Content.Load<Texture2D>("Zigzag");

            //Load the music
            gameplayMusic = Content.Load<Song>("sound/Music");

            //Load the laser and explosion sound effect
            laserSound = Content.Load<SoundEffect>("sound/laser");
            explosionSound = Content.Load<SoundEffect>("sound/explosion");

            //Load the score font
            font = Content.Load<SpriteFont>("Font");

            //Start the music right away
            PlayMusic(gameplayMusic);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            if (mIsControllerDetectScreenShown)
            {
                UpdateControllerDetectScreen();
            }
            else if (mIsTitleScreenShown)
            {
                UpdateTitleScreen();
            }
            else if (mIsGameScreenShown)
            {
                UpdateGameScreen(gameTime);
            }
            else if (mIsCreditScreenShown)
            {
                UpdateCreditScreen();
            }
            else if (mIsScoreScreenShown)
            {
                UpdateScoreScreen();
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This polls all four pads and makes the first one with Start pressed the player's pad.
        /// Back on the current pad, which is One before any choice, exits the game.
        /// </summary>
        private void UpdateControllerDetectScreen()
        {
            GamePadState currentState;
            for (int i = 0; i < 4; ++i)
			{
                currentState = GamePad.GetState((PlayerIndex)i);

                if (currentState.Buttons.Start == ButtonState.Pressed)
                {
                    mPlayerOne = (PlayerIndex)i;
                    // This seeds the saved state so the first game frame's previous state comes
                    // from the chosen pad.
                    currentGamePadState = GamePad.GetState(mPlayerOne);

                    mIsTitleScreenShown = true;
                    mIsControllerDetectScreenShown = false;
                    mIsGameScreenShown = false;
                    mIsCreditScreenShown = false;
                    mIsScoreScreenShown = false;
                    return;
                }
			}

            currentState = GamePad.GetState(mPlayerOne);

            if (currentState.Buttons.Back == ButtonState.Pressed)
                Exit();
        }

        /// <summary>
        /// Each step waits while the Guide is visible, because the Guide shows only one prompt at a
        /// time.
        /// </summary>
        private void UpdateTitleScreen()
        {
            if (!Guide.IsVisible && !loggedIn)
            {
                Guide.ShowSignIn(1, false);
                loggedIn = true;
            }

            if (!Guide.IsVisible && !GameSaveRequested)
            {
                GameSaveRequested = true;
                result = StorageDevice.BeginShowSelector(mPlayerOne, null, null);
            }

            // result is only read after the block above has set it. While the Guide is visible the
            // check stops at !Guide.IsVisible, and once the Guide is hidden the selector has been
            // started. Saving stays off unless the device is non-null and connected; UpdateScore
            // checks the same condition.
            if (!initDevice && !Guide.IsVisible && result.IsCompleted)
            {
                device = StorageDevice.EndShowSelector(result);
                Console.Out.WriteLine("Initial check for get");
                if (device != null && device.IsConnected)
                {
                    Console.Out.WriteLine("Initial check for get is OK");
                    initDevice = true;
                    GetSave();
                }
            }

            // This clears the debounce once Back is released, so a Back still held from the credit
            // or score screen doesn't reopen the credits.
            if (GamePad.GetState(mPlayerOne).IsButtonUp(Buttons.Back))
            {
                buttonPressed = false;
            }

            // The buttons are checked in the order B, A, Back, Y, so if several are held the first
            // one wins.
            if (GamePad.GetState(mPlayerOne).Buttons.B == ButtonState.Pressed)
            {
                mIsTitleScreenShown = false;
                mIsControllerDetectScreenShown = true;
                mIsGameScreenShown = false;
                mIsCreditScreenShown = false;
                mIsScoreScreenShown = false;
            }
            else if (GamePad.GetState(mPlayerOne).Buttons.A == ButtonState.Pressed)
            {
                mIsTitleScreenShown = false;
                mIsControllerDetectScreenShown = false;
                mIsGameScreenShown = true;
                mIsCreditScreenShown = false;
                mIsScoreScreenShown = false;
            }
            else if (GamePad.GetState(mPlayerOne).Buttons.Back == ButtonState.Pressed && !buttonPressed)
            {
                mIsTitleScreenShown = false;
                mIsControllerDetectScreenShown = false;
                mIsGameScreenShown = false;
                mIsCreditScreenShown = true;
                mIsScoreScreenShown = false;
                // The credits always open on the first page.
                creditState = false;
                buttonPressed = true;
            }
            else if (GamePad.GetState(mPlayerOne).Buttons.Y == ButtonState.Pressed)
            {
                mIsTitleScreenShown = false;
                mIsControllerDetectScreenShown = false;
                mIsGameScreenShown = false;
                mIsCreditScreenShown = false;
                mIsScoreScreenShown = true;
            }
        }

        /// <summary>
        /// A flips between the two credit pages and Back returns to the title. Both need the
        /// debounce to be clear, and it clears only when A and Back are both up.
        /// </summary>
        private void UpdateCreditScreen()
        {
            if (GamePad.GetState(mPlayerOne).Buttons.A == ButtonState.Pressed && !buttonPressed)
            {
                if (creditState)
                {
                    creditState = false;
                }
                else
                {
                    creditState = true;
                }
                buttonPressed = true;

            }
            else if (GamePad.GetState(mPlayerOne).Buttons.Back == ButtonState.Pressed && !buttonPressed)
            {
                mIsTitleScreenShown = true;
                mIsControllerDetectScreenShown = false;
                mIsGameScreenShown = false;
                mIsCreditScreenShown = false;
                mIsScoreScreenShown = false;
                buttonPressed = true;
            }

            if (GamePad.GetState(mPlayerOne).IsButtonUp(Buttons.A) && GamePad.GetState(mPlayerOne).IsButtonUp(Buttons.Back))
            {
                buttonPressed = false;
            }
        }

        /// <summary>
        /// This sets the debounce so the held Back doesn't also open the credits on the title
        /// screen.
        /// </summary>
        public void UpdateScoreScreen()
        {
            if (GamePad.GetState(mPlayerOne).Buttons.Back == ButtonState.Pressed)
            {
                mIsTitleScreenShown = true;
                mIsControllerDetectScreenShown = false;
                mIsGameScreenShown = false;
                mIsCreditScreenShown = false;
                mIsScoreScreenShown = false;
                buttonPressed = true;
            }
        }

        /// <summary>
        /// Back leaves without resetting score, enemies or projectiles, so pressing A on the title
        /// resumes the same run. The order below matters. The player fires before collision runs,
        /// so new shots are tested this frame. Collision runs before UpdateProjectiles, so spent
        /// shots are removed this frame. Enemies killed in collision are scored by the next frame's
        /// UpdateEnemies.
        /// </summary>
        private void UpdateGameScreen(GameTime gameTime)
        {
            GamePadState currentState = GamePad.GetState(mPlayerOne);
            if (currentState.Buttons.Back == ButtonState.Pressed)
            {
                mIsTitleScreenShown = true;
                mIsControllerDetectScreenShown = false;
                mIsGameScreenShown = false;
                mIsCreditScreenShown = false;
                mIsScoreScreenShown = false;
                // As on the score screen, the held Back must not also open the credits.
                buttonPressed = true;
            }
            else
            {
                // This reads the cannon state before UpdatePlayer grants or fires it, so the HUD
                // can lag by one frame.
                if (hasCannon)
                {
                    cannonReady = "Ready";
                }
                else
                {
                    cannonReady = "Not Ready";
                }

                //Save the previous state of the gamepad so we can determine single button presses
                previousGamePadState = currentGamePadState;

                //Read the current state of the gamepad
                currentGamePadState = GamePad.GetState(mPlayerOne);

                //Update the player
                UpdatePlayer(gameTime);

                //Update the parallaxing background
                bgLayer1.Update();
                bgLayer2.Update();

                //Update the enemies
                UpdateEnemies(gameTime);

                //Update the collisions
                UpdateCollision();

                //Update projectiles
                UpdateProjectiles();

                //Update the explosions
                UpdateExplosions(gameTime);
            }
        }

        private void UpdatePlayer(GameTime gameTime)
        {
            //Get Thumbstick Controls
            player.Position.X += currentGamePadState.ThumbSticks.Left.X * playerMoveSpeed;
            // Thumbstick Y is positive upward while screen Y grows downward, hence the
            // subtraction. A full deflection moves the ship 8 pixels per update.
            player.Position.Y -= currentGamePadState.ThumbSticks.Left.Y * playerMoveSpeed;

            // X may go up to half the ship's width short of the right edge. Y is bounded only by
            // the viewport height.
            player.Position.X = MathHelper.Clamp(player.Position.X, 0,
                GraphicsDevice.Viewport.Width - (player.Width / 2));
            player.Position.Y = MathHelper.Clamp(player.Position.Y, 0,
                GraphicsDevice.Viewport.Height);

            //Update the player
            player.Update(gameTime);

            //Change projectile type
            if (score - scoreAtDamage >= 750 )
            {
                // The tri shot is used once 750 points have been earned since the last hit. A hit
                // resets scoreAtDamage and drops back to Normal.
                currentProjectile = "Tri";
            }
            else
            {
                currentProjectile = "Normal";
            }

            // The cannon is granted when there are 500 points since the last hit and 500 since the
            // last grant, and only if none is held. For example, a hit at 200 gives a grant at
            // 700. After firing it, the next grant comes at 1200 if there is no hit in between.
            if ((score - scoreAtDamage >= 500) && (score - scoreAtCannon >= 500) && !hasCannon)
            {
                scoreAtCannon = score;
                hasCannon = true;
            }

            //Fire only every interval we set as the fireTime
            if (gameTime.TotalGameTime - previousFireTime > fireTime && GamePad.GetState(mPlayerOne).Triggers.Right == 1.0)
            {
                //Reset our current time
                previousFireTime = gameTime.TotalGameTime;

                // This is reached only with the right trigger fully down, exactly 1.0, and more
                // than 0.15 s since the last shot.
                if (currentProjectile == "Normal")
                {
                    //Add the projectile, but add it to the front and center of the player
                    AddProjectile(player.Position + new Vector2(player.Width / 2, 0), "Normal");
                }
                else if (currentProjectile == "Tri")
                {
                    //Add the projectile, but add it to the front and center of the player
                    AddProjectile(player.Position + new Vector2(player.Width / 2, 0), "Normal");
                    // The tri shot fires three projectiles per pull: one straight, plus TriUp and
                    // TriDown offset by half the ship's height.
                    AddProjectile(player.Position + new Vector2(player.Width / 2, -player.Height / 2), "TriUp");
                    AddProjectile(player.Position + new Vector2(player.Width / 2, player.Height / 2), "TriDown");
                }
            }

            //Fire only every interval we set as the fireTime
            if (gameTime.TotalGameTime - previousFireTime > fireTime &&
                GamePad.GetState(mPlayerOne).Buttons.RightShoulder == ButtonState.Pressed &&
                hasCannon)
            {
                // The cannon shares the laser cooldown check but doesn't restart it. It is spent
                // on firing, so holding the shoulder fires it only once.
                hasCannon = false;
                //Add the projectile, but add it to the front and center of the player
                AddProjectile(player.Position + new Vector2(player.Width / 2, player.Height / 2), "Cannon");
            }

            //reset score if player health goes to zero
            if (player.Health <= 0)
            {
                // On death the score goes to the high-score table and is reset to zero inside
                // UpdateScore. Health refills, the cannon is lost and the damage mark goes back to
                // zero with the score. The ship keeps its position.
                AddExplosion(player.Position);
                UpdateScore();
                player.Health = 100;
                hasCannon = false;
                scoreAtCannon = 0;
                scoreAtDamage = 0;
            }

        }

        /// <summary>
        /// The spawn interval depends on the score: 1.0 s below 500, 0.9 s from 500, 0.7 s from
        /// 1000, 0.4 s from 2000, 0.2 s from 5000 and 0.1 s from 10000. It is recomputed every
        /// frame, so the 1.5 s set in Initialize never takes effect.
        /// </summary>
        private void UpdateEnemies(GameTime gameTime)
        {
            //Spawn enemies faster the higher the score
                if (score >= 10000)
                {
                    enemySpawnTime = TimeSpan.FromSeconds(.1f);
                }
                else if(score >= 5000)
                {
                    enemySpawnTime = TimeSpan.FromSeconds(.2f);
                }
                else if(score >= 2000)
                {
                    enemySpawnTime = TimeSpan.FromSeconds(.4f);
                }
                else if (score >= 1000)
                {
                    enemySpawnTime = TimeSpan.FromSeconds(.7f);
                }
                else if (score >= 500)
                {
                    enemySpawnTime = TimeSpan.FromSeconds(.9f);
                }
                else
                {
                    enemySpawnTime = TimeSpan.FromSeconds(1.0f);
                }

            //Spawn a new enemy once the spawn time has passed
            if (gameTime.TotalGameTime - previousSpawnTime > enemySpawnTime)
            {
                // The timer restarts from the current time, so at most one enemy spawns per frame.
                previousSpawnTime = gameTime.TotalGameTime;

                //Add an enemy
                AddEnemy();
            }

            //Update the enemies
            for (int i = enemies.Count - 1; i >= 0; i--)
            {
                // The loop walks backward so RemoveAt doesn't skip the following enemy.
                enemies[i].Update(gameTime);

                // Only enemies whose health reached zero give points and an explosion; others are
                // dropped silently. Ramming counts as well, since UpdateCollision zeroes the
                // enemy's health.
                if (enemies[i].Active == false)
                {
                    //if not active and health <= 0
                    if (enemies[i].Health <= 0)
                    {
                        //Add to the player's score
                        score += enemies[i].Value;

                        //Create an explosion effect
                        AddExplosion(enemies[i].Position);
                    }

                    if (enemies[i].Type == "Boss")
                    {
                        // This frees the single boss slot so another boss can spawn.
                        isBossSpawned = false;
                    }

                    enemies.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// The player-versus-enemy test treats positions as top-left corners. The
        /// projectile-versus-enemy test treats both positions as centres.
        /// </summary>
        private void UpdateCollision()
        {
            //Use the rectangle class as they have intersection method that tell if they intersect
            Rectangle playerRectangle;
            Rectangle enemyRectangle;

            //Make the ractangles around alien playerRectangle;
            for (int i = 0; i < enemies.Count; ++i)
            {
                playerRectangle = new Rectangle(
                        (int)player.Position.X,
                        (int)player.Position.Y,
                        player.Width,
                        player.Height);
                enemyRectangle = new Rectangle(
                    (int)enemies[i].Position.X,
                    (int)enemies[i].Position.Y,
                    enemies[i].Width,
                    enemies[i].Height);

                //Determine if two objects intersect rectangularly
                if (playerRectangle.Intersects(enemyRectangle))
                {
                    player.Health -= enemies[i].Damage;
                    // Any hit resets the progress toward the tri shot and the cannon.
                    scoreAtDamage = score;
                    //kill if alien collides with player
                    enemies[i].Health = 0;

                    if (player.Health <= 0)
                        player.Active = false;

                }

            }

            //Projectile collision
            for (int i = 0; i < projectiles.Count; ++i)
            {
                // A projectile is only flagged here and removed later in UpdateProjectiles, so one
                // shot damages every enemy it overlaps this frame.
                for (int j = 0; j < enemies.Count; ++j)
                {
                    //Create a rectangle for the current projectile
                    playerRectangle = new Rectangle(
                        (int)projectiles[i].Position.X - projectiles[i].Width / 2,
                        (int)projectiles[i].Position.Y - projectiles[i].Height / 2,
                        projectiles[i].Width,
                        projectiles[i].Height);

                    //Create a rectange for the current enemy
                    enemyRectangle = new Rectangle(
                        (int)enemies[j].Position.X - enemies[j].Width / 2,
                        (int)enemies[j].Position.Y - enemies[j].Height / 2,
                        enemies[j].Width,
                        enemies[j].Height);

                    //Check the collision between these two
                    if (playerRectangle.Intersects(enemyRectangle))
                    {
                        //Subtract enemy's health
                        enemies[j].Health -= projectiles[i].Damage;

                        //Projectile is no longer active
                        projectiles[i].Active = false;
                    }
                }
            }
        }
        private void UpdateProjectiles()
        {
            // The loop walks backward so RemoveAt doesn't skip the following projectile.
            for (int i = projectiles.Count - 1; i >= 0; --i)
            {
                projectiles[i].Update();

                if (projectiles[i].Active == false)
                {
                    projectiles.RemoveAt(i);
                }
            }
        }

        private void UpdateExplosions(GameTime gameTime)
        {
            for (int i = explosions.Count - 1; i >= 0; --i)
            {
                explosions[i].Update(gameTime);

                if (explosions[i].Active == false)
                {
                    explosions.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// The stored table is reloaded first, so the score is ranked against what is saved, and
        /// then written back. For the first two places a tie puts the new score above the equal
        /// entry; third place needs a strictly higher score. For example, a table of 900, 600, 300
        /// with a score of 600 becomes 900, 600, 600. Without a connected device the table is kept
        /// only in memory.
        /// </summary>
        public void UpdateScore()
        {
            Console.Out.WriteLine("Checking for get stuff");
            if (device != null && device.IsConnected)
            {
                Console.Out.WriteLine("Get stuff is OK");
                GetSave();
            }
            if (score >= data.topScore1)
            {
                data.topScore3 = data.topScore2;
                data.topScore2 = data.topScore1;
                data.topScore1 = score;
            }
            else if (score >= data.topScore2)
            {
                data.topScore3 = data.topScore2;
                data.topScore2 = score;
            }
            else if (score > data.topScore3)
            {
                data.topScore3 = score;
            }

            Console.Out.WriteLine("Checking for do stuff");
            if (device != null && device.IsConnected)
            {
                Console.Out.WriteLine("Do stuff is ok");
                DoSave();
            }
            // This comes after saving, and the run goes on counting from zero.
            score = 0;
        }

        /// <summary>
        /// A Boss spawns only if none is alive; otherwise the request gets the Normal animation.
        /// The enemy is added to the list before it is initialized.
        /// </summary>
        public void AddEnemySpawn(string type, Vector2 position)
        {
            //Create the animation object
            Animation enemyAnimation = new Animation();

            //Initialize  the animation with the correct animation info
            if (type == "Zigzag")
            {
                enemyAnimation.Initialize(zigzagTexture, Vector2.Zero, 32, 37, 3, 10, Color.White, 1f, true);
            }
            else if (type == "Missile")
            {
                enemyAnimation.Initialize(missileTexture, Vector2.Zero, 47, 19, 3, 10, Color.White, 1f, true);
            }
            else if (type == "Boss" && !isBossSpawned)
            {
                enemyAnimation.Initialize(bossTexture, Vector2.Zero, 58, 51, 1, 10, Color.White, 1f, true);
                isBossSpawned = true;
            }
            else
            {
                enemyAnimation.Initialize(normalTexture, Vector2.Zero, 31, 37, 3, 10, Color.White, 1f, true);
            }
            
            
            //CreatA new enemy
            Enemy enemy = new Enemy();
            
            //Check if enemy is instantiated
            if (enemy != null && enemies != null)
            {
                enemies.Add(enemy);
                // Enemy type 1 draws only the first animation, with no shadow.
                enemy.Initialize(null, enemyAnimation, new Animation(), new Animation(), new Animation(), position, 2, 1);
                enemy.Type = type;
            }
        }

        public void AddEnemy()
        {
            //Create the animation object
            Animation enemyAnimation = new Animation();

            //Random number to distinguish between normal, zigzag, missile, and boss enemies
            String type;
            //precentage
            int randNum = random.Next(1, 101);
            //Initialize  the animation with the correct animation info
            if ((randNum == 100 || (score % 1000 == 0)) && !isBossSpawned)
            {
                // randNum runs from 1 to 100. A value of 100 gives a boss, and so does any spawn
                // while the score is a multiple of 1000, zero included, as long as no boss is
                // alive. So the first spawn of a fresh run is a boss. Values 67–79 give Zigzag and
                // 81–99 give Missile. Everything else is Normal, including 80 and a blocked 100.
                type = "Boss";
                // Content.Load returns the cached asset after the first load, so reloading on each
                // spawn doesn't read the file again.
                enemyTexture = Content.Load<Texture2D>("Boss");

                enemyAnimation.Initialize(enemyTexture, Vector2.Zero, 58, 51, 1, 10, Color.White, 1f, true);
                
                isBossSpawned = true;
            }
            else if (randNum > 66 && randNum < 80)
            {
                type = "Zigzag";
                enemyTexture = Content.Load<Texture2D>("Zigzag");

                enemyAnimation.Initialize(enemyTexture, Vector2.Zero, 32, 37, 3, 10, Color.White, 1f, true);
            }
            else if(randNum > 80 && randNum < 100)
            {
                type = "Missile";
                enemyTexture = Content.Load<Texture2D>("Missile");

                enemyAnimation.Initialize(enemyTexture, Vector2.Zero, 47, 19, 3, 10, Color.White, 1f, true);
            }
            else
            {
                type = "Normal";
                enemyTexture = Content.Load<Texture2D>("Normal");

                enemyAnimation.Initialize(enemyTexture, Vector2.Zero, 31, 37, 3, 10, Color.White, 1f, true);
            }

            //Randomize the position on the screen
            Vector2 position = new Vector2(GraphicsDevice.Viewport.Width + enemyTexture.Width / 2,
                random.Next(100, GraphicsDevice.Viewport.Height - 100));

            //CreatA new enemy
            Enemy enemy = new Enemy();

            //Add it to the enemies list
            enemies.Add(enemy);

            //Initialize it
            // Enemy type 1 draws only the first animation, with no shadow.
            enemy.Initialize(null, enemyAnimation, new Animation(), new Animation(), new Animation(), position, 2, 1);
            enemy.Type = type;
        }

        /// <summary>
        /// Every projectile plays the laser sound, so a tri volley plays it three times.
        /// </summary>
        private void AddProjectile(Vector2 position, String type = "Normal")
        {
            //Play the laser sound
            laserSound.Play();

            Projectile projectile = new Projectile();
            // A projectile flies right only at damage 69 or 99.
            projectile.Initialize(GraphicsDevice.Viewport, projectileTexture, position, 0, 69, 0);
            projectiles.Add(projectile);
        }

        private void AddExplosion(Vector2 position)
        {
            //Play the explosion sound
            explosionSound.Play();

            Animation explosion = new Animation();
            explosion.Initialize(explosionTexture, position, 128, 128, 12, 45, Color.White, 1f, false);
            explosions.Add(explosion);
        }
        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.CornflowerBlue);

            // One Begin/End pair wraps whichever screen is drawn. In the default deferred mode,
            // later draws appear on top.
            spriteBatch.Begin();

            if (mIsControllerDetectScreenShown)
            {
                DrawControllerDetectScreen();
            }
            else if (mIsTitleScreenShown)
            {
                DrawTitleScreen();
            }
            else if (mIsGameScreenShown)
            {
                DrawGameScreen(gameTime);
            }
            else if (mIsCreditScreenShown)
            {
                DrawCreditScreen();
            }
            else if (mIsScoreScreenShown)
            {
                DrawScoreScreen();
            }

            spriteBatch.End();

            base.Draw(gameTime);
        }

        private void DrawControllerDetectScreen() {
            spriteBatch.Draw(mControllerDetectScreenBackground, Vector2.Zero, Color.White);
        }

        private void DrawTitleScreen() {
            spriteBatch.Draw(mTitleScreenBackground, Vector2.Zero, Color.White);
        }
        private void DrawCreditScreen()
        {
            // A false creditState shows the first page.
            if (creditState == false)
            {
                spriteBatch.Draw(mCreditScreenBackground1, Vector2.Zero, Color.White);
            }
            else
            {
                spriteBatch.Draw(mCreditScreenBackground2, Vector2.Zero, Color.White);
            }
            
        }

        private void DrawScoreScreen()
        {
            spriteBatch.Draw(mScoreScreenBackground, Vector2.Zero, Color.White);
            spriteBatch.DrawString(font, data.topScore1.ToString(),
                new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X + 638,
                    GraphicsDevice.Viewport.TitleSafeArea.Y + 160), Color.White);
            spriteBatch.DrawString(font, data.topScore2.ToString(),
                new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X + 638,
                    GraphicsDevice.Viewport.TitleSafeArea.Y + 300), Color.White);
            spriteBatch.DrawString(font, data.topScore3.ToString(),
                new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X + 638,
                    GraphicsDevice.Viewport.TitleSafeArea.Y + 420), Color.White);
        }

        private void DrawGameScreen(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // The draw order sets the layering: backgrounds, ship, enemies, shots and explosions,
            // with the HUD text last and on top.
            spriteBatch.Draw(mainBackground, Vector2.Zero, Color.White);
            //Draw the moving background
            bgLayer1.Draw(spriteBatch);
            bgLayer2.Draw(spriteBatch);

            //Draw the player
            player.Draw(spriteBatch);

            //Draw Enemies
            for (int i = 0; i < enemies.Count; ++i)
            {
                enemies[i].Draw(spriteBatch);
            }

            //Draw Projectiles
            for (int i = 0; i < projectiles.Count; ++i)
            {
                projectiles[i].Draw(spriteBatch);
            }

            //Draw the explosions
            for (int i = 0; i < explosions.Count; ++i)
            {
                explosions[i].Draw(spriteBatch);
            }

            //Draw the score and other info
            spriteBatch.DrawString(font, "Score: " + score,
                new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X,
                    GraphicsDevice.Viewport.TitleSafeArea.Y), Color.White);
            spriteBatch.DrawString(font, "Health: " + player.Health,
                new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X,
                    GraphicsDevice.Viewport.TitleSafeArea.Y + 30), Color.White);
            spriteBatch.DrawString(font, "Cannon Status: " + cannonReady,
                new Vector2(GraphicsDevice.Viewport.TitleSafeArea.X,
                    GraphicsDevice.Viewport.TitleSafeArea.Y + 60), Color.White);
        }

        private void PlayMusic(Song song)
        {
            //Due to the way the media player works, it throw an exception if"
            //the user has his own music going and "IsRepeating" is set to true.
            //Because of this, you must put the method inside a "try-catch" block
            try
            {
                //Play the music
                MediaPlayer.Play(song);

                //Loop the currently playing song
                MediaPlayer.IsRepeating = true;

                MediaPlayer.Volume = 1f;
            }
            catch { }
        }

        /// <summary>
        /// This deletes scores.sav and recreates it empty. DoSave opens it with FileMode.Open,
        /// which doesn't truncate, so without this step a shorter XML document would leave old
        /// bytes after its end.
        /// </summary>
        private static void DoCreate()
        {

            Console.Out.WriteLine("Doing Create");


            IAsyncResult result = device.BeginOpenContainer("HighScores",
                null, null);

            // This blocks until the container opens, stalling the current frame. The same wait is
            // used in DoSave and GetSave.
            result.AsyncWaitHandle.WaitOne();

            StorageContainer container = device.EndOpenContainer(result);

            result.AsyncWaitHandle.Close();

            string filename = "scores.sav";

            if (!container.FileExists(filename))
            {
                Console.Out.WriteLine("Does not exist");
                Stream stream = container.CreateFile(filename);
                stream.Close();
            }
            else
            {
                Console.Out.WriteLine("Does exist, deleting, then creating");
                container.DeleteFile(filename);
                Stream stream = container.CreateFile(filename);
                stream.Close();
            }

            // The container is disposed before DoSave opens it again.
            container.Dispose();

        }


        private static void DoSave()
        {
            Console.Out.WriteLine("About to docreate");
            DoCreate();
            Console.Out.WriteLine("Did create");
            IAsyncResult result = device.BeginOpenContainer("HighScores",
               null, null);

            result.AsyncWaitHandle.WaitOne();

            StorageContainer container = device.EndOpenContainer(result);

            result.AsyncWaitHandle.Close();

            string filename = "scores.sav";

            // The file exists and is empty here because DoCreate has just run.
            Stream stream = container.OpenFile(filename, FileMode.Open);

            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));

            Console.Out.WriteLine("Saving");
            serializer.Serialize(stream, data);

            stream.Close();

            container.Dispose();
        }

        /// <summary>
        /// If scores.sav is missing, data is left as it was. Otherwise it is replaced by the
        /// deserialized object.
        /// </summary>
        private static void GetSave()
        {

            IAsyncResult result = device.BeginOpenContainer("HighScores",
                null, null);

            result.AsyncWaitHandle.WaitOne();

            StorageContainer container = device.EndOpenContainer(result);

            result.AsyncWaitHandle.Close();

            string filename = "scores.sav";

            //if the file exists, it will open it, parse it, and close it
            if (!container.FileExists(filename))
            {
                Console.Out.WriteLine("Did not exist");
                container.Dispose();
                return;
            }

            Stream stream = container.OpenFile(filename, FileMode.Open);

            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));

            Console.Out.WriteLine("Reading save");
            data = (SaveGameData)serializer.Deserialize(stream);

            stream.Close();

            container.Dispose();
        }



    }
}
