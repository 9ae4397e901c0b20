/*
 * The XNA host. It builds the World in LoadContent, where GraphicsDevice and Content are ready.
 * Each frame it forwards Update to the world and clears to black before forwarding Draw. It exits
 * on the first pad's Back button or when the world raises Exiting.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Shooter
{
    public class ShooterGame : Game
    {
        GraphicsDeviceManager graphics;
        World world;
        public ShooterGame()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }
        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void LoadContent()
        {
            world = new World(GraphicsDevice, Content);
            world.Exiting += world_Exit;
        }

        void world_Exit(object sender, System.EventArgs e)
        {
            Exit();
        }
        protected override void UnloadContent()
        {
        }
        protected override void Update(GameTime gameTime)
        {
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                Exit();
            }
            world.Update();
            base.Update(gameTime);
        }
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            world.Draw();
            base.Draw(gameTime);
        }
    }
}
