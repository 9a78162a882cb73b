/*
 * Encodes message 9022, which sends one scene id as a uint after the auth block obtained for that
 * id. Data writes and reads the fields in a fixed order. The outer component converts between Data
 * and byte arrays and hands decoded objects to listeners.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_scene_c2s: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9022;
			public http_auth auth;
			/// <summary>
			/// Read with Unmarshal_uint rather than the ushort reader used for msgid. Changing this
			/// field's type requires changing Marshal and Unmarshal together.
			/// </summary>
			public uint sceneid;
			public Data()
			{
				msgid = 9022;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.sceneid = 0;
			}
			public Data(uint sceneid)
			{
				msgid = 9022;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.sceneid = sceneid;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(sceneid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				sceneid = os.Unmarshal_uint();
				return os;
			}
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(auth).Append(',');
	            sb.Append(sceneid).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9022;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
	
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_scene_c2s no handle ");
			}
		}
		
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data typedData = (Data)data;
			typedData.Marshal(os);
			return os.GetBytes();
		}
		
		/// <summary>
		/// Builds a Data through the parameterless constructor first, so the auth object exists
		/// before Unmarshal fills it from the stream.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data objData = new Data();
			objData.Unmarshal( new OctetsStream( new Octets(stream) ));
			return objData;
		}
	}
}
