/*
 * Defines message 597, a server-to-client payload of three int lists, plus the listener hook that
 * hands the decoded payload to game code. Unmarshal(byte[]) builds a new Data and fills it from
 * the stream, and Process passes such an object to every registered listener. Each list travels as
 * a ushort count followed by that many ints, in the order protoid, itmenum, itmelevel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class dismantle_add_items_s2c : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 597;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent = (ProtocolDelegate)Delegate.Combine(this.onReciveEvent, p);
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			// Delegate.Remove drops only the last matching entry, so a listener added twice must
			// be removed twice.
			this.onReciveEvent = (ProtocolDelegate)Delegate.Remove(this.onReciveEvent, p);
		}

		public void Process(object data)
		{
			if (this.onReciveEvent != null)
				this.onReciveEvent.Invoke(data);
			else
				NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:dismantle_add_items_s2c no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public List<int> protoid;
			public List<int> itmenum;
			public List<int> itmelevel;

			public Data()
			{
			 	msgid = MSGID;
			 	protoid = new List<int>();
			 	itmenum = new List<int>();
			 	itmelevel = new List<int>();
			}

			public Data(List<int> protoid, List<int> itmenum, List<int> itmelevel)
			{
			 	this.msgid = MSGID;
			 	this.protoid = protoid;
			 	this.itmenum = itmenum;
			 	this.itmelevel = itmelevel;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The count prefix matches the elements written only for lists of at most 65535
				// entries, since the count is cast to ushort.
				os.Marshal((ushort)protoid.Count);
				foreach (int tmp in protoid)
				{
					os.Marshal(tmp);
				}
				os.Marshal((ushort)itmenum.Count);
				foreach (int tmp in itmenum)
				{
					os.Marshal(tmp);
				}
				os.Marshal((ushort)itmelevel.Count);
				foreach (int tmp in itmelevel)
				{
					os.Marshal(tmp);
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Each loop reads its count and then that many ints, appending them to the list.
				// Entries already in the list stay, and Unmarshal(byte[]) starts from a new Data
				// whose lists are empty.
				for(int _c = os.Unmarshal_ushort(); _c > 0; --_c)
				{
					int tmp;
					tmp = os.Unmarshal_int();
					protoid.Add(tmp);
				}
				for(int _c = os.Unmarshal_ushort(); _c > 0; --_c)
				{
					int tmp;
					tmp = os.Unmarshal_int();
					itmenum.Add(tmp);
				}
				for(int _c = os.Unmarshal_ushort(); _c > 0; --_c)
				{
					int tmp;
					tmp = os.Unmarshal_int();
					itmelevel.Add(tmp);
				}
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				_sb.Append("[");
				// Lists print in brackets with no comma between them. For example, msgid 597,
				// protoid [1,2], itmenum [5] and an empty itmelevel give (597,[1,2,][5,][]).
				foreach (int _i in protoid)
				{
					_sb.Append(_i).Append(",");
				}
				_sb.Append("]");
				_sb.Append("[");
				foreach (int _i in itmenum)
				{
					_sb.Append(_i).Append(",");
				}
				_sb.Append("]");
				_sb.Append("[");
				foreach (int _i in itmelevel)
				{
					_sb.Append(_i).Append(",");
				}
				_sb.Append("]");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.dismantle_add_items_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			global::msg_class.dismantle_add_items_s2c.Data data = new global::msg_class.dismantle_add_items_s2c.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
