/*
 * A Hap is a behaviour applied to an actor. Helper applies a list of haps in order and empties a
 * StringBuilder so it can be reused each draw.
 */
using System.Collections.Generic;
using System.Text;

namespace Shooter
{
    interface Hap
    {
        void Apply(Actor actor);
    }
    static class Helper
    {
        public static void Apply(this List<Hap> haps, Actor actor)
        {
            foreach (var hap in haps)
                hap.Apply(actor);
        }
        public static void Clear(this StringBuilder text)
        {
            text.Remove(0, text.Length);
        }
    }
}
