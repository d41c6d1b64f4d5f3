/*
 * Drives the real game end to end, one test per feature. Each test makes a GameRun with its own
 * save folder, writes a script of waits and pad taps, and hands it to Play, which runs the game
 * loop until the script ends or the game exits. Scripts read and set the game's private fields by
 * name, to check its state and to force cases such as a hurdle under a player's shadow. Asserts
 * inside a script run between frames, and those after Play check the state the game was left in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Hurdle_Turtle_LP1;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// One test for each job the game offers, driven through the game loop with the pads.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void StartPassesSplashScreensAndStorageToTitleMenuWithSavedBestDistances()
        {
            // The save is written before Play, so the new game finds it in this run's fresh folder
            // when storage is selected.
            GameRun run = new GameRun();
            run.WriteSave(123, 77, 64);
            bool sawSecondSplash = false;
            IEnumerable<object> Script()
            {
                // This waits for the second splash, so the first splash must hand over to it on
                // its own.
                yield return run.Until(() => run.Flag("flagSplashTaldaria"));
                sawSecondSplash = true;
                yield return run.ToMenu();
                yield return run.Frames(2);
            }
            // Drawing is on here because the splash screens advance in the render path as well as
            // in Update.
            run.Play(Script, draw: true);

            Assert.True(sawSecondSplash);
            // A storage device is only held once the selector has completed, which the title menu
            // waits for.
            Assert.NotNull(run.Get<object>("device"));
            Assert.Equal(123, run.Game.hiscore);
            Assert.Equal(77, run.Game.hiscore2);
            Assert.Equal(64, run.Game.hiscore3);
        }

        [Fact]
        public void TitleMenuOpensCreditsAnd8BitScreenAndBackExits()
        {
            GameRun run = new GameRun();
            // This stays true only if Back makes the game exit: Game.Exit stops the loop, so the
            // script is never resumed past that tap.
            bool exited = true;
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.Tap(Buttons.RightShoulder);
                Assert.True(run.Flag("flagCredits") && !run.Flag("flagMenu"));
                yield return run.Tap(Buttons.B);
                Assert.True(run.Flag("flagMenu") && !run.Flag("flagCredits"));
                yield return run.Tap(Buttons.LeftShoulder);
                Assert.True(run.Flag("flag8bit") && !run.Flag("flagMenu"));
                yield return run.Tap(Buttons.B);
                Assert.True(run.Flag("flagMenu") && !run.Flag("flag8bit"));
                yield return run.Tap(Buttons.Back);
                exited = false;
            }
            run.Play(Script);

            Assert.True(exited);
        }

        [Fact]
        public void KidsModeTogglesAfterCooldownAndRunsWithoutCollisionsSpeedUpsOrBestDistance()
        {
            GameRun run = new GameRun();
            IEnumerable<object> Combo()
            {
                // The combo only counts once the countKidsMode cooldown has run down to 0.
                yield return run.Until(() => run.Get<int>("countKidsMode") == 0);
                yield return run.Tap(Buttons.LeftStick, Buttons.RightStick, Buttons.B);
            }
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return Combo();
                Assert.True(run.Flag("flagKidsMode"));
                // Pressed again straight away, during the cooldown, the combo changes nothing.
                yield return run.Tap(Buttons.LeftStick, Buttons.RightStick, Buttons.B);
                Assert.True(run.Flag("flagKidsMode"));
                yield return Combo();
                Assert.False(run.Flag("flagKidsMode"));
                yield return Combo();
                Assert.True(run.Flag("flagKidsMode"));

                yield return run.StartRun();
                // Distance 60 beats the best of 50, and countObstacles 14 with countGenerate 1
                // brings the fifteenth obstacle at once, the point where a speed-up would be
                // checked.
                run.Set("distance", 60);
                run.Set("countObstacles", 14);
                run.Set("countGenerate", 1);
                run.PlaceOn("shadow", "Hurdles");
                yield return run.Frames(3);
                Assert.True(run.Get<int>("score") >= 60);
                // The best stays at 50 although the score reached at least 60, so kids mode
                // records no best distance.
                Assert.Equal(50, run.Game.hiscore);
                Assert.False(run.Flag("flagtrip"));
                Assert.Equal(15, run.Get<int>("countObstacles"));
                // Fifteen obstacles without a trip and an unchanged speedFactor show that the
                // hurdle was passed through and that no speed-up came.
                Assert.Equal(1f, run.Get<float>("speedFactor"));
            }
            run.Play(Script);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void PlayerSelectLocksInPlayerOneAndLetsPadTwoJoinOnlyInFullGame(bool trial)
        {
            // With trial true, pad Two's Start must be ignored; with trial false, it must join as
            // the second player.
            GameRun run = new GameRun(trial);
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.Tap(Buttons.Start);
                Assert.True(run.Flag("flagPlayerSelect") && run.Flag("flagControllerLockedIn"));
                Assert.Equal(PlayerIndex.One, run.Get<PlayerIndex>("controllingPlayer"));
                yield return run.Tap(PlayerIndex.Two, Buttons.Start);
                Assert.Equal(!trial, run.Flag("flag2Player"));
                yield return run.Tap(Buttons.B);
                Assert.True(run.Flag("flagMenu") && !run.Flag("flagPlayerSelect"));
                // Backing out clears both the lock-in and the second player, so the next visit
                // starts fresh.
                Assert.False(run.Flag("flagControllerLockedIn") || run.Flag("flag2Player"));
                yield return run.Tap(Buttons.Start);
                yield return run.Tap(Buttons.A);
                Assert.True(run.Flag("flagLevelSelect") && !run.Flag("flagPlayerSelect"));
            }
            run.Play(Script);
        }

        [Fact]
        public void LevelSelectMovesWithinThreeLevelsAndTrialBuzzesOnLevelTwo()
        {
            GameRun run = new GameRun();
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.Tap(Buttons.Start);
                yield return run.Tap(Buttons.A);
                Assert.True(run.Flag("flagLevelSelect"));
                // Three presses down stop at level 3, one step past the last move, which shows the
                // selector is clamped.
                for (int i = 0; i < 3; i++) yield return run.Tap(Buttons.DPadDown);
                Assert.Equal(3, run.Get<int>("selectorpos"));
                // The selector's Y goes from 39 at level 1 to 419 at level 3.
                Assert.Equal(419, run.Get<AnimatedTexture>("selector").Position.Y);
                for (int i = 0; i < 3; i++) yield return run.Tap(Buttons.DPadUp);
                Assert.Equal(1, run.Get<int>("level"));
                Assert.Equal(39, run.Get<AnimatedTexture>("selector").Position.Y);
                yield return run.Tap(Buttons.DPadDown);
                // In trial, A on level 2 leaves the level select open and starts no gameplay.
                yield return run.Tap(Buttons.A);
                Assert.True(run.Flag("flagLevelSelect") && !run.Flag("flagGameplay"));
                yield return run.Tap(Buttons.B);
                Assert.True(run.Flag("flagMenu") && !run.Flag("flagLevelSelect"));
            }
            run.Play(Script);
        }

        [Fact]
        public void LevelSelectStartsTheChosenLevelInFullGame()
        {
            GameRun run = new GameRun(trial: false);
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.Tap(Buttons.Start);
                yield return run.Tap(Buttons.A);
                yield return run.Tap(Buttons.DPadDown);
                yield return run.Tap(Buttons.DPadDown);
                yield return run.Tap(Buttons.A);
                Assert.True(run.Flag("flagGameplay") && run.Flag("flagHowToPlay3"));
                // Two presses down from level 1 reach level 3, which opens with its own How To
                // Play screen.
                Assert.Equal(3, run.Get<int>("level"));
            }
            run.Play(Script);
        }

        [Fact]
        public void RunClosesHowToPlayThenCountsDistanceSpawnsObstaclesAndMovesAndJumps()
        {
            GameRun run = new GameRun();
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.Tap(Buttons.Start);
                yield return run.Tap(Buttons.A);
                yield return run.Tap(Buttons.A);
                Assert.True(run.Flag("flagGameplay") && run.Flag("flagHowToPlay"));
                // While How To Play is shown, 120 frames pass with no distance and no obstacles,
                // so the run is held.
                yield return run.Frames(120);
                Assert.Equal(0, run.Get<int>("distance"));
                Assert.Equal(0, run.Get<int>("countObstacles"));
                yield return run.Tap(Buttons.A);
                // The A that closes the screen does not also start a jump.
                Assert.False(run.Flag("flagHowToPlay") || run.Flag("flagJumping"));

                AnimatedTexture turtle = run.Get<AnimatedTexture>("turtle");
                GameObject shadow = run.Get<GameObject>("shadow");
                run.Pads.Set(PlayerIndex.One, Buttons.DPadRight, true);
                yield return run.Frames(10);
                run.Pads.Set(PlayerIndex.One, Buttons.DPadRight, false);
                yield return run.Frames(3);
                Assert.True(turtle.Position.X > 100);
                // The shadow box follows the turtle 64 px to its right.
                Assert.Equal(turtle.Position.X + 64, shadow.position.X);

                yield return run.Tap(Buttons.A);
                Assert.True(run.Flag("flagJumping"));
                // A smaller Y is higher on screen, and 400 is the ground line the turtle lands
                // back on.
                Assert.True(turtle.Position.Y < 400);
                yield return run.Until(() => !run.Flag("flagJumping") && !run.Flag("flagFalling"));
                Assert.Equal(400, turtle.Position.Y);

                yield return run.Until(() => run.Get<int>("distance") == 1 && run.Get<int>("countObstacles") == 1);
                GameObject hurdle = run.Get<GameObject[]>("Hurdles")[0];
                float x = hurdle.position.X;
                yield return null;
                // With IsFixedTimeStep off, an exact 6 px step shows that hurdles move a fixed
                // amount per update rather than per second.
                Assert.Equal(x - 6, hurdle.position.X);
                Assert.Equal(488, hurdle.position.Y);
            }
            run.Play(Script, draw: true);
        }

        [Fact]
        public void LosingTheLastLifeEndsTheRunAndSavesTheBestDistanceForTheNextStart()
        {
            GameRun run = new GameRun();
            int best = 0;
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.StartRun();
                // Distance 90 makes any best over 90 come from this run and not from a default.
                run.Set("distance", 90);
                for (int frame = 0; !run.Flag("flagGameOver"); frame++)
                {
                    Assert.True(frame < 2000);
                    // A hurdle is placed only when the turtle can be hit, so each one costs a
                    // life; 2000 frames bounds the wait.
                    if (!run.Flag("flagInvinsible") && !run.Flag("flagtrip")) run.PlaceOn("shadow", "Hurdles");
                    yield return null;
                }
                Assert.Equal(0, run.Get<int>("lives"));
                Assert.All(run.Get<GameObject[]>("Shells"), shell => Assert.False(shell.alive));
                best = run.Game.hiscore;
                Assert.True(best > 90);
                int held = 0;
                for (; !run.Flag("flagMenu"); held++)
                {
                    Assert.True(run.Flag("flagGameOver") && held < 300);
                    yield return null;
                }
                // Game over holds exactly 200 frames before the title menu comes back.
                Assert.Equal(200, held);
                Assert.Equal(best, run.ReadSave().BigScore);
            }
            run.Play(Script);
            // A new Game1 in the same data folder must load the best just saved.
            run.Play(() => new object[] { run.ToMenu() });

            Assert.Equal(best, run.Game.hiscore);
        }

        [Fact]
        public void StartPausesBResumesAndBackAbandonsTheRunToTheMenu()
        {
            GameRun run = new GameRun();
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.StartRun();
                yield return run.Tap(Buttons.Start);
                Assert.True(run.Flag("flagPaused") && !run.Flag("flagGameplay"));
                // Both counters are read while paused, to show that 120 paused frames change
                // neither of them.
                int distance = run.Get<int>("distance"), countMeter = run.Get<int>("countMeter");
                yield return run.Frames(120);
                Assert.Equal(distance, run.Get<int>("distance"));
                Assert.Equal(countMeter, run.Get<int>("countMeter"));
                yield return run.Tap(Buttons.B);
                Assert.True(run.Flag("flagGameplay") && !run.Flag("flagPaused"));
                yield return run.Tap(Buttons.Start);
                // Abandoning through Back still writes the save file.
                yield return run.Tap(Buttons.Back);
                Assert.True(run.Flag("flagMenu") && !run.Flag("flagPaused") && !run.Flag("flagGameplay"));
                Assert.True(File.Exists(run.SaveFile));
            }
            run.Play(Script);
        }

        [Fact]
        public void TwoPlayersRunWithTheirOwnShellsAndTheRunEndsWhenBothAreOut()
        {
            GameRun run = new GameRun(trial: false);
            IEnumerable<object> Script()
            {
                yield return run.ToMenu();
                yield return run.Tap(Buttons.Start);
                yield return run.Tap(PlayerIndex.Two, Buttons.Start);
                yield return run.Tap(Buttons.A);
                yield return run.Tap(Buttons.A);
                yield return run.Tap(Buttons.A);
                Assert.True(run.Flag("flag2Player") && run.Flag("flagGameplay"));

                AnimatedTexture girdle = run.Get<AnimatedTexture>("girdle");
                yield return run.Tap(PlayerIndex.Two, Buttons.DPadDown);
                // Pad Two's D-pad moves only the second character; the turtle stays on its ground
                // line of 400.
                Assert.True(girdle.Position.Y > 450);
                Assert.Equal(400, run.Get<AnimatedTexture>("turtle").Position.Y);

                run.PlaceOn("shadow2", "Hurdles");
                yield return run.Until(() => run.Get<int>("lives2") == 2);
                Assert.Equal(3, run.Get<int>("lives"));
                // Shells2 shows player two's lives: losing one of 3 clears the shell at index 2,
                // while player one keeps all of them.
                Assert.False(run.Get<GameObject[]>("Shells2")[2].alive);
                Assert.True(run.Get<GameObject[]>("Shells")[2].alive);

                run.Set("lives", 0);
                run.PlaceOn("shadow", "Hurdles");
                yield return run.Until(() => run.Flag("flagGameOver"));
                // After player one is out, play goes on for player two, whose score keeps growing
                // past player one's.
                yield return run.Frames(100);
                Assert.True(run.Flag("flagGameplay"));
                Assert.True(run.Get<int>("score2") > run.Get<int>("score"));

                // Player two is hit only after their invincibility from the last hit has ended, so
                // the hit counts.
                yield return run.Until(() => !run.Flag("flagInvinsible2"));
                run.Set("lives2", 0);
                run.PlaceOn("shadow2", "Hurdles");
                yield return run.Until(() => run.Flag("flagGameOver2"));
                yield return null;
                // With both players out, gameplay stops on the next frame.
                Assert.False(run.Flag("flagGameplay"));
            }
            run.Play(Script, draw: true);
        }

        [Fact]
        public void UnlockInTrialAsksForSignInAndStaysInTrial()
        {
            GameRun run = new GameRun();
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured to catch Guide's messages, and restored in finally even
            // if Play throws.
            Console.SetOut(output);
            try
            {
                run.Play(() => new object[] { run.ToMenu(), run.Tap(Buttons.Y) });
            }
            finally
            {
                Console.SetOut(console);
            }

            // In trial, Y on the menu asks for sign-in, which writes a line containing "sign-in"
            // to the console and leaves the game in trial on the menu.
            Assert.Contains("sign-in", output.ToString());
            Assert.True(Guide.IsTrialMode);
            Assert.True(run.Flag("flagMenu"));
        }
    }
}
