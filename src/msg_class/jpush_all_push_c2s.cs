/*
 * Builds message 30, a client-to-server request whose Data carries four strings (send_url,
 * headerkey, headervalue, send_info), a pushid and a pushtime. Unlike the other c2s messages in
 * these files, Data has no http_auth, so its wire form is just msgid followed by these fields. The
 * wrapper class marshals a Data to bytes, decodes bytes into a fresh Data, and passes decoded
 * objects to registered listeners.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class jpush_all_push_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 30;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jpush_all_push_c2s no handle ");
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
			public string send_url;
			public string headerkey;
			public string headervalue;
			public string send_info;
			public ushort pushid;
			public uint pushtime;
			public Data() {
				msgid = 30;
				// Strings start as string.Empty rather than null, so a default Data has a defined
				// value in every field.
				send_url = string.Empty;
				headerkey = string.Empty;
				headervalue = string.Empty;
				send_info = string.Empty;
				pushid = 0;
				pushtime = 0;
			}
			public Data(string send_url, string headerkey, string headervalue, string send_info, ushort pushid, uint pushtime) {
				msgid = 30;
				this.send_url = send_url;
				this.headerkey = headerkey;
				this.headervalue = headervalue;
				this.send_info = send_info;
				this.pushid = pushid;
				this.pushtime = pushtime;
			}

			/// <summary>
			/// Order is msgid, the four strings in declared order, pushid, pushtime, and Unmarshal
			/// mirrors it. Swapping two string writes would exchange their values on the reading
			/// side.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(send_url);
				os.Marshal(headerkey);
				os.Marshal(headervalue);
				os.Marshal(send_info);
				os.Marshal(pushid);
				os.Marshal(pushtime);
				return os;
			}
			/// <summary>
			/// Strings are read back in exactly the order Marshal wrote them, so each value lands
			/// in the field it came from.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				send_url = os.Unmarshal_string();
				headerkey = os.Unmarshal_string();
				headervalue = os.Unmarshal_string();
				send_info = os.Unmarshal_string();
				pushid = os.Unmarshal_ushort();
				pushtime = os.Unmarshal_uint();
				return os;
			}
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(send_url).Append(',');
				sb.Append(headerkey).Append(',');
				sb.Append(headervalue).Append(',');
				sb.Append(send_info).Append(',');
				sb.Append(pushid).Append(',');
				sb.Append(pushtime).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
