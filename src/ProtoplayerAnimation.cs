/*
 * Holds one player animation row per id, with a string for each idle, walk, hurt, attack, catch,
 * fight-idle and other state slot; it is a plain data holder with no loading logic of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProtoplayerAnimation
{
	public int id;
	public string idle1;
	public string idle2;
	public string idle3;
	public string idle4;
	public string idle5;
	public string walk1;
	public string walk2;
	public string walk3;
	public string walk4;
	public string walk5;
	public string hurt1;
	public string hurt2;
	public string hurt3;
	public string hurt4;
	public string hurt5;
	/// <summary>
	/// attack1 and attack_back1 are lists, unlike the other attack slots, which each hold a single
	/// string.
	/// </summary>
	public List<string> attack1;
	public List<string> attack_back1;
	public string attack2;
	public string attack_back2;
	public string attack3;
	public string attack_back3;
	public string catch1;
	public string catch_hurt;
	public string catch_break;
	public string Interactivity;
	public string death;
	public string born;
	public string born_idle;
	public string fight_idle1;
	public string fight_idle2;
	public string fight_idle3;
	public string fight_idle4;
	public string fight_idle5;
	public string beatback;
}
