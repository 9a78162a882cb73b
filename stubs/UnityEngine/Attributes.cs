// Stand-in for Unity's inspector/editor attributes (UnityEngine): metadata only. Also the two sub-namespaces
// src imports and uses nothing from (UnityEngine.UI, UnityEngine.SceneManagement).
using System;
namespace UnityEngine
{
    public class PropertyAttribute : Attribute { public int order { get; set; } }
    public sealed class HideInInspector : Attribute { }
    public sealed class SerializeField : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute() { height = 8; } public SpaceAttribute(float height) { this.height = height; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    /// <summary>
    /// The type argument is dropped in this stub, unlike Unity, which keeps it in the attribute and
    /// adds that component alongside.
    /// </summary>
    public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
}
namespace UnityEngine.UI { internal static class Namespace { } }
namespace UnityEngine.SceneManagement { internal static class Namespace { } }
