/*
 * Describes a hero for viewing as nested marshallable records. view_hero holds scalar stats plus
 * lists of view_hero_skill, view_hero_equip and kv, and each equipment entry holds one kv of its
 * own. Marshal walks this tree depth-first: it writes the scalars, then each list as a ushort
 * count followed by its elements. Unmarshal rebuilds the tree in the same order. None of these
 * types carries a message ID or an auth block.
 */
namespace msg_class
{
	public class view_hero : IMarshal
	{
		/** 
		 * 重载无参构造函数
		 */
		public view_hero ()
		{
			this.heroprotoid = 0;
			this.fight = 0;
			this.level = 0;
			this.grade = 0;
			// The parameterless constructor creates empty lists so that Unmarshal can append to
			// them and Marshal and ToString can iterate over them without hitting null.
			this.skills = new System.Collections.Generic.List<view_hero_skill> ();
			this.equips = new System.Collections.Generic.List<view_hero_equip> ();
			this.heroattrs = new System.Collections.Generic.List<kv> ();
		}

		/** 
		 * 重载有参构造函数
		 */
		public view_hero (int heroprotoid, int fight, short level, sbyte grade, System.Collections.Generic.List<view_hero_skill> skills, System.Collections.Generic.List<view_hero_equip> equips, System.Collections.Generic.List<kv> heroattrs)
		{
			this.heroprotoid = heroprotoid;
			this.fight = fight;
			this.level = level;
			this.grade = grade;
			// The lists are kept by reference, so any change the caller makes to them afterwards
			// affects what Marshal writes.
			this.skills = skills;
			this.equips = equips;
			this.heroattrs = heroattrs;
		}

		public OctetsStream Marshal (OctetsStream os)
		{
			os.Marshal (heroprotoid);
			os.Marshal (fight);
			os.Marshal (level);
			os.Marshal (grade);
			// Three length-prefixed lists follow in the fixed order skills, equips, heroattrs. For
			// example, 2 skills, 1 equip and 0 attributes are written as 2, two skills, 1, one
			// equip, 0. Each count is a ushort, so keep every list at 65535 entries or fewer.
			os.Marshal ((ushort)skills.Count);
			foreach (var _elem1 in skills) {
				os.Marshal (_elem1);
			}
		
			os.Marshal ((ushort)equips.Count);
			foreach (var _elem2 in equips) {
				os.Marshal (_elem2);
			}
		
			os.Marshal ((ushort)heroattrs.Count);
			foreach (var _elem4 in heroattrs) {
				os.Marshal (_elem4);
			}
		
			return os;			
		}

		public OctetsStream Unmarshal (OctetsStream os)
		{
			heroprotoid = os.Unmarshal_int ();
			fight = os.Unmarshal_int ();
			level = os.Unmarshal_short ();
			grade = os.Unmarshal_sbyte ();
			// Each loop declares its own _sz1 and _v0 in a separate scope, and reads a fresh count
			// from the stream for its own list.
			for (int _sz1 = os.Unmarshal_ushort(); _sz1 > 0; --_sz1) {
				view_hero_skill _v0 = new view_hero_skill ();
				_v0.Unmarshal (os);
				skills.Add (_v0);
			}
			for (int _sz1 = os.Unmarshal_ushort(); _sz1 > 0; --_sz1) {
				view_hero_equip _v0 = new view_hero_equip ();
				_v0.Unmarshal (os);
				equips.Add (_v0);
			}
			for (int _sz1 = os.Unmarshal_ushort(); _sz1 > 0; --_sz1) {
				kv _v0 = new kv ();
				_v0.Unmarshal (os);
				heroattrs.Add (_v0);
			}
			return os;			
		}

		public override string ToString ()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ('(');
			sb.Append (heroprotoid).Append (',');
			sb.Append (fight).Append (',');
			sb.Append (level).Append (',');
			sb.Append (grade).Append (',');
			sb.Append ('[');
			foreach (var _elem1 in skills) {
				sb.Append (_elem1).Append (',');
			}
		
