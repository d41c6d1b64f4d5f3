// Stand-in for Microsoft.Xna.Framework.Storage (Xbox 360 only; MonoGame has none): one storage
// device, a folder per title under the user's local application data, really written and read.
using System;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        internal StorageDevice() { }

        public bool IsConnected { get { return true; } }

        public StorageContainer OpenContainer(string titleName)
        {
            return new StorageContainer(titleName);
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        internal StorageContainer(string titleName)
        {
            Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), titleName);
            System.IO.Directory.CreateDirectory(Path);
        }

        public string Path { get; private set; }

        public void Dispose() { }
    }
}
