/*
 * Encodes message 9009, which sends a role id as a long, a hero id as a ushort and a skill id as a
 * uint after the auth block for that id. Data fixes that field order for both directions. The
 * outer component converts between Data and byte arrays and passes decoded objects to listeners
 * through Process.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	//玩家选择技能
	public class kb_study_skill_c2s: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9009;
			public http_auth auth;
			public long roleid;
			public ushort heroid;
			public uint skillid;
			public Data()
			{
				msgid = 9009;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.roleid = 0;
				this.heroid = 0;
				this.skillid = 0;
			}
			public Data(long roleid,ushort heroid,uint skillid)
			{
				msgid = 9009;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.roleid = roleid;
				this.heroid = heroid;
				this.skillid = skillid;
			}
			/// <summary>
			/// The field widths differ (long, ushort, uint), so the OctetsStream overload is chosen
			/// by each field's declared type. Changing a field's type changes its encoding, and
			/// Unmarshal must be changed to match.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(roleid);
				os.Marshal(heroid);
				os.Marshal(skillid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				roleid = os.Unmarshal_long();
				heroid = os.Unmarshal_ushort();
				skillid = os.Unmarshal_uint();
				return os;
			}
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(auth).Append(',');
	            sb.Append(roleid).Append(',');
	            sb.Append(heroid).Append(',');
	            sb.Append(skillid).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9009;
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_study_skill_c2s no handle ");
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
		/// Decoding first constructs a Data, which requests an auth from NetworkManager for 9009.
		/// It then overwrites msgid and the auth contents from the bytes.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data objData = new Data();
			objData.Unmarshal( new OctetsStream( new Octets(stream) ));
			return objData;
		}
	}
}