			sb.Append (']');
			sb.Append ('[');
			foreach (var _elem2 in equips) {
				sb.Append (_elem2).Append (',');
			}
		
			sb.Append (']');
			sb.Append ('[');
			foreach (var _elem4 in heroattrs) {
				sb.Append (_elem4).Append (',');
			}
		
			sb.Append (']');
			sb.Append (')');
			return sb.ToString ();			
		}

		/*玩家阵型的英雄id*/	public int heroprotoid;

		/*玩家英雄战力*/	public int fight;

		/*玩家英雄等级*/	public short level;

		/*玩家英雄品阶*/	public sbyte grade;

		/*玩家英雄技能*/	public System.Collections.Generic.List<view_hero_skill> skills;

		/*玩家英雄装备*/	public System.Collections.Generic.List<view_hero_equip> equips;

		/*玩家英雄属性*/	public System.Collections.Generic.List<kv> heroattrs;
	}

	public class view_hero_equip : IMarshal
	{
		/** 
		 * 重载无参构造函数
		 */
		public view_hero_equip ()
		{
			this.slot = 0;
			this.itemprotoid = 0;
			this.itemlevel = 0;
			// itemattrs starts as a new kv because Unmarshal reads into the existing instance
			// rather than creating one.
			this.itemattrs = new kv ();
		}

		/** 
		 * 重载有参构造函数
		 */
		public view_hero_equip (int slot, int itemprotoid, short itemlevel, kv itemattrs)
		{
			this.slot = slot;
			this.itemprotoid = itemprotoid;
			this.itemlevel = itemlevel;
			this.itemattrs = itemattrs;
		}

		public OctetsStream Marshal (OctetsStream os)
		{
			os.Marshal (slot);
			os.Marshal (itemprotoid);
			os.Marshal (itemlevel);
			os.Marshal (itemattrs);
			return os;			
		}

		public OctetsStream Unmarshal (OctetsStream os)
		{
			slot = os.Unmarshal_int ();
			itemprotoid = os.Unmarshal_int ();
			itemlevel = os.Unmarshal_short ();
			// Decodes in place into itemattrs, so a kv passed to the argument constructor is
			// overwritten if this instance is later unmarshalled.
			itemattrs.Unmarshal (os);
			return os;			
		}

		public override string ToString ()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ('(');
			sb.Append (slot).Append (',');
			sb.Append (itemprotoid).Append (',');
			sb.Append (itemlevel).Append (',');
			sb.Append (itemattrs).Append (',');
			sb.Append (')');
			return sb.ToString ();			
		}

		/*玩家装备栏位*/	public int slot;

		/*玩家装备协议id*/	public int itemprotoid;

		/*玩家装备等级*/	public short itemlevel;

		/*玩家装备随机属性*/	public kv itemattrs;
	}

	public class view_hero_skill : IMarshal
	{
		/** 
		 * 重载无参构造函数
		 */
		public view_hero_skill ()
		{
			this.skillid = 0;
			this.skilllev = 0;
		}

		/** 
		 * 重载有参构造函数
		 */
		public view_hero_skill (int skillid, sbyte skilllev)
		{
			this.skillid = skillid;
			this.skilllev = skilllev;
		}

		public OctetsStream Marshal (OctetsStream os)
		{
			os.Marshal (skillid);
			os.Marshal (skilllev);
			return os;			
		}

		public OctetsStream Unmarshal (OctetsStream os)
		{
			skillid = os.Unmarshal_int ();
			// skilllev is a signed byte, which limits levels on the wire to -128 through 127;
			// view_hero_skill(7, 3) prints as "(7,3,)".
			skilllev = os.Unmarshal_sbyte ();
			return os;			
		}

		public override string ToString ()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ('(');
			sb.Append (skillid).Append (',');
			sb.Append (skilllev).Append (',');
			sb.Append (')');
			return sb.ToString ();			
		}

		public int skillid;

		public sbyte skilllev;
	}
}
