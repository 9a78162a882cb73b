/*
 * Carries ranking update message 810, which holds a ranking type and a ranked-player count as two
 * ushorts. A handler subscribed through AddReciveListener receives whatever object Process is
 * given. Marshal and Unmarshal move Data through an OctetsStream in the fixed order msgid,
 * ranktype, ranknum, so the two methods must stay in step.
 */
using UnityEngine;

namespace msg_class
{
	public class update_role_ranknum_s2c : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 810;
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
			// Every subscribed delegate is called with the same data object; with no subscriber,
			// the message is only logged and then dropped.
			if (null != onReciveEvent)
				onReciveEvent (data);
			else
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:update_role_ranknum_s2c no handle "});				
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
			public ushort ranktype;//排行榜类型
			public ushort ranknum;//上榜人数
			public Data ()
			{
				msgid = 810;
				ranktype = 0;
				ranknum = 0;
			}

			public Data (ushort ranktype, ushort ranknum)
			{
				msgid = 810;
				this.ranktype = ranktype;
				this.ranknum = ranknum;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (ranktype);
				os.Marshal (ranknum);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				ranktype = os.Unmarshal_ushort ();
				ranknum = os.Unmarshal_ushort ();
				return os;			
			}

			/// <summary>
			/// For Data(3, 50) this yields "(810,3,50,)": every field, including the last, is
			/// followed by a comma.
			/// </summary>
			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (ranktype).Append (',');
				sb.Append (ranknum).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
