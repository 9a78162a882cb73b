/*
 * Builds message 551, a client request to join an instance level. Its Data carries the level id,
 * costkey and activityid, preceded on the wire by msgid and an http_auth value. Both Data
 * constructors fetch auth from the NetworkManager singleton using the message id. Marshal(object)
 * turns a Data into bytes, and the wrapper's listener and Unmarshal members follow the same
 * pattern as the other protocol classes.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class join_instance_level_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 551;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:join_instance_level_c2s no handle ");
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
			public uint levelid;
			public ushort costkey;
			public uint activityid;
			public Data() {
				msgid = 551;
				// msgid is assigned first because it is the key passed to GetHttpAuth.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				levelid = 0;
				costkey = 0;
				activityid = 0;
			}
			public Data(uint levelid, ushort costkey, uint activityid) {
				msgid = 551;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.levelid = levelid;
				this.costkey = costkey;
				this.activityid = activityid;
			}

			/// <summary>
			/// Field order is msgid, auth, levelid, costkey, activityid, and Unmarshal reads them
			/// back in the same sequence.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(levelid);
				os.Marshal(costkey);
				os.Marshal(activityid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				// Decodes into the auth object the constructor already obtained instead of
				// creating a new one.
				auth.Unmarshal(os);
				levelid = os.Unmarshal_uint();
				costkey = os.Unmarshal_ushort();
				activityid = os.Unmarshal_uint();
				return os;
			}
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(levelid).Append(',');
				sb.Append(costkey).Append(',');
				sb.Append(activityid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
