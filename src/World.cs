/*
 * Owns every live actor, grouped into one list per Kind and updated and drawn in enum order. Add
 * and Remove only queue changes. Queued removals are applied at the end of Update, after all
 * actors have updated and two collision passes have run, and queued additions after that, so no
 * list changes while it is being enumerated. Actors come from a stack pool that recycles removed
 * AutoDisposing actors. The constructor loads assets and builds the level, then calls Start and
 * adds the menu. Play thus runs behind the menu with IsInGame still false, so kills score nothing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Shooter
{
    class World
    {
        readonly GraphicsDevice GraphicsDevice;
        public readonly List<Clip> Clips = new List<Clip>();
        public readonly SpriteFont Font;
        public readonly SpriteFont SmallFont;
        public Actor Player;
        public readonly Random Random = new Random();
        /// <summary>
        /// Starts with room for 1024 pooled actors and grows past that.
        /// </summary>
        readonly Stack<Actor> itemPool = new Stack<Actor>(1024);
        public bool IsInGame;
        public readonly Input Input = new Input();
        /// <summary>
        /// Spans (-400,-300) to (1200,900). Actors whose collision box leaves this area are culled
        /// by Actor.Update.
        /// </summary>
        Rectangle screenOutRectangle = new Rectangle(-400, -300, 1600, 1200);
        Rectangle ringRectangle = new Rectangle(80, 60, 640, 480);
        public Rectangle ScreenOutRectangle { get { return this.screenOutRectangle; } }
        public Rectangle RingRectangle { get { return this.ringRectangle; } }
        /// <summary>
        /// One list per Kind value; the initializer must list exactly (int)Kind.Particle + 1 lists.
        /// </summary>
        readonly List<Actor>[] itemGroups = new List<Actor>[(int)Kind.Particle + 1] { 
            new List<Actor>(), new List<Actor>(), new List<Actor>(), 
            new List<Actor>(), new List<Actor>(), new List<Actor>() };
        public List<Actor> this[Kind kind]
        {
            get
            {
                return this.itemGroups[(int)kind];
            }
        }
        /// <summary>
        /// Both queues are drained and cleared at the end of Update.
        /// </summary>
        readonly List<Actor> addingItems = new List<Actor>();
        readonly List<Actor> removingItems = new List<Actor>();
        readonly ClipRenderer renderer;
        public World(GraphicsDevice device, ContentManager content)
        {
            this.GraphicsDevice = device;
            this.Font = content.Load<SpriteFont>("DefaultFont");
            this.SmallFont = content.Load<SpriteFont>("SmallFont");
            var t = content.Load<Texture2D>("actor");
            // Index order matters: other code uses Clips[0] for the player, 1 and 3 for bullets, 2
            // for enemies, 4 and 6 for explosions and 5 for stars.
            this.Clips.Add(new Clip(t, new Rectangle(0, 0, 128, 128)));
            this.Clips.Add(new Clip(t, new Rectangle(128, 0, 32, 80)));
            this.Clips.Add(new Clip(t, new Rectangle(0, 128, 128, 128)));
            this.Clips.Add(new Clip(t, new Rectangle(128, 128, 32, 80)));
            this.Clips.Add(new Clip(t, new Rectangle(0, 256, 128, 128)));
            this.Clips.Add(new Clip(t, new Rectangle(0, 384, 32, 32)));
            this.Clips.Add(new Clip(t, new Rectangle(32, 384, 32, 32)));

            this.LevelPlayer = new LevelPlayer(this);
            this.LevelPlayer.Level = new Level();
            // At frame 0 the star field starts, then one enemy is popped every 100 frames from 100
            // to 1000. The same StarNest instance is re-added on every Start.
            this.LevelPlayer.Level.Add(0, new Pop(new StarNest(this)));
            for (int i = 0; i < 10; i++)
                this.LevelPlayer.Level.Add(100 + i * 100, new PopMob());

            this.renderer = new ClipRenderer(device);
            this.Menu = new GameMenu(this);
            this.ScoreDisplay = new ScoreDisplay(this);
            this.Start();
            this.Add(this.Menu);
        }
        public event EventHandler Exiting;
        public readonly GameMenu Menu;
        public readonly ScoreDisplay ScoreDisplay;
        /// <summary>
        /// Clear queues every actor, including the menu, the score display and LevelPlayer.
        /// Removals run before additions in Update, so actors queued again here, or by GameStart
        /// afterwards, end up present.
        /// </summary>
        public void Start()
        {
            this.Clear();
            this.LevelPlayer.Time = 0;

            var a = this.CreateActor();
            a.Kind = Kind.Reciever0;
            a.Clip = this.Clips[0];
            a.Life = 1;
            a.Position = new Vector2(256, 512);
            a.Haps.Add(new UserFollower());
            a.Haps.Add(new UserTrigger { Launch = new DefaultBullet0() });
            a.Haps.Add(new EscapeToMenu { Enabled = true });
            // On death these haps queue the menu and then run GameOver, in that order.
            a.DyingHaps.Add(new Pop(this.Menu));
            a.DyingHaps.Add(GameOver.Instance);
            a.AutoDisposing = true;
            // Cuts the 128x128 sprite to a 32x32 hitbox.
            a.CollisionScale = 0.25f;
            this.Add(a);
            this.Player = a;

            this.Add(this.LevelPlayer);
        }
        /// <summary>
        /// Only queues removals; the groups stay unchanged until the end of Update.
        /// </summary>
        public void Clear()
        {
            foreach (var g in this.itemGroups)
                foreach (var item in g)
                    this.Remove(item);
        }
        /// <summary>
        /// Tests every offense against every defense. A hit subtracts the offense's Attack from
        /// both. Example: a bullet with Attack 1 and Life 1 against an enemy with Life 1 leaves
        /// both at 0. Both explode, and the enemy's Score is credited to the bullet's Owner while
        /// in game.
        /// </summary>
        void Collides(List<Actor> defenses, List<Actor> offenses)
        {
            for (int i = 0; i < offenses.Count; i++)
            {
                var o = offenses[i];
                for (int j = 0; j < defenses.Count; j++)
                {
                    var d = defenses[j];
                    // A defense killed earlier this pass is still listed until World.Update ends.
                    if (d.Life > 0 && d.WorldRectangle.Intersects(o.WorldRectangle))
                    {
                        d.Life -= o.Attack;
                        o.Life -= o.Attack;
                        if (d.Life <= 0)
                        {
                            d.Life = 0;
                            d.DyingHaps.Apply(d);
                            this.Remove(d);
                            this.Explode(d.Position);
                            if (o.World.IsInGame)
                                o.Owner.TotalScore += d.Score;
                        }
                        if (o.Life <= 0)
                        {
                            o.Life = 0;
                            this.Remove(o);
                            this.Explode(o.Position);
                        }
                    }
                }
            }
        }
        void Explode(Vector2 position)
        {
            var a0 = this.CreateActor();
            a0.Kind = Kind.Particle;
            a0.Blend = BlendMode.Add;
            a0.Position = position;
            a0.Clip = this.Clips[4];
            // HealOverTime -1 counts Life down each update until Actor.Update removes the particle
            // at zero. The ring lasts 20 frames and the sparks 30.
            a0.Life = 20;
            a0.MaximumLife = 20;
            a0.HealOverTime = -1;
            a0.ScaleBias = 0;
            a0.ScaleByLife = 1f / 20;
            a0.AutoDisposing = true;
            this.Add(a0);
            for (int i = 0; i < 30; i++)
            {
                var a = this.CreateActor();
                a.Kind = Kind.Particle;
                a.Blend = BlendMode.Add;
                a.Position = position;
                // Each axis gets [0,1) * 2 - 1 = [-1,1), scaled to [-5,5) pixels per frame.
                a.Velocity = new Vector2((float)this.Random.NextDouble() * 2 - 1, (float)this.Random.NextDouble() * 2 - 1) * 5;
                a.Clip = this.Clips[6];
                a.Life = 30;
                a.MaximumLife = 30;
                a.HealOverTime = -1;
                a.ScaleBias = 0;
                a.ScaleByLife = 1f / 30;
                a.AutoDisposing = true;
                this.Add(a);
            }
        }
        /// <summary>
        /// Pooled actors keep their World reference, and Initialize wipes their previous setup.
        /// </summary>
        public Actor CreateActor()
        {
            Actor a;
            if (this.itemPool.Count > 0)
                a = this.itemPool.Pop();
            else
                a = new Actor(this);
            a.Initialize();
            return a;
        }
        /// <summary>
        /// The caller must already have taken the actor out of every group, as World.Update does.
        /// </summary>
        public void DisposeActor(Actor item)
        {
            item.Dispose();
            this.itemPool.Push(item);
        }
        /// <summary>
        /// Each actor gets its own Begin and End pair. Draw order therefore follows group order
        /// exactly across both blend batches, at the cost of two batch flushes per actor.
        /// </summary>
        public void Draw()
        {
            foreach (var g in this.itemGroups)
                foreach (var item in g)
                {
                    this.renderer.Begin();
                    item.Draw(renderer);
                    this.renderer.End();
                }
        }
        public void Update()
        {
            this.Input.Update();
            foreach (var g in this.itemGroups)
                foreach (var item in g)
                {
                    // A disposed actor still listed would mean a pooled instance is in use twice;
                    // this stops the game.
                    if (item.IsDisposed)
                        throw new ObjectDisposedException(item.ToString());
                    item.Update();
                }
            // The player against enemy bullets, then enemies against player bullets.
            this.Collides(this[Kind.Reciever0], this[Kind.Bullet1]);
            this.Collides(this[Kind.Receiver1], this[Kind.Bullet0]);
            // A duplicate in the queue is harmless: the second g.Remove returns false, so an actor
            // is disposed only once.
            foreach (var item in this.removingItems)
                foreach (var g in itemGroups)
                    if (g.Remove(item) && item.AutoDisposing)
                        DisposeActor(item);
            this.removingItems.Clear();
            // The Contains check stops Pop or a repeated Add from listing an actor twice.
            foreach (var item in this.addingItems)
                if (!itemGroups[(int)item.Kind].Contains(item))
                    itemGroups[(int)item.Kind].Add(item);
            this.addingItems.Clear();
        }
        /// <summary>
        /// A null item is ignored, and the actor joins its group at the end of the next Update.
        /// </summary>
        public void Add(Actor item)
        {
            if (null != item)
                this.addingItems.Add(item);
        }
        public void Remove(Actor item)
        {
            if (null != item)
                this.removingItems.Add(item);
        }
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void Exit()
        {
            if (this.Exiting != null)
                this.Exiting(this, EventArgs.Empty);
        }
        /// <summary>
        /// Assigned in the constructor before Start uses it; Start resets its Time and re-adds it.
        /// </summary>
        public readonly LevelPlayer LevelPlayer;
    }
}
