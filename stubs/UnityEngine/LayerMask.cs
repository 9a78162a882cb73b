// Stand-in for Unity's LayerMask (UnityEngine): the project's layer table (Unity's built-ins, then the names the code uses).
using System;
namespace UnityEngine
{
    public struct LayerMask
    {
        /// <summary>
        /// A layer is its index in this fixed table. Unity reads the layer names from the project's
        /// settings.
        /// </summary>
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Player", "Enemy", "EnemyNoEntry", "Terrain", "SceneItem", "SuWuBox", "UICutOff", "LevelScene", "Chaapter", "Info", "bulletCollider" };
        int m;
        public int value { get { return m; } set { m = value; } }
        public static implicit operator int(LayerMask l) { return l.m; }
        public static implicit operator LayerMask(int i) { return new LayerMask { m = i }; }
        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
        public static int GetMask(params string[] layerNames)
        {
            int r = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) r |= 1 << l; }
            return r;
        }
    }
}
