/*
 * Defines reply 584, which holds only msgid and a signed byte result, with no auth block. Handlers
 * subscribed through AddReciveListener receive whatever object Process is given, and Marshal and
 * Unmarshal write and read msgid and then result.
 */
using UnityEngine;

namespace msg_class
{
	public class use_item_s2c : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 584;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId ()
		{
			return MSGID;
		}
		public void AddReciveListener (ProtocolDelegate p)
		{
			onReciveEvent += p;			
		}
		
		public void RemoveReciveListener (ProtocolDelegate p)
		{
			onReciveEvent -= p;	
		}
		public  void Process (System.Object data)
		{
			if (null != onReciveEvent)
				onReciveEvent (data);
			else
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_item_s2c no handle "});				
		}
		public byte[] Marshal (System.Object data)
		{
			OctetsStream stream = new OctetsStream ();
			(data as Data).Marshal (stream);
			return stream.GetBytes ();
		}

		public System.Object Unmarshal (byte[] stream)
		{
			Data data = new Data ();
			data.Unmarshal (new OctetsStream (new Octets (stream)));
			return data;			
		}
		public class Data : IMarshal
		{
			public ushort msgid;//协议号
		
			public sbyte result;//结果
		
			public Data ()
			{
				msgid = 584;
				result = 0;
			}

			public Data (sbyte result)
			{
				msgid = 584;
				this.result = result;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (result);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				// result is read as an sbyte, so its values range from -128 to 127; Data(-1)
				// prints as "(584,-1,)".
				result = os.Unmarshal_sbyte ();
				return os;			
			}

			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (result).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
