/*
 * Builds message 9041, which sends four strings after the auth block for that id. Data holds the
 * strings and fixes their order. The outer component converts a Data to bytes or decodes bytes
 * into a new Data, and Process forwards a decoded object to registered listeners.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	//进入游戏存档
	public class kb_save_game_c2s: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9041;
			public http_auth auth;
			public string data1;
			public string data2;
			public string data3;
			public string data4;
			public Data()
			{
				msgid = 9041;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				// Empty strings rather than null give the parameterless Data four defined values
				// for Marshal and ToString to use.
				this.data1 = string.Empty;
				this.data2 = string.Empty;
				this.data3 = string.Empty;
				this.data4 = string.Empty;
			}
			/// <summary>
			/// Stores each argument as given, so a null passed here is kept as null, unlike the
			/// empty strings of the parameterless constructor.
			/// </summary>
			public Data(string data1,string data2,string data3,string data4)
			{
				msgid = 9041;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.data1 = data1;
				this.data2 = data2;
				this.data3 = data3;
				this.data4 = data4;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(data1);
				os.Marshal(data2);
				os.Marshal(data3);
				os.Marshal(data4);
				return os;
			}
			/// <summary>
			/// OctetsStream reads each string in the same sequence in which Marshal wrote data1
			/// through data4, so the four values come back in their original slots.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				data1 = os.Unmarshal_string();
				data2 = os.Unmarshal_string();
				data3 = os.Unmarshal_string();
				data4 = os.Unmarshal_string();
				return os;
			}
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(auth).Append(',');
	            sb.Append(data1).Append(',');
	            sb.Append(data2).Append(',');
	            sb.Append(data3).Append(',');
	            sb.Append(data4).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9041;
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_save_game_c2s no handle ");
			}
		}
		
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data typedData = (Data)data;
			typedData.Marshal(os);
			return os.GetBytes();
		}
		
		public object Unmarshal(byte[] stream)
		{
			Data objData = new Data();
			objData.Unmarshal( new OctetsStream( new Octets(stream) ));
			return objData;
		}
	}
}
