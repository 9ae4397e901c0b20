/*
 * A ten-entry high-score table kept from highest to lowest, seeded with AAA at 1000 down to JJJ at
 * 100. Join inserts a score and drops the last entry so the count stays ten. Draw prints rank,
 * points and name in three columns.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Shooter
{
    struct Score : System.IComparable<Score>
    {
        public string Name;
        public int Points;
        public int CompareTo(Score other)
        {
            // Gives a descending order: a positive result means other has more points.
            return other.Points - this.Points;
        }
    }
    class ScoreRanking
    {
        /// <summary>
        /// Capacity 11 covers the extra entry Join holds briefly between Insert and RemoveAt.
        /// </summary>
        public readonly List<Score> Scores = new List<Score>(11);
        readonly StringBuilder text = new StringBuilder();
        public ScoreRanking()
        {
            for (int i = 0; i < 10; i++)
                Scores.Add(new Score
                {
                    Name = new string((char)('A' + i), 3),
                    Points = 1000 - 100 * i
                });
        }
        public int Join(Score score)
        {
            // Walks from the bottom up to the first entry with at least as many points and inserts
            // below it, so ties rank under older equal scores. Example: 550 passes 100 through 500
            // and is inserted at index 5, below 600.
            for (int i = Scores.Count; (i -= 1) >= 0; )
            {
                if (0 <= score.CompareTo(Scores[i]))
                {
                    Scores.Insert(i + 1, score);
                    Scores.RemoveAt(Scores.Count - 1);
                    // A score below every entry is inserted at 10 and then removed at once, so a
                    // return of 10 means it did not rank.
                    return i + 1;
                }
            }
            // Reached only when the score beats every entry, so it takes first place.
            Scores.Insert(0, score);
            Scores.RemoveAt(Scores.Count - 1);
            return 0;
        }
        /// <summary>
        /// Rows are one SmallFont line apart starting at y 80, with columns at x 128, 208 and 384.
        /// </summary>
        public void Draw(World world, ClipRenderer renderer)
        {
            renderer.SpriteBatch.DrawString(world.Font, "SCORE", new Vector2(256, 32), Color.White);
            Vector2 p = new Vector2(0, 80);
            for (int i = 0; i < Scores.Count; i++)
            {
                text.Clear();
                text.AppendFormat("{0,2}", i + 1);
                p.X = 128;
                renderer.SpriteBatch.DrawString(world.SmallFont, text, p, Color.White);

                text.Clear();
                text.AppendFormat("{0:000,000,000}", Scores[i].Points);
                p.X = 208;
                renderer.SpriteBatch.DrawString(world.SmallFont, text, p, Color.White);

                text.Clear();
                text.AppendFormat("{0}", Scores[i].Name);
                p.X = 384;
                renderer.SpriteBatch.DrawString(world.SmallFont, text, p, Color.White);

                p.Y += world.SmallFont.LineSpacing;
            }
        }
    }
}
