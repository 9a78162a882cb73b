// Stand-in for the camera-shake kit (ThinksquirrelSoftware.Utilities.CameraShake): shaking is output only, a no-op.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        public static void Shake(int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance,
            float speed, float decay, float guiShakeModifier, bool multiplyByTimeScale) { }
    }
}
