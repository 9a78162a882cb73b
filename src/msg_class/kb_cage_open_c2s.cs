/*
 * Builds client request 9020, which names a single cage id and is sent with an http_auth value.
 * The Data constructors get that value from the NetworkManager singleton for this message id.
 * Marshal writes msgid, auth, cageid, and Unmarshal reads them back in that order into the Data's
 * existing auth object.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class kb_cage_open_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 9020;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		/// <summary>
		/// Decoded objects go to every registered listener in subscription order. If the event is
		/// empty, the call only logs.
		/// </summary>
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_cage_open_c2s no handle ");
		}
		public byte[] Marshal(object data){
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream){
			Data tmpData = new Data();
			tmpData.Unmarshal(new OctetsStream(new Octets(stream)));
			return tmpData;
		}

		public class Data : IMarshal{
			public ushort msgid;
			public http_auth auth;
			public uint cageid;
			public Data() {
				msgid = 9020;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				cageid = 0;
			}
			/// <summary>
			/// Assigns msgid before calling GetHttpAuth because the lookup is keyed by it.
			/// </summary>
			public Data(uint cageid) {
				msgid = 9020;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.cageid = cageid;
			}

			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(cageid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				cageid = os.Unmarshal_uint();
				return os;
			}
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(cageid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
