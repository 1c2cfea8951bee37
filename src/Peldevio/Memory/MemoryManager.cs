using System;

namespace Peldevio.Memory
{
    /// <summary>
    /// Frees what the sections left behind when a heavy screen closes.
    /// </summary>
    public sealed class MemoryManager : IMemoryManager
    {
        public void CleanUp(bool clearTextureCache = true)
        {
            GC.Collect();
        }
    }
}
