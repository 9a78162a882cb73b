/*
 * Abstract state base: only OnEnter must be overridden; the other hooks default to empty.
 */
using UnityEngine;

public abstract class FSMState{
	public byte StateId;
	public virtual void OnBeforEnter(){}
	public abstract void OnEnter();
	public virtual void CopyState( FSMState frontState ){}
	public virtual void Update(){}
	public virtual void OnLeave(){}
}
