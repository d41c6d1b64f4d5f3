// Stand-in for the Xbox 360 gamepads: two SDL virtual game controllers, attached once per process,
// that MonoGame's GamePad reads as the connected pads One and Two. Their buttons and D-pad are set
// through Set.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace KeyboardPad
{
    public class VirtualPads : GameComponent
    {
        const string Sdl = "SDL2";
        static IntPtr[] pads;

        // Buttons in SDL_GameControllerButton order.
        static readonly Buttons[] order =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight,
        };

        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        /// <summary>
        /// Attaches the pads the first time; call it after the Game is constructed, which starts SDL.
        /// </summary>
        public VirtualPads(Game game) : base(game)
        {
            if (pads != null) return;
            NativeLibrary.SetDllImportResolver(typeof(VirtualPads).Assembly, Resolve);
            pads = new IntPtr[2];
            for (int i = 0; i < pads.Length; i++)
            {
                int index = SDL_JoystickAttachVirtual(1, 6, order.Length, 0);
                pads[i] = SDL_JoystickOpen(index);
                if (index < 0 || pads[i] == IntPtr.Zero) throw new InvalidOperationException("SDL could not attach a virtual pad");
            }
        }

        /// <summary>
        /// Presses or releases a button of pad One or Two; GamePad shows it from the next frame on.
        /// </summary>
        public void Set(PlayerIndex player, Buttons button, bool pressed)
        {
            SDL_JoystickSetVirtualButton(pads[(int)player], Array.IndexOf(order, button), (byte)(pressed ? 1 : 0));
        }

        /// <summary>
        /// Releases every button of both pads.
        /// </summary>
        public void ReleaseAll()
        {
            foreach (Buttons button in order)
            {
                Set(PlayerIndex.One, button, false);
                Set(PlayerIndex.Two, button, false);
            }
        }

        // The SDL library that MonoGame loaded: its own copy for this machine where the output has
        // one, else the system's.
        static IntPtr Resolve(string name, Assembly assembly, DllImportSearchPath? path)
        {
            if (name != Sdl) return IntPtr.Zero;
            string arch = RuntimeInformation.ProcessArchitecture.ToString().ToLowerInvariant();
            string own = Path.Combine(AppContext.BaseDirectory, "runtimes", "linux-" + arch, "native", "libSDL2-2.0.so.0");
            return NativeLibrary.Load(File.Exists(own) ? own : "libSDL2-2.0.so.0");
        }
    }
}
