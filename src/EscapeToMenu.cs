/*
 * While Enabled, an Escape press runs GameOver on this actor and queues the menu to be added back.
 */
using Microsoft.Xna.Framework.Input;

namespace Shooter
{
    class EscapeToMenu : Hap
    {
        public bool Enabled;
        public void Apply(Actor actor)
        {
            if (this.Enabled && actor.World.Input.IsKeyPress(Keys.Escape))
            {
                GameOver.Instance.Apply(actor);
                actor.World.Add(actor.World.Menu);
            }
        }
    }
}
