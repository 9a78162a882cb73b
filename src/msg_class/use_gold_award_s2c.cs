/*
 * Defines reply message 972, which has no auth block and carries a ushort gold amount, a list of
 * ushort award IDs and a uint activity ID. Marshal writes msgid, use_gold, the list length as a
 * ushort, each ID and then actid. Unmarshal reads the same sequence back into a fresh Data.
 */
using UnityEngine;

namespace msg_class
{
	public class use_gold_award_s2c : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 972;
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
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_gold_award_s2c no handle "});				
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
		
			public ushort use_gold;//消耗元宝，服务器内部消化了优惠地区什么的，客户端照此数字显示
		
			public System.Collections.Generic.List<ushort> awardid;
			public uint actid;//限时活动的actid，现金价值的时候作为参考
		
			public Data ()
			{
				msgid = 972;
				use_gold = 0;
				awardid = new System.Collections.Generic.List<ushort> ();
				actid = 0;
			}

			public Data (ushort use_gold, System.Collections.Generic.List<ushort> awardid, uint actid)
			{
				msgid = 972;
				this.use_gold = use_gold;
				// The list is kept by reference, so any later change the caller makes to it shows
				// up when this Data is marshalled.
				this.awardid = awardid;
				this.actid = actid;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (use_gold);
				os.Marshal ((ushort)awardid.Count);
				foreach (var _elem1 in awardid) {
					os.Marshal (_elem1);
				}
			
				os.Marshal (actid);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				use_gold = os.Unmarshal_ushort ();
				// Example: a stream of 972, 30, 2, 5, 7, 1001 decodes to use_gold 30, awardid [5,
				// 7] and actid 1001; the count 2 drives exactly two ushort reads before actid.
				for (int _sz1 = os.Unmarshal_ushort(); _sz1 > 0; --_sz1) {
					ushort _v0;
					_v0 = os.Unmarshal_ushort ();
					awardid.Add (_v0);
				}
				actid = os.Unmarshal_uint ();
				return os;			
			}

			/// <summary>
			/// The list is printed in brackets, e.g. "(972,30,[5,7,]1001,)", with no comma between
			/// the closing bracket and actid.
			/// </summary>
			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (use_gold).Append (',');
				sb.Append ('[');
				foreach (var _elem1 in awardid) {
					sb.Append (_elem1).Append (',');
				}
			
				sb.Append (']');
				sb.Append (actid).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
