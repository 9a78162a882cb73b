//this file is built by tools , don't edit it,if u want to change,u must know c#!!!

using System;
using System.Text;
using System.Collections.Generic;

namespace msg_class
{
	/// <summary>
	/// Unlike the message classes, it carries no msgid, so its bytes start with heroid.
	/// </summary>
	public class kbhero:IMarshal
	{
		public ushort heroid;// 英雄id
		public ushort hp;// 英雄hp
		public ushort mp;// mp
		public uint ins;// 先技势值
		public ushort hpmax;// 最大血量
		public ushort mpmax;// 最大蓝量
		public ushort packagenum;// 包裹格子数量
		public List<kv> atwill;// 技能条

		public kbhero() {
			heroid = 0;
			hp = 0;
			mp = 0;
			ins = 0;
			hpmax = 0;
			mpmax = 0;
			packagenum = 0;
			atwill = new List<kv>();
		}
		/// <summary>
		/// Stores the caller's list reference, not a copy, so later changes to that list show up
		/// here and in what Marshal writes.
		/// </summary>
		public kbhero( ushort heroid,ushort hp,ushort mp,uint ins,ushort hpmax,ushort mpmax,ushort packagenum,List<kv> atwill ) {
			this.heroid = heroid;
			this.hp = hp;
			this.mp = mp;
			this.ins = ins;
			this.hpmax = hpmax;
			this.mpmax = mpmax;
			this.packagenum = packagenum;
			this.atwill = atwill;
		} 
		public OctetsStream Marshal (OctetsStream os)
		{
			os.Marshal(heroid);
			os.Marshal(hp);
			os.Marshal(mp);
			os.Marshal(ins);
			os.Marshal(hpmax);
			os.Marshal(mpmax);
			os.Marshal(packagenum);
			// The skill count precedes the kv entries so Unmarshal knows how many to read; three
			// entries give 3 followed by the three kv records.
			os.Marshal((ushort)atwill.Count);
			foreach(kv _v in atwill)
			{
				os.Marshal(_v);
			}
			return os;
		}
		public OctetsStream Unmarshal (OctetsStream os)
		{
			heroid = os.Unmarshal_ushort();
			hp = os.Unmarshal_ushort();
			mp = os.Unmarshal_ushort();
			// ins is the one uint field; reading it with Unmarshal_uint keeps the following ushort
			// fields aligned.
			ins = os.Unmarshal_uint();
			hpmax = os.Unmarshal_ushort();
			mpmax = os.Unmarshal_ushort();
			packagenum = os.Unmarshal_ushort();
			int atwill_count = os.Unmarshal_ushort();
			// Appends to atwill instead of clearing it, so decoding into an instance that already
			// has entries keeps them; a count of zero adds nothing.
			for(;atwill_count>0;atwill_count--)
			{
			kv _v = new kv();
			_v.Unmarshal(os);
			atwill.Add(_v);
			}
			return os;
		}
		public override string ToString() {
			StringBuilder s = new StringBuilder();
			s.Append('(');
			s.Append(heroid).Append(',');
			s.Append(hp).Append(',');
			s.Append(mp).Append(',');
			s.Append(ins).Append(',');
			s.Append(hpmax).Append(',');
			s.Append(mpmax).Append(',');
			s.Append(packagenum).Append(',');
			s.Append('[');
			foreach(kv _v in atwill)
			{
				s.Append(_v).Append(',');
			}
			s.Append(']');
			s.Append(')');
			return s.ToString();
		}
	}
}
