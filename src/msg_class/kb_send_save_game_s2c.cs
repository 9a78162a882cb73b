/*
 * Defines message 9043, which returns four strings after the message id, in the same layout as
 * message 9041 but without its auth block. Unmarshal reads the strings into a fresh Data. Process
 * forwards the object to each registered listener, or logs that none exists.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	// 回发进入游戏存档信息
	public class kb_send_save_game_s2c: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9043;
			public string data1;
			public string data2;
			public string data3;
			public string data4;
			/// <summary>
			/// The parameterless form starts every string empty, so a Data built for decoding has
			/// defined values until Unmarshal replaces them.
			/// </summary>
			public Data()
			{
				msgid = 9043;
				this.data1 = string.Empty;
				this.data2 = string.Empty;
				this.data3 = string.Empty;
				this.data4 = string.Empty;
			}
			public Data(string data1,string data2,string data3,string data4)
			{
				msgid = 9043;
				this.data1 = data1;
				this.data2 = data2;
				this.data3 = data3;
				this.data4 = data4;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(data1);
				os.Marshal(data2);
				os.Marshal(data3);
				os.Marshal(data4);
				return os;
			}
			/// <summary>
			/// Replaces each of the four strings in the order Marshal wrote them, so the
			/// constructor's empty values do not survive a completed read.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				data1 = os.Unmarshal_string();
				data2 = os.Unmarshal_string();
				data3 = os.Unmarshal_string();
				data4 = os.Unmarshal_string();
				return os;
			}
			/// <summary>
			/// Strings are appended unquoted, so data1 "a,b" with the other strings empty prints as
			/// (9043,a,b,,,,).
			/// </summary>
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(data1).Append(',');
	            sb.Append(data2).Append(',');
	            sb.Append(data3).Append(',');
	            sb.Append(data4).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9043;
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_send_save_game_s2c no handle ");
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
