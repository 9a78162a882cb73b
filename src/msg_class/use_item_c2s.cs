/*
 * Defines request 583 with an auth block, an item slot, a use count, a hero ID and a sign value.
 * Subscribed listeners receive the object passed to Process; with none subscribed, the message is
 * logged and dropped. Data is written and read in the order msgid, auth, slot, num, heroid, sign,
 * using int for slot, num and sign and ulong for heroid.
 */
using UnityEngine;

namespace msg_class
{
	public class use_item_c2s : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 583;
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
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_item_c2s no handle "});				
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
		
			public int slot;//道具栏位置
			public int num;//指定消耗该道具的个数
		
			public ulong heroid;//如果该道具有作用对象，那么就给出相应的英雄Id
			public int sign;
		
			public Data ()
			{
				msgid = 583;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				slot = 0;
				num = 0;
				heroid = 0;
				sign = 0;
			}

			public Data (int slot, int num, ulong heroid, int sign)
			{
				msgid = 583;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				this.slot = slot;
				this.num = num;
				this.heroid = heroid;
				this.sign = sign;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (slot);
				os.Marshal (num);
				os.Marshal (heroid);
				os.Marshal (sign);
				return os;			
			}

			/// <summary>
			/// The read order must mirror Marshal exactly: swapping slot and num, which are both
			/// ints, would decode without error but exchange their values.
			/// </summary>
			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				auth.Unmarshal (os);
				slot = os.Unmarshal_int ();
				num = os.Unmarshal_int ();
				heroid = os.Unmarshal_ulong ();
				sign = os.Unmarshal_int ();
				return os;			
			}

			/// <summary>
			/// Example: Data(4, 2, 9, 0) prints as "(583,&lt;auth&gt;,4,2,9,0,)", where the auth
			/// part is whatever its own ToString returns.
			/// </summary>
			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (auth).Append (',');
				sb.Append (slot).Append (',');
				sb.Append (num).Append (',');
				sb.Append (heroid).Append (',');
				sb.Append (sign).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
