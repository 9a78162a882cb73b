/*
 * Builds message 9030, a request naming an npc by 32-bit id together with a one-byte kill type,
 * preceded by an auth block. Both constructors get the auth block from the NetworkManager
 * singleton, keyed by msgid, so decoding with Unmarshal(byte[]) also needs that singleton.
 * Data.Marshal and Data.Unmarshal walk msgid, auth, npcid, killtype in one order, and Process
 * forwards decoded data to listeners.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_kill_npc_c2s : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public uint npcid;
			public byte killtype;
	
			public Data()
			{
		 msgid= 9030;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				npcid = 0;
				killtype = 0;
			}
	
			public Data(uint npcid, byte killtype)
			{
		 // Assigned before the auth lookup because GetHttpAuth receives msgid; swapping these
		 // lines would pass the field's default of 0.
		 msgid= 9030;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.npcid = npcid;
				this.killtype = killtype;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(npcid);
				os.Marshal(killtype);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				npcid = os.Unmarshal_uint();
				killtype = os.Unmarshal_byte();
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(npcid).Append(',');
				sb.Append(killtype).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9030;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener( ProtocolDelegate p )
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener( ProtocolDelegate p )
		{
			onReciveEvent -= p;
		}

		/// <summary>
		/// Invokes every subscribed delegate in subscription order, so a delegate added twice runs
		/// twice.
		/// </summary>
		public void Process(object data)
		{
			if ( null == onReciveEvent )
			{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_kill_npc_c2s no handle ");
				return;
			}
			onReciveEvent(data);
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data pdata = (Data)data;
			pdata.Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}

	}
} // namespace msg_class
