/*
 * Defines message 9023, which carries a single uint scene id after the message id and has no auth
 * block. Incoming bytes are decoded into a fresh Data by Unmarshal. Process forwards that object
 * to every listener added through AddReciveListener.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_scene_s2c: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9023;
			public uint sceneid;
			public Data()
			{
				msgid = 9023;
				this.sceneid = 0;
			}
			public Data(uint sceneid)
			{
				msgid = 9023;
				this.sceneid = sceneid;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(sceneid);
				return os;
			}
			/// <summary>
			/// Reads the id as a ushort and then the scene id as a uint, the exact widths Marshal
			/// writes. Reading with the wrong width would misplace every later byte.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				sceneid = os.Unmarshal_uint();
				return os;
			}
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(sceneid).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9023;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		/// <summary>
		/// Removes one matching delegate. Removing a delegate that was never added changes nothing.
		/// </summary>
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_scene_s2c no handle ");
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
