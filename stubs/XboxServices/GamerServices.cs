// Stand-in for Microsoft.Xna.Framework.GamerServices (Xbox 360 only; MonoGame has none). Xbox Live
// sign-in, the marketplace and the Guide's dialogs are not rebuilt: nobody is ever signed in, the
// game stays in trial (unpaid) and each dialog writes one line to the console instead of showing.
// The storage device selector completes at once with the one local device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public enum MessageBoxIcon { None, Error, Warning, Alert }

    public enum GamerPresenceMode { AtMenu, GameOver, SinglePlayer, Paused }

    public sealed class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }

    public sealed class SignedInGamer
    {
        internal SignedInGamer() { }

        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public GamerPresence Presence { get; } = new GamerPresence();

        public bool IsSignedInToLive { get { return false; } }
    }

    /// <summary>
    /// The gamers signed in on this machine's pads: with no Xbox Live here, none.
    /// </summary>
    public sealed class SignedInGamerCollection : IEnumerable<SignedInGamer>
    {
        readonly List<SignedInGamer> gamers = new List<SignedInGamer>();

        internal SignedInGamerCollection() { }

        public SignedInGamer this[PlayerIndex index] { get { return null; } }

        public IEnumerator<SignedInGamer> GetEnumerator() { return gamers.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public static class Guide
    {
        static readonly StorageDevice device = new StorageDevice();

        public static bool IsVisible { get { return false; } }

        /// <summary>
        /// The billing stand-in: unpaid. Only a test sets it.
        /// </summary>
        public static bool IsTrialMode { get; internal set; } = true;

        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            return Complete(device, callback, state);
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("Guide: sign-in is not available here, nobody can sign in.");
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Guide: the marketplace for pad " + player + " is not available here.");
        }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine("Guide: message box \"" + title + "\": " + text + " [" + string.Join(" | ", buttons) + "]");
            return Complete((int?)focusButton, callback, state);
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return (int?)((CompletedResult)result).Value;
        }

        static IAsyncResult Complete(object value, AsyncCallback callback, object state)
        {
            CompletedResult result = new CompletedResult(value, state);
            if (callback != null) callback(result);
            return result;
        }

        sealed class CompletedResult : IAsyncResult
        {
            public CompletedResult(object value, object state)
            {
                Value = value;
                AsyncState = state;
            }

            public object Value { get; private set; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }
}
