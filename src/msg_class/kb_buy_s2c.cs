/*
 * Handles server reply 9025 to the buy request. Unmarshal(byte[]) reads msgid, heroid, a one-byte
 * type and a ushort value into a new Data. Process passes that Data to every listener added
 * through AddReciveListener, and only logs when there is none. Marshal writes the same four fields
 * in that order.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class kb_buy_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 9025;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_buy_s2c no handle ");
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
			public ushort heroid;
			public byte type;
			public ushort value;
			public Data() {
				msgid = 9025;
				heroid = 0;
				type = 0;
				value = 0;
			}
			public Data(ushort heroid, byte type, ushort value) {
				msgid = 9025;
				this.heroid = heroid;
				this.type = type;
				this.value = value;
			}

			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(heroid);
				os.Marshal(type);
				os.Marshal(value);
				return os;
			}
			/// <summary>
			/// Reads in Marshal's order. type uses the byte reader, so changing its declared type
			/// means changing both methods together.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				heroid = os.Unmarshal_ushort();
				type = os.Unmarshal_byte();
				value = os.Unmarshal_ushort();
				return os;
			}
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(heroid).Append(',');
				sb.Append(type).Append(',');
				sb.Append(value).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
