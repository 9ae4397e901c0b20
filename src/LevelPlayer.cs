/*
 * Plays a Level timeline: each update applies that frame's haps, if any, to itself and then
 * advances Time. It does not call base.Update, so it never moves, loses life or gets culled.
 */
using Microsoft.Xna.Framework;

namespace Shooter
{
    class LevelPlayer : Actor
    {
        public Level Level;
        public int Time;
        public LevelPlayer(World world)
            : base(world)
        {
            this.Kind = Kind.Particle;
        }
        public override void Update()
        {
            var step = this.Level[this.Time];
            if (step != null)
                foreach (var item in step)
                    item.Apply(this);
            this.Time++;
        }
    }
}
