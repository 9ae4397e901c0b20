/*
 * Draws the current World.Player's TotalScore at a fixed point, padded to nine digits with the
 * culture's group separator. For example, 1234 gives "SCORE 000,001,234" under comma grouping.
 */
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shooter
{
    class ScoreDisplay : Actor
    {
        readonly StringBuilder text = new StringBuilder();
        Vector2 position = new Vector2(340, 40);
        public ScoreDisplay(World world)
            : base(world)
        {
            this.Kind = Kind.Particle;
        }
        public override void Draw(ClipRenderer renderer)
        {
            this.text.Clear();
            this.text.AppendFormat("SCORE {0:000,000,000}", this.World.Player.TotalScore);
            renderer.SpriteBatch.DrawString(this.World.Font, text, this.position, Color.White);
        }
    }
}
