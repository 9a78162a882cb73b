/*
 * Chooses which rigidbody motion is serialized: linear velocity, angular velocity, or both.
 */
using UnityEngine;

public enum OnSerializeRigidBody
{
    OnlyVelocity = 0,
    OnlyAngularVelocity = 1,
    All = 2
}
