/*
 * On an Escape press, raises World.Exiting through World.Exit; ShooterGame closes in its handler.
 */
using Microsoft.Xna.Framework.Input;

namespace Shooter
{
    class PushEscapeToExit : Hap
    {
        public void Apply(Actor actor)
        {
            if (actor.World.Input.IsKeyPress(Keys.Escape))
            {
                actor.World.Exit();
            }
        }
    }
}
