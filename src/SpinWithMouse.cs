/*
 * Turns target, or this object when target is unset, about its local Y axis while the pointer
 * drags, at half a degree per pixel of horizontal drag times speed.
 */
using UnityEngine;

/// <summary>
/// Sample script showing how easy it is to implement a standard rotation on an object.
/// </summary>

[AddComponentMenu("NGUI/Examples/Spin With Mouse")]
public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	public float speed = 1f;
	public bool bLimitedRotation=false ;
	public float limitValue=160;
	Transform mTrans;

	void Start () { mTrans = transform; }
	
	void OnDrag (Vector2 delta) 
	{
		// Clearing the notification keeps a drag from also counting as a click when it is
		// released.
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
		if (target != null)
		{
			if(bLimitedRotation)
			{
				Quaternion rt= Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
				
				float yroate=rt.eulerAngles.y;
				// With the limit on, a turn is refused when the new Y angle lies between
				// limitValue and 360-limitValue; with 160, angles from 160 to 200 are blocked, so
				// the object swings at most 160 degrees either way from 0.
				if(yroate>=limitValue&&yroate<=(360-limitValue))
				{
					return;
				}
				target.localRotation=rt;
			}
			else
			{
				target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
			}
			
		}
		else if(bLimitedRotation==true)//当有限制移动的时候
		{
			Quaternion rt= Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
			
			float yroate=rt.eulerAngles.y;
			if(yroate>=limitValue&&yroate<=(360-limitValue))
			{
				return;
			}
			mTrans.localRotation=rt;
		}
		else
		{
			mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
		}
	}
}
