/*
 * Holds a character's combat stats and the or_ group of floor, ladder, board, box and transmit
 * modifiers. Each value sits in an EncryptionMenoryCode.EncryInt or EncryString field and is
 * handed out as a plain int or string through an explicit cast in its getter. The fields are
 * protected and start at 0 or an empty string, so apart from the two public setters, classid and
 * lian_zhao, only derived classes can fill them. The lian_zhao setter clamps its input into 1..6.
 */
using UnityEngine;

public class AttrData
{
	/// <summary>
	/// Initialising these fields from 0 or string.Empty depends on implicit conversions of the
	/// EncryptionMenoryCode types; the getters read them back with explicit casts.
	/// </summary>
	protected EncryptionMenoryCode.EncryInt _protoid = 0;
	protected EncryptionMenoryCode.EncryString _name = string.Empty;
	
	protected EncryptionMenoryCode.EncryInt _classid = 0;
	protected EncryptionMenoryCode.EncryInt _attack = 0;
	protected EncryptionMenoryCode.EncryInt _fight = 0;
	protected EncryptionMenoryCode.EncryInt _attack_low = 0;
	protected EncryptionMenoryCode.EncryInt _attack_high = 0;
	protected EncryptionMenoryCode.EncryInt _defence = 0;
	protected EncryptionMenoryCode.EncryInt _critical_damage = 0;
	protected EncryptionMenoryCode.EncryInt _critical_rate = 0;
	protected EncryptionMenoryCode.EncryInt _damage_add = 0;
	protected EncryptionMenoryCode.EncryInt _damage_reduce = 0;
	protected EncryptionMenoryCode.EncryInt _attack_type = 0;
	protected EncryptionMenoryCode.EncryInt _attack_anger_add = 0;
	protected EncryptionMenoryCode.EncryInt _beattack_anger_add = 0;
	protected EncryptionMenoryCode.EncryInt _move_speed = 0;
	protected EncryptionMenoryCode.EncryInt _or_spikesfloor_reduce = 0 ;
	protected EncryptionMenoryCode.EncryInt _or_pressure_reduce = 0 ;
	protected EncryptionMenoryCode.EncryInt _or_floorsand_reduce = 0 ;
	protected EncryptionMenoryCode.EncryInt _or_floorice_reduce = 0 ;
	protected EncryptionMenoryCode.EncryInt _or_box_add_hp_ercent = 0 ;
	protected EncryptionMenoryCode.EncryInt _or_upladder_speed_percent = 0 ;
	protected EncryptionMenoryCode.EncryInt _or_upladder_speed_add_hp = 0 ;
	protected EncryptionMenoryCode.EncryInt _or_transformboard_add_hp = 0 ;
	protected EncryptionMenoryCode.EncryInt _or_transmit_add_hp = 0 ;
	
	/// <summary>
	/// Starts at 0, which the lian_zhao setter can never store; only a derived class writing the
	/// field directly can leave it outside 1..6.
	/// </summary>
	protected EncryptionMenoryCode.EncryInt _lian_zhao = 0;  //连招


	
	public AttrData()
	{
	}
	
	public int protoid
	{
		get {return (int)_protoid;} 
	}
	
	public string name
	{
		get { return (string)_name;} 
	}
	
	/// <summary>
	/// Settable from outside, unlike most attributes here, and stored without any range check.
	/// </summary>
	public int classid
	{
		get { return (int)_classid;} 
		set{ _classid = value;} 
	}
	
	public int attack
	{
		get { return (int)_attack;} 			
	}
	
	
	public int fight
	{
		get { return (int)_fight;} 			
	}
	
	public int attack_low
	{
		get {return (int)_attack_low;} 
	}
	
	public int attack_high
	{
		get {return (int)_attack_high;} 
	}

	public int defence
	{
		get {return (int)_defence;} 
	}
	public int critical_damage
	{
		get {return (int)_critical_damage;} 
	}
	public int critical_rate
	{
		get {return (int)_critical_rate;} 
	}

	public int damage_add
	{
		get {return (int)_damage_add;} 
	}
	public int damage_reduce
	{
		get {return (int)_damage_reduce;} 
	}

	public int attack_type
	{
		get {return (int)_attack_type;} 
	}

	public int attack_anger_add
	{
		get {return (int)_attack_anger_add;} 
	}

	public int beattack_anger_add
	{
		get {return (int)_beattack_anger_add;} 
	}

	
	public int move_speed
	{
		get { return (int)_move_speed;} 
	}
	
	public int or_spikesfloor_reduce
	{
		get { return (int)_or_spikesfloor_reduce;} 
	}
	
	public int or_pressure_reduce
	{
		get { return (int)_or_pressure_reduce;} 
	}
	
	public int or_floorsand_reduce
	{
		get { return (int)_or_floorsand_reduce;} 
	}
	
	public int or_floorice_reduce
	{
		get { return (int)_or_floorice_reduce;} 
	}
	
	public int or_box_add_hp_ercent
	{
		get { return (int)_or_box_add_hp_ercent;} 
	}
	
	public int or_upladder_speed_percent
	{
		get { return (int)_or_upladder_speed_percent;} 
	}
	
	public int or_upladder_speed_add_hp
	{
		get { return (int)_or_upladder_speed_add_hp;} 
	}
	
	public int or_transformboard_add_hp
	{
		get { return (int)_or_transformboard_add_hp;} 
	}
	
	public int or_transmit_add_hp
	{
		get { return (int)_or_transmit_add_hp;} 
	}
	
	public int lian_zhao
	{
		get { return (int)_lian_zhao; }
		// Out-of-range input is clamped, not rejected: 9 stores 6, 0 or -3 stores 1, and 4 is
		// stored as is.
		set{if(value > 6) value = 6; if(value < 1) value = 1 ; _lian_zhao = value;}
	}



}
