/*
 * Holds three integer top scores in one struct, so copying or assigning it copies all three.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace Shooter
{
    public struct SaveGameData
    {
        public int topScore1;
        /// <summary>
        /// Declared second, ahead of topScore2, despite its number.
        /// </summary>
        public int topScore3;
        public int topScore2;
    }
}
