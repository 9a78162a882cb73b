/*
 * Moves an object back and forth between two offsets from its start position, shaped by
 * animationcurv, and spawns a fall effect when it stops at the lower end near the player. _Update
 * moves mFactor from 0 to 1 in speend1 seconds and back in speend2 seconds. It pauses wait1
 * seconds at the to end and wait2 seconds at the from end, and UpdatePosition blends between the
 * two points.
 */
using UnityEngine;

[AddComponentMenu("Organ/PressureFollowPlayer")]
public class PressureFollowPlayer : MyOrgan,IOrgan {

    public int m_ID { get; set; }

    public Vector3 from = Vector3.zero;
    public Vector3 to = Vector3.zero;

    public float speend1 = 1f;
    public float speend2 = 1f;
    public float wait1 = 0f;
    public float wait2 = 0f;
    public AnimationCurve animationcurv = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 1));
    public bool igoreTimeScale = false;

    private float mWait1;
    private float mWait2;

    /// <summary>
    /// World end points, fixed in Initial from the position at that moment; later movement of the
    /// object does not shift them.
    /// </summary>
    private Vector3 mFrom;
    private Vector3 mTo;

    private bool isShake;

    /// <summary>
    /// Signed leg duration in seconds: a positive speend1 moves toward mTo, a negative speend2
    /// moves back toward mFrom.
    /// </summary>
    private float mSpeend;
    private float mFactor;
	public float MFactor {
		get {
			return mFactor;
		}
		set {
			mFactor = value;
		}
	}

    public float shakeDistance = 10f;
    public string fallEffectname = "Effect_SP_xiaza";
    public override void Initial()
    {
        mFrom = transform.position + from;
        mTo = transform.position + to;

        mSpeend = speend1;

        mWait1 = wait1;
        mWait2 = wait2;
    }
    public override void _Update()
    {
        UpdateFactor();
    }

    void UpdateFactor()
    {
        float deltatime = igoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

        // With speend1 = 2, mFactor rises by 0.5 per second and passes 1 after two seconds.
        mFactor += 1 / mSpeend * deltatime;

        if (mFactor > 1)
        {
            // isShake limits the bottom check to once per stop. from.y > to.y means the to end is
            // the lower one.
            if (!isShake)
            {
                if (from.y > to.y)
                {
                    OnGoToBottom();
                }

                isShake = true;
            }

            // The pause counts down while mFactor stays above 1. When it runs out, the direction
            // flips and mFactor is set back to 1; the branch below mirrors this at 0.
            mWait1 -= deltatime;
            if (mWait1 < 0)
            {
                mWait1 = wait1;
                mSpeend = -speend2; mFactor = 1;
                isShake = false;
            }
        }
        else if (mFactor < 0)
        {
            if (!isShake)
            {
                // from.y < to.y means the from end is the lower one.
                if (from.y < to.y)
                {
                    OnGoToBottom();
                }
                isShake = true;
            }
            mWait2 -= deltatime;
            if (mWait2 < 0)
            {
                mWait2 = wait2;
                mSpeend = speend1; mFactor = 0;
                isShake = false;
            }
        }

        UpdatePosition(animationcurv.Evaluate(mFactor));
    }

    void OnGoToBottom()
    {
        if (Vector3.Distance(transform.position, Singleton<UnitManager>.instance.mainPlayer.transform.position) < shakeDistance)
        {
            PlayEffect();
        }
    }
    void PlayEffect()
    {
        GameObject fallEffect = InsEffet(fallEffectname);
        fallEffect.transform.parent = null;
        fallEffect.transform.position = new Vector3(collider.bounds.center.x,
                                                        collider.bounds.center.y - collider.bounds.extents.y,
                                                        collider.bounds.center.z);
    }

	private void UpdatePosition(float factor)
    {
        // Linear blend: factor 0 gives mFrom, 1 gives mTo, 0.5 the midpoint.
        transform.position = mFrom * (1 - factor) + mTo * factor;
    }
}
