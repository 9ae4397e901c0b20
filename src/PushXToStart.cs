/*
 * On an X press, World.Start clears every group, which also queues this menu for removal.
 * GameStart then shows the score.
 */
using Microsoft.Xna.Framework.Input;

namespace Shooter
{
    class PushXToStart : Hap
    {
        public void Apply(Actor actor)
        {
            if (actor.World.Input.IsKeyPress(Keys.X))
            {
                actor.World.Start();
                new GameStart().Apply(actor);
            }
        }
    }
}
