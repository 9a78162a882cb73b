/*
 * On DoShake, passes all the inspector-set shake settings to CameraShake.Shake. Nothing runs in
 * Start or Update.
 */
using UnityEngine;
using ThinksquirrelSoftware.Utilities;

public class ShakeCameraTrigger : MonoBehaviour
{
	public int numberOfShakes = 2;
	public Vector3 shakeAmount = Vector3.one;
	public Vector3 rotationAmount = Vector3.one;
	public float distance = .1f;
	public float speed = 50.0f;
	public float decay = .2f;
	public float guiShakeModifier = 1f;
	public bool multiplyByTimeScale = true;
	
	// Use this for initialization
	void Start ()
	{
	}

	public void DoShake()
	{
		// Each call starts a shake with the current field values, so changes made in the inspector
		// apply to the next shake.
		CameraShake.Shake(numberOfShakes, shakeAmount, rotationAmount, distance, speed, decay, guiShakeModifier, multiplyByTimeScale);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
