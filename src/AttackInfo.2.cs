using System;
using UnityEngine;

/// <summary>
/// Arrays, sector, rectangle, callback and animation name start null until assigned.
/// </summary>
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
