/*
 * Builds client request 9024, which carries a hero id and an item id. It is stamped with an
 * http_auth value that the constructors take from the NetworkManager singleton for this message
 * id. Marshal(object) serialises a Data as msgid, auth, heroid, itemid. Unmarshal(byte[]) reads
 * the same order back into a fresh Data, and Process hands decoded objects to listeners.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class kb_buy_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 9024;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_buy_c2s no handle ");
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
			public ushort heroid;
			public ushort itemid;
			public Data() {
				msgid = 9024;
				// msgid is set on the line before because it is the value passed to GetHttpAuth.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				heroid = 0;
				itemid = 0;
			}
			public Data(ushort heroid, ushort itemid) {
				msgid = 9024;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.itemid = itemid;
			}

			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(heroid);
				os.Marshal(itemid);
				return os;
			}
			/// <summary>
			/// Must read exactly the fields Marshal writes, in order, or heroid and itemid would be
			/// taken from the wrong bytes.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ushort();
				itemid = os.Unmarshal_ushort();
				return os;
			}
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(heroid).Append(',');
				sb.Append(itemid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
