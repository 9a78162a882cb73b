/*
 * Plain data holders that describe an attack. RectangleInfo and SectorInfo give a hit area's size
 * and offset, in the forms that Unit.CheckOnRectangle and Unit.CheckOnSector take. AttackInfo
 * bundles damage, effect and audio ids, timing, a target position and a completion callback for
 * Unit.Attack.
 */
using System;
using UnityEngine;

public class RectangleInfo
{
    public float length;
    public float width;
    public float height;
    public Vector3 offset;
    public RectangleInfo(float length, float width, float height, Vector3 offset)
    {
        this.length = length;
        this.width = width;
        this.height = height;
        this.offset = offset;
    }
}

public class SectorInfo
{
    public float radius;
    /// <summary>
    /// Full opening angle in degrees; CheckOnSector accepts targets up to half of it on either side
    /// of forward.
    /// </summary>
    public float angle;
    public  float height;
    public Vector3 offset;
    /// <summary>
    /// The parameter order is angle, radius, height, offset, which differs from the field order,
    /// and swapped floats still compile.
    /// </summary>
    public SectorInfo(float angle,float radius,float height,Vector3 offset)
    {
        this.angle = angle;
        this.radius = radius;
        this.height = height;
        this.offset = offset;
    }
}

public class AttackInfo
{
	public int lostHpValue;

	public int attackType;

	public float attackTime;

	public SectorInfo sector;

	public RectangleInfo rectangle;

	public int[] attackEffect;

	public int[] targetHurtEffect;

	public Vector3 setTargetPos;

	public Action attackOverCallBack;

	public string aniName;

	public int hurtAudio;

	public int areaType;
}
