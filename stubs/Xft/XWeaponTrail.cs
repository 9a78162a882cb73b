// Stand-in for the Xft weapon-trail effect script (XWeaponTrail): output only; the game reads mMeshObj to destroy it.
using UnityEngine;

namespace Xft
{
    public class XWeaponTrail : MonoBehaviour
    {
        public GameObject mMeshObj;
    }
}
