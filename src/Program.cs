#region Using Statements
#endregion

namespace Shooter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game and its graphics resources once Run returns.
            using (GameMain game = new GameMain())
            {
                game.Run();
            }
        }
    }
}
