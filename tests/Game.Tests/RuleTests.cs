/*
 * Exercises the game's core rules by driving a real GameRun through scripted frames and reading
 * its private state by name. Each test builds a fresh GameRun, writes an iterator script that
 * yields to let the game advance, and hands it to Play. Scripts first reach the menu, then start a
 * run. Between yields they plant the shadow on an obstacle pool, press pad buttons or overwrite
 * counters, then assert on flags, lives, shells, positions and speed. The loading test instead
 * prepares a save file before play and checks the high scores afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Hurdle_Turtle_LP1;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: hits, lives, invincibility, speed tiers and loading.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void HurdleHitWhileRunningTripsCostsAShellAndGivesTwoHundredFramesOfInvincibility()
        {
            // The shadow on a hurdle must trip the runner, take the third shell, move turtle and
            // shadow back to their start points and leave the runner invincible.
            GameRun run = new GameRun();
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.StartRun();
                run.PlaceOn("shadow", "Hurdles");
                yield return run.Frames(2);
                Assert.True(run.Flag("flagtrip"));
                // Lives fall only once the trip has played out, so the script waits for it, with
                // 200 as the bound passed to Until.
                yield return run.Until(() => run.Get<int>("lives") == 2, 200);
                // Shells are lost from the top index down, so losing one life clears index 2 and
                // keeps index 1.
                Assert.False(run.Get<GameObject[]>("Shells")[2].alive);
                Assert.True(run.Get<GameObject[]>("Shells")[1].alive);
                Assert.Equal(new Vector2(100, 400), run.Get<AnimatedTexture>("turtle").Position);
                Assert.Equal(new Vector2(164, 464), run.Get<GameObject>("shadow").position);
                Assert.False(run.Flag("flagtrip"));

                int frames = 0;
                // Each pass yields null once, so frames counts how many frames invincibility
                // lasts.
                for (; run.Flag("flagInvinsible"); frames++)
                {
                    // Re-placing on a hurdle for the first 150 frames shows that hurdles cannot
                    // trip the runner while it is invincible.
                    if (frames < 150) run.PlaceOn("shadow", "Hurdles");
                    Assert.False(run.Flag("flagtrip"));
                    yield return null;
                }
                // The respawn frame already counts down, so 199 more frames make the 200.
                Assert.Equal(199, frames);
                Assert.Equal(2, run.Get<int>("lives"));
            }
            run.Play(Script);
        }

        [Fact]
        public void HurdleDoesNotTripAJumpingRunner()
        {
            GameRun run = new GameRun();
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.StartRun();
                // Holding A starts a jump, and the hurdle is placed only once flagJumping is set,
                // so the collision happens in the air.
                run.Pads.Set(PlayerIndex.One, Buttons.A, true);
                yield return run.Until(() => run.Flag("flagJumping"), 10);
                run.PlaceOn("shadow", "Hurdles");
                // The check runs until the runner has both risen and fallen, covering every
                // airborne frame.
                while (run.Flag("flagJumping") || run.Flag("flagFalling"))
                {
                    Assert.False(run.Flag("flagtrip"));
                    yield return null;
                }
                Assert.Equal(3, run.Get<int>("lives"));
            }
            run.Play(Script);
        }

        [Theory]
        [InlineData("Walls", 20)]
        [InlineData("TopWalls", 60)]
        public void WallsAndTopWallsSmackAndPushTheShadowOn(string pool, float yOffset)
        {
            GameRun run = new GameRun();
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.StartRun();
                float x = run.Get<GameObject>("shadow").position.X;
                // TopWalls need a larger vertical offset (60 against 20) to reach the shadow, so
                // the pool and offset come in pairs.
                run.PlaceOn("shadow", pool, yOffset);
                yield return null;
                Assert.True(run.Flag("flagsmack"));
                // A smack pushes the shadow 32 pixels to the right on the same frame.
                Assert.Equal(x + 32, run.Get<GameObject>("shadow").position.X);
                yield return run.Until(() => run.Get<int>("lives") == 2, 200);
                Assert.False(run.Flag("flagsmack"));
            }
            run.Play(Script);
        }

        [Fact]
        public void FifteenthObstacleOfLevelOneReachesTheFirstSpeedTier()
        {
            GameRun run = new GameRun();
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.StartRun();
                // With 14 obstacles counted and countGenerate at 1, the next frame generates the
                // 15th obstacle, which should raise the tier.
                run.Set("countObstacles", 14);
                run.Set("countGenerate", 1);
                yield return null;
                Assert.Equal(15, run.Get<int>("countObstacles"));
                Assert.Equal(1.5f, run.Get<float>("speedFactor"));
                Assert.Equal(75, run.Get<int>("topGenerate"));
                Assert.Equal(75, run.Get<int>("topMeter"));
                GameObject hurdle = run.Get<GameObject[]>("Hurdles")[0];
                float x = hurdle.position.X;
                yield return null;
                // At speedFactor 1.5 a hurdle moves 9 pixels left in one frame.
                Assert.Equal(x - 9, hurdle.position.X);
            }
            run.Play(Script);
        }

        [Fact]
        public void AnimationMovesOnOneFrameEachFrameTimeAndWrapsToTheFirst()
        {
            GameRun run = new GameRun();
            List<int> frames = new List<int>();
            IEnumerable<object> Script()
            {
                AnimatedTexture feet = new AnimatedTexture(Vector2.Zero, 0f, 1f, 0f);
                feet.Load(run.Game.Content, "Sprites/Turtle", 2, 4);
                // frame is private, so reflection reads it after each update.
                FieldInfo frame = typeof(AnimatedTexture).GetField("frame", BindingFlags.Instance | BindingFlags.NonPublic);
                // These elapsed times are chosen so the expected frames at the end show one step
                // forward, a hold and a wrap back to frame 0.
                foreach (float elapsed in new[] { 0.2f, 0.1f, 0.1f, 0.15f, 0.5f })
                {
                    feet.UpdateFrame(elapsed);
                    frames.Add((int)frame.GetValue(feet));
                }
                yield break;
            }
            run.Play(Script);

            Assert.Equal(new[] { 0, 1, 1, 0, 0 }, frames);
        }

        [Theory]
        [InlineData("saved")]
        [InlineData("missing")]
        [InlineData("empty")]
        public void LoadGameRaisesLevelsTwoAndThreeToFiftyMetres(string save)
        {
            GameRun run = new GameRun();
            // Scores 60, 30 and 49 test both sides of the 50 floor: 60 is kept while 30 and 49 are
            // raised.
            if (save == "saved") run.WriteSave(60, 30, 49);
            if (save == "empty")
            {
                // The empty case needs the directory to exist before an empty save file can be
                // written.
                Directory.CreateDirectory(Path.GetDirectoryName(run.SaveFile));
                File.WriteAllText(run.SaveFile, "");
            }
            run.Play(() => new object[] { run.ToMenu() });

            // Only a saved first score above 50 survives; a missing or empty save leaves every
            // score at 50.
            Assert.Equal(save == "saved" ? 60 : 50, run.Game.hiscore);
            Assert.Equal(50, run.Game.hiscore2);
            Assert.Equal(50, run.Game.hiscore3);
        }
    }
}
