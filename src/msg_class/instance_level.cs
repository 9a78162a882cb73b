/*
 * Holds one instance level record: a level id, star and map-fragment lists of uints, and byte
 * counters for used, reset and recover times, a stone number and a black state. As an IMarshal
 * record it writes and reads itself in place through an OctetsStream. The two lists are each
 * prefixed by a ushort count. Marshal and Unmarshal walk the fields in the same order, and that
 * order is the wire layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


namespace msg_class
{
	public class instance_level : IMarshal
	{
		public instance_level() 
		{
			levelid=((uint)(0x0));
			// Both lists start empty so that Unmarshal can append to them directly.
			stars=new List<uint>();
			used_times=((byte)(0x0));
			score=((uint)(0x0));
			reset_times=((byte)(0x0));
			recover_times=((byte)(0x0));
			map_fragment=new List<uint>();
			stone_num=((byte)(0x0));
			black_state=((byte)(0x0));
		}

		/// <summary>
		/// Keeps stars and map_fragment by reference; the caller's lists are not copied.
		/// </summary>
		public instance_level(uint levelid, List<uint> stars, byte used_times, uint score, byte reset_times, byte recover_times, List<uint> map_fragment, byte stone_num, byte black_state)
		{
			this.levelid = levelid;
			this.stars = stars;
			this.used_times = used_times;
			this.score = score;
			this.reset_times = reset_times;
			this.recover_times = recover_times;
			this.map_fragment = map_fragment;
			this.stone_num = stone_num;
			this.black_state = black_state;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal((uint)levelid);
			// The count is cast to ushort and keeps only the low 16 bits. A list of 65,536 entries
			// would write a count of 0 yet still write every value, putting the reader out of
			// step, so each list must stay at 65,535 entries or fewer.
			os.Marshal((ushort)stars.Count);
			foreach(uint _v in stars)
			{
				os.Marshal((uint)_v);
			}
			os.Marshal((byte)used_times);
			os.Marshal((uint)score);
			os.Marshal((byte)reset_times);
			os.Marshal((byte)recover_times);
			os.Marshal((ushort)map_fragment.Count);
			foreach(uint _v in map_fragment)
			{
				os.Marshal((uint)_v);
			}
			os.Marshal((byte)stone_num);
			os.Marshal((byte)black_state);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			levelid = (uint)(os.Unmarshal_uint());
			// Reads the count once and then that many uints, appending them to stars. Data left
			// from an earlier call stays in the list, so decode into a freshly constructed record.
			for(int _c = os.Unmarshal_ushort(); _c > 0; --_c)
			{
				uint _v;
				_v = (uint)(os.Unmarshal_uint());
				stars.Add(_v);
			}
			used_times = (byte)(os.Unmarshal_byte());
			score = (uint)(os.Unmarshal_uint());
			reset_times = (byte)(os.Unmarshal_byte());
			recover_times = (byte)(os.Unmarshal_byte());
			// The second counted list follows the four scalar fields, mirroring its place in
			// Marshal.
			for(int _c = os.Unmarshal_ushort(); _c > 0; --_c)
			{
				uint _v;
				_v = (uint)(os.Unmarshal_uint());
				map_fragment.Add(_v);
			}
			stone_num = (byte)(os.Unmarshal_byte());
			black_state = (byte)(os.Unmarshal_byte());
			return os;
		}

		/// <summary>
		/// Example: levelid 5, stars {3}, no fragments and every byte field 0 print as
		/// (5,[3,]0,0,0,0,[]0,0,). A closing bracket is followed directly by the next value, with
		/// no comma.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.levelid).Append(",");
			sb.Append("[");
			foreach(uint _v in this.stars)
			{
				sb.Append(_v).Append(",");
			}
			sb.Append("]");
			sb.Append(this.used_times).Append(",");
			sb.Append(this.score).Append(",");
			sb.Append(this.reset_times).Append(",");
			sb.Append(this.recover_times).Append(",");
			sb.Append("[");
			foreach(uint _v in this.map_fragment)
			{
				sb.Append(_v).Append(",");
			}
			sb.Append("]");
			sb.Append(this.stone_num).Append(",");
			sb.Append(this.black_state).Append(",");
			sb.Append(")");
			return sb.ToString();
		}

		public uint levelid;
		public List<uint> stars;
		public byte used_times;
		public uint score;
		public byte reset_times;
		public byte recover_times;
		public List<uint> map_fragment;
		public byte stone_num;
		public byte black_state;
	}

}
