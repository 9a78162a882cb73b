using System.Collections.Generic;

/// <summary>
/// One growUp row: proto_id, several Vector3 values, a Vector3 list, two ints isCreateEffect and
/// isHero, and two string lists.
/// </summary>
public class ProtogrowUp
{
	public int proto_id;
	public UnityEngine.Vector3 growUp_position;
	public List<UnityEngine.Vector3> growUp_cameraSuit;
	public UnityEngine.Vector3 growUp_rotation;
	public UnityEngine.Vector3 growUp_cameraPosition; 
	public UnityEngine.Vector3 growUp_cameraRotation;
	public int isCreateEffect;
	public int isHero;
	public UnityEngine.Vector3 EffectPosition; 
	public List<string> EffectName;
	public List<string> EffectHeroPosition;
}
