/*
 * The title and game-over screen: its Haps start a game on X or exit on Escape. Draw writes the
 * prompt centred in an 800x300 band starting at y 300, then the ranking table. Its Kind is
 * Particle, the last group, so it is drawn over everything else.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shooter
{
    class GameMenu : Actor
    {
        readonly StringBuilder text = new StringBuilder();
        public readonly ScoreRanking Ranking = new ScoreRanking();
        public GameMenu(World world)
            : base(world)
        {
            this.Life = 1;
            this.Kind = Kind.Particle;
            this.Haps.Add(new PushXToStart());
            this.Haps.Add(new PushEscapeToExit());
        }
        public override void Draw(ClipRenderer renderer)
        {
            this.text.Clear();
            this.text.Append("GAME OVER\nPush (X) to Start.");
            // Example: text measuring 200x40 lands at (0,300) + (600,260)/2 = (300,430).
            Vector2 p = new Vector2(0, 300) + (new Vector2(800, 300) - this.World.Font.MeasureString(this.text)) * 0.5f;
            renderer.SpriteBatch.DrawString(this.World.Font, this.text, p, Color.White);
            Ranking.Draw(this.World, renderer);
        }
    }
}
