/*
 * Holds an id and a list of kv attributes, encodes them as the id, a ushort count and each kv in
 * turn, and decodes the same layout back. The count tells Unmarshal how many kv entries to read:
 * for a count of 2 it reads two and appends them to attrs, which the parameterless constructor
 * leaves empty.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class hero : IMarshal
	{
		public ulong id;
		public List<kv> attrs;
		public hero()
		{
			id = 0;
			attrs = new List<kv>();
		}
		public hero(ulong id, List<kv> attrs)
		{
			this.id = id;
			this.attrs = attrs;
		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(id);
			os.Marshal((ushort)attrs.Count);
			foreach( kv v in attrs)
			{
				os.Marshal(v);
			}
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			id = os.Unmarshal_ulong();
			{
				ushort attrs_size = os.Unmarshal_ushort();
				for (; attrs_size > 0; --attrs_size)
				{
					kv v = new kv();
					v.Unmarshal(os);
					attrs.Add(v);
				}
			}
			return os;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(id).Append(',');
			sb.Append('[');
			foreach(kv v in attrs)
			{
				sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	}
}
