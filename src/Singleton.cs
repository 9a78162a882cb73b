/*
 * Shares one static T per closed generic type, assignable only by subclasses.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour
{
	protected static T _instance;

	public Singleton ()
	{
	}

	/// <summary>
	/// Returns the default of T until _instance is assigned.
	/// </summary>
	public static T instance {
		get{ return _instance;}
	}
}
