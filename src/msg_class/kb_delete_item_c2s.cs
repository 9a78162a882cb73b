/*
 * Builds client request 9037, which names one item by a 64-bit item id. An http_auth value is
 * taken from the NetworkManager singleton for this message id when Data is constructed. Marshal
 * writes msgid, auth and itemid in that order. Unmarshal reads them back the same way, filling the
 * existing auth object.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class kb_delete_item_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 9037;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_delete_item_c2s no handle ");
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
			public ulong itemid;
			public Data() {
				msgid = 9037;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				itemid = 0;
			}
			public Data(ulong itemid) {
				msgid = 9037;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.itemid = itemid;
			}

			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(itemid);
				return os;
			}
			/// <summary>
			/// itemid is read with the ulong reader to match the ulong that Marshal writes.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				itemid = os.Unmarshal_ulong();
				return os;
			}
			/// <summary>
			/// Example: item 42 prints (9037,&lt;auth text&gt;,42,), where the auth part comes from
			/// that object's own ToString.
			/// </summary>
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(itemid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
