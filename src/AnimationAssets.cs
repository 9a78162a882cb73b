/*
 * Keeps a serializable list of key and animation clip pairs as a ScriptableObject asset; each
 * entry is built with the two-value constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimationAssets : ScriptableObject
{

	public List<AnimationAssetsModel> aniModelList;
	[System.Serializable]
	public class AnimationAssetsModel 
	{
		public string key;
		public AnimationClip clip;

		public  AnimationAssetsModel(string key, AnimationClip clip)
		{
			this.key = key;
			this.clip = clip;

		}
		
	}
}
