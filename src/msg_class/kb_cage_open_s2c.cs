/*
 * Handles server reply 9021, which carries a cage id and hp laid out on the wire as msgid, cageid,
 * hp. The wrapper decodes bytes into a fresh Data and hands it to listeners registered on its
 * event. It can also marshal a Data back to bytes.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class kb_cage_open_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 9021;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_cage_open_s2c no handle ");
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
			public uint cageid;
			public ushort hp;
			public Data() {
				msgid = 9021;
				cageid = 0;
				hp = 0;
			}
			public Data(uint cageid, ushort hp) {
				msgid = 9021;
				this.cageid = cageid;
				this.hp = hp;
			}

			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(cageid);
				os.Marshal(hp);
				return os;
			}
			/// <summary>
			/// Reads the three fields in the order Marshal writes them, and a Data decoded here
			/// re-marshals to the same field sequence.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				cageid = os.Unmarshal_uint();
				hp = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// Example: cage 4 with hp 0 prints (9021,4,0,).
			/// </summary>
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(cageid).Append(',');
				sb.Append(hp).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
