/*
 * Defines request 598, a batch form that carries an auth block, a list of item_list entries, a
 * hero ID and a sign value. Each item_list marshals itself through the same stream, so this
 * message's byte layout depends on that type's own field order. Unmarshal reads each entry into a
 * fresh item_list.
 */
using UnityEngine;

namespace msg_class
{
	public class use_item_list_c2s : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 598;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId ()
		{
			return MSGID;
		}
		public void AddReciveListener (ProtocolDelegate p)
		{
			onReciveEvent += p;			
		}
		
		public void RemoveReciveListener (ProtocolDelegate p)
		{
			onReciveEvent -= p;	
		}
		public  void Process (System.Object data)
		{
			if (null != onReciveEvent)
				onReciveEvent (data);
			else
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_item_list_c2s no handle "});				
		}
		public byte[] Marshal (System.Object data)
		{
			OctetsStream stream = new OctetsStream ();
			(data as Data).Marshal (stream);
			return stream.GetBytes ();
		}

		public System.Object Unmarshal (byte[] stream)
		{
			Data data = new Data ();
			data.Unmarshal (new OctetsStream (new Octets (stream)));
			return data;			
		}
		public class Data : IMarshal
		{
			public ushort msgid;//协议号
			public http_auth auth;//验证信息
			public System.Collections.Generic.List<item_list> slots;//栏位以及数量
			public ulong heroid;//如果我们批量使用道具对象英雄，就需要给出这里
			public int sign;
		
			public Data ()
			{
				msgid = 598;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				slots = new System.Collections.Generic.List<item_list> ();
				heroid = 0;
				sign = 0;
			}

			public Data (System.Collections.Generic.List<item_list> slots, ulong heroid, int sign)
			{
				msgid = 598;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				this.slots = slots;
				this.heroid = heroid;
				this.sign = sign;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				// A ushort length comes before the entries. With three slots, the stream holds 3,
				// then three encoded item_list values, then heroid and sign. Keep the list at
				// 65535 entries or fewer.
				os.Marshal ((ushort)slots.Count);
				foreach (var _elem1 in slots) {
					os.Marshal (_elem1);
				}
			
				os.Marshal (heroid);
				os.Marshal (sign);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				auth.Unmarshal (os);
				// Each iteration creates a new item_list so entries share no state. Entries are
				// appended to slots, which the parameterless constructor leaves empty.
				for (int _sz1 = os.Unmarshal_ushort(); _sz1 > 0; --_sz1) {
					item_list _v0 = new item_list ();
					_v0.Unmarshal (os);
					slots.Add (_v0);
				}
				heroid = os.Unmarshal_ulong ();
				sign = os.Unmarshal_int ();
				return os;			
			}

			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (auth).Append (',');
				sb.Append ('[');
				foreach (var _elem1 in slots) {
					sb.Append (_elem1).Append (',');
				}
			
				sb.Append (']');
				sb.Append (heroid).Append (',');
				sb.Append (sign).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
