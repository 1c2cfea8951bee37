// Stand-in for the PrefabEvolution editor plug-in (not available here): the base of its exposed data, with its id.
using System;

namespace PrefabEvolution
{
    [Serializable]
    public class BaseExposedData
    {
        public int Id { get; }
    }
}
