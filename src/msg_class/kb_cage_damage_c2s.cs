/*
 * Builds client request 9018, which reports a cage id and hp along with an http_auth value
 * obtained from the NetworkManager singleton when Data is built. The wire form is msgid, auth,
 * cageid, hp. The wrapper's Marshal and Unmarshal convert between that form and Data, and Process
 * routes decoded objects to listeners.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class kb_cage_damage_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 9018;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_cage_damage_c2s no handle ");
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
			public ushort hp;
			public Data() {
				msgid = 9018;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				cageid = 0;
				hp = 0;
			}
			/// <summary>
			/// Both constructors fetch auth, so a Data built with either one carries an auth value
			/// for this msgid.
			/// </summary>
			public Data(uint cageid, ushort hp) {
				msgid = 9018;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.cageid = cageid;
				this.hp = hp;
			}

			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(cageid);
				os.Marshal(hp);
				return os;
			}
			/// <summary>
			/// auth is filled in place and must be read between msgid and cageid to match Marshal.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				cageid = os.Unmarshal_uint();
				hp = os.Unmarshal_ushort();
				return os;
			}
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(cageid).Append(',');
				sb.Append(hp).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
