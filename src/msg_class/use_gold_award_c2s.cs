/*
 * Defines request message 971 with an auth block, a ushort award ID and a uint activity ID.
 * Process hands the object it receives to subscribed listeners. Marshal and Unmarshal move Data
 * through an OctetsStream in the fixed order msgid, auth, awardid, actid.
 */
using UnityEngine;

namespace msg_class
{
	public class use_gold_award_c2s : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 971;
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
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_gold_award_c2s no handle "});				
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
			public http_auth auth;//验证信息
		
			public ushort awardid;//领取礼品的id
			public uint actid;//限时活动的actid，现金价值的时候作为参考
		
			public Data ()
			{
				msgid = 971;
				// Auth for this message ID is requested from NetworkManager.instance whenever Data
				// is constructed, including the empty Data that Unmarshal creates before reading.
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				awardid = 0;
				actid = 0;
			}

			public Data (ushort awardid, uint actid)
			{
				msgid = 971;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				this.awardid = awardid;
				this.actid = actid;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (awardid);
				os.Marshal (actid);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				// msgid is taken from the stream as it is and is not compared with MSGID.
				msgid = os.Unmarshal_ushort ();
				auth.Unmarshal (os);
				awardid = os.Unmarshal_ushort ();
				actid = os.Unmarshal_uint ();
				return os;			
			}

			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (auth).Append (',');
				sb.Append (awardid).Append (',');
				sb.Append (actid).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
