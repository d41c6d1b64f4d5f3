using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Hurdle_Turtle_LP1;
using KeyboardPad;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Runs the real Game1 through Game.Run with a script that steps once a frame, pressing the
    /// virtual pads, and exits when the script ends. A script step may be another script, which
    /// runs to its end first. Each GameRun has a new storage folder.
    /// </summary>
    class GameRun
    {
        public Game1 Game;
        public VirtualPads Pads;
        public readonly string SaveFile;
        // Each finished game stays referenced. Its finalizers would tear down its window and GL
        // state off the main thread, which crashed a later game. Disposing it instead closes
        // OpenAL for good.
        static readonly List<Game1> Played = new List<Game1>();

        public GameRun(bool trial = true)
        {
            string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            SaveFile = Path.Combine(data, "Hurdle Turtle LP1", "HTLP1savefile.sav");
            Guide.IsTrialMode = trial;
        }

        /// <summary>
        /// Makes a new Game1 and runs the script in it; draw renders each frame (slow under Xvfb).
        /// </summary>
        public void Play(Func<IEnumerable<object>> script, bool draw = false)
        {
            Game = new Game1();
            Played.Add(Game);
            Game.IsFixedTimeStep = false;
            Pads = new VirtualPads(Game);
            Pads.ReleaseAll();
            Game.Components.Add(new Script(Game, script(), draw));
            Game.Run();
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
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public bool Flag(string field)
        {
            return Get<bool>(field);
        }

        public IEnumerable<object> Until(Func<bool> condition, int max = 600)
        {
            for (int i = 0; !condition(); i++)
            {
                if (i == max) throw new XunitException("not reached in " + max + " frames");
                yield return null;
            }
        }

        public IEnumerable<object> Frames(int count)
        {
            for (int i = 0; i < count; i++) yield return null;
        }

        /// <summary>
        /// Holds the buttons for a few frames, then releases them for a few.
        /// </summary>
        public IEnumerable<object> Tap(PlayerIndex pad, params Buttons[] buttons)
        {
            foreach (Buttons b in buttons) Pads.Set(pad, b, true);
            yield return Frames(4);
            foreach (Buttons b in buttons) Pads.Set(pad, b, false);
            yield return Frames(4);
        }

        public IEnumerable<object> Tap(params Buttons[] buttons)
        {
            return Tap(PlayerIndex.One, buttons);
        }

        /// <summary>
        /// Both splash screens and the storage selection, to the title menu.
        /// </summary>
        public IEnumerable<object> ToMenu()
        {
            return Until(() => Flag("flagMenu"), 1000);
        }

        /// <summary>
        /// From the title menu to a run of level 1 with its How To Play screen closed.
        /// </summary>
        public IEnumerable<object> StartRun()
        {
            yield return Tap(Buttons.Start);
            yield return Tap(Buttons.A);
            yield return Tap(Buttons.A);
            yield return Tap(Buttons.A);
            Assert.True(Flag("flagGameplay") && !Flag("flagHowToPlay"));
        }

        /// <summary>
        /// Puts a pooled obstacle where it meets the player's shadow box on the next frame; an
        /// offset of 100 suits hurdles.
        /// </summary>
        public void PlaceOn(string shadow, string pool, float yOffset = 100)
        {
            Vector2 at = Get<GameObject>(shadow).position;
            Get<GameObject[]>(pool)[0].position = new Vector2(at.X, at.Y + yOffset);
        }

        public void WriteSave(int best, int best2, int best3)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SaveFile));
            using (FileStream file = File.Create(SaveFile))
            {
                new XmlSerializer(typeof(Game1.SaveGameData)).Serialize(file, new Game1.SaveGameData { BigScore = best, BigScore2 = best2, BigScore3 = best3 });
            }
        }

        public Game1.SaveGameData ReadSave()
        {
            using (FileStream file = File.OpenRead(SaveFile))
            {
                return (Game1.SaveGameData)new XmlSerializer(typeof(Game1.SaveGameData)).Deserialize(file);
            }
        }

        sealed class Script : GameComponent
        {
            readonly Stack<IEnumerator<object>> steps = new Stack<IEnumerator<object>>();
            readonly bool draw;

            public Script(Microsoft.Xna.Framework.Game game, IEnumerable<object> script, bool draw) : base(game)
            {
                steps.Push(script.GetEnumerator());
                this.draw = draw;
            }

            public override void Update(GameTime gameTime)
            {
                while (steps.Count > 0)
                {
                    if (!steps.Peek().MoveNext()) steps.Pop();
                    else if (steps.Peek().Current is IEnumerable<object> inner) steps.Push(inner.GetEnumerator());
                    else break;
                }
                if (steps.Count == 0) Game.Exit();
                if (!draw) Game.SuppressDraw();
            }
        }
    }
}
