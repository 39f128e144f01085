// Stand-in for PoolManager (PathologicalGames), which can't be had here: a pool makes a new
// instance of the named prefab, which the host supplies, at each Spawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool
    {
        public Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

        public Transform Spawn(string prefabName)
        {
            return prefabs[prefabName]().transform;
        }
    }
}
