// Stand-in for the Xbox 360 gamepads: starts the real game with two virtual pads that follow the
// keyboard (key map in the README).
using Hurdle_Turtle_LP1;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace KeyboardPad
{
    class KeyboardPads : VirtualPads
    {
        /// <summary>
        /// Pad Two gets only the D-pad, A, B and Start here, unlike a real Xbox 360 pad, which also
        /// has X, Y, Back, shoulder and stick buttons.
        /// </summary>
        static readonly (PlayerIndex Pad, Keys Key, Buttons Button)[] map =
        {
            (PlayerIndex.One, Keys.Up, Buttons.DPadUp), (PlayerIndex.One, Keys.Down, Buttons.DPadDown),
            (PlayerIndex.One, Keys.Left, Buttons.DPadLeft), (PlayerIndex.One, Keys.Right, Buttons.DPadRight),
            (PlayerIndex.One, Keys.A, Buttons.A), (PlayerIndex.One, Keys.B, Buttons.B),
            (PlayerIndex.One, Keys.X, Buttons.X), (PlayerIndex.One, Keys.Y, Buttons.Y),
            (PlayerIndex.One, Keys.Enter, Buttons.Start), (PlayerIndex.One, Keys.Back, Buttons.Back),
            (PlayerIndex.One, Keys.Q, Buttons.LeftShoulder), (PlayerIndex.One, Keys.E, Buttons.RightShoulder),
            (PlayerIndex.One, Keys.Z, Buttons.LeftStick), (PlayerIndex.One, Keys.C, Buttons.RightStick),
            (PlayerIndex.Two, Keys.I, Buttons.DPadUp), (PlayerIndex.Two, Keys.J, Buttons.DPadLeft),
            (PlayerIndex.Two, Keys.K, Buttons.DPadDown), (PlayerIndex.Two, Keys.L, Buttons.DPadRight),
            (PlayerIndex.Two, Keys.U, Buttons.A), (PlayerIndex.Two, Keys.O, Buttons.B),
            (PlayerIndex.Two, Keys.P, Buttons.Start),
        };

        public KeyboardPads(Game game) : base(game) { }

        public override void Update(GameTime gameTime)
        {
            KeyboardState keys = Keyboard.GetState();
            foreach (var (pad, key, button) in map)
            {
                Set(pad, button, keys.IsKeyDown(key));
            }
        }

        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Components.Add(new KeyboardPads(game));
                game.Run();
            }
        }
    }
}
