using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Shooter;
using Xunit;

// MonoGame binds to the first thread that touches it, so the games run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Shooter.Tests
{
    /// <summary>
    /// Runs the real GameMain frame by frame with the virtual pad plugged in, and reads what it
    /// draws. Its saves go to a folder of its own.
    /// </summary>
    sealed class GameDriver : IDisposable
    {
        // The placeholder screens' colours.
        public static readonly Color ControllerDetect = new Color(200, 40, 40), Title = new Color(40, 160, 40),
            Credits1 = new Color(40, 40, 200), Credits2 = new Color(200, 200, 40), Scores = new Color(160, 40, 160),
            Play = new Color(20, 20, 60);

        public readonly GameMain Game;
        public readonly string SaveFile;
        public bool Exited;

        public GameDriver()
        {
            string storage = Path.Combine(Path.GetTempPath(), "shooter-tests", Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XNA_STORAGE_ROOT", storage);
            SaveFile = Path.Combine(storage, "HighScores", "scores.sav");
            Game = new GameMain();
            Game.Exiting += (sender, args) => Exited = true;
            VirtualGamePad.Attach();
            // The first frame only updates; the second draws.
            Frames(2);
        }

        /// <summary>
        /// Start picks the pad on the controller-detect screen, then A on the title starts play.
        /// </summary>
        public void StartPlay()
        {
            Press(VirtualGamePad.Start);
            Press(VirtualGamePad.A);
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(Game, value);
        }

        static FieldInfo Field(string name)
        {
            return typeof(GameMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
        }

        public void WriteScores(int first, int second, int third)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
            using (Stream stream = File.Create(SaveFile))
                new XmlSerializer(typeof(SaveGameData)).Serialize(stream, new SaveGameData { topScore1 = first, topScore2 = second, topScore3 = third });
        }

        public int[] ReadScores()
        {
            using (Stream stream = File.OpenRead(SaveFile))
            {
                SaveGameData data = (SaveGameData)new XmlSerializer(typeof(SaveGameData)).Deserialize(stream);
                return new[] { data.topScore1, data.topScore2, data.topScore3 };
            }
        }

        /// <summary>
        /// Holds the trigger until the ship fires, and counts what that pull added.
        /// </summary>
        public int ShotsOfOnePull()
        {
            List<Projectile> shots = Get<List<Projectile>>("projectiles");
            shots.Clear();
            VirtualGamePad.SetAxis(VirtualGamePad.RightTrigger, VirtualGamePad.FullyDown);
            for (int i = 0; i < 60 && shots.Count == 0; i++)
                Frames(1);
            VirtualGamePad.SetAxis(VirtualGamePad.RightTrigger, VirtualGamePad.Released);
            return shots.Count;
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>
        /// Holds the button for the given frames, then releases it for one.
        /// </summary>
        public void Press(int button, int frames = 1)
        {
            VirtualGamePad.SetButton(button, true);
            Frames(frames);
            VirtualGamePad.SetButton(button, false);
            Frames(1);
        }

        public Color[] Pixels()
        {
            Color[] pixels = new Color[1280 * 720];
            Game.GraphicsDevice.GetBackBufferData(pixels);
            return pixels;
        }

        public Color Pixel(int x, int y)
        {
            return Pixels()[y * 1280 + x];
        }

        /// <summary>
        /// A point that no sprite, shot or text of any screen reaches shows the screen's own colour.
        /// </summary>
        public Color Screen
        {
            get { return Pixel(640, 710); }
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }
}
