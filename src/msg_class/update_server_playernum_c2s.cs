/*
 * Defines message 13, which carries an auth block, a list of server IDs and a player count. Both
 * Data constructors fetch the auth block from NetworkManager.instance by msgid, so building any
 * Data needs that instance to exist, including the empty Data that Unmarshal creates. Marshal
 * writes msgid, auth, a ushort count, each ID and then playernums, and Unmarshal reads them back
 * in the same order.
 */
using UnityEngine;

namespace msg_class
{
	public class update_server_playernum_c2s : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 13;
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
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:update_server_playernum_c2s no handle "});				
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
		
			public System.Collections.Generic.List<ushort> serverids;
			public uint playernums;
		
			public Data ()
			{
				msgid = 13;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				serverids = new System.Collections.Generic.List<ushort> ();
				playernums = 0;
			}

			public Data (System.Collections.Generic.List<ushort> serverids, uint playernums)
			{
				msgid = 13;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				this.serverids = serverids;
				this.playernums = playernums;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				// The count goes out as a ushort, so serverids should hold at most 65535 entries
				// for the reader's loop to match what was written.
				os.Marshal ((ushort)serverids.Count);
				foreach (var _elem1 in serverids) {
					os.Marshal (_elem1);
				}
			
				os.Marshal (playernums);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				// Decodes into the auth object the constructor obtained rather than into a new
				// one.
				auth.Unmarshal (os);
				// IDs are appended, so a Data from the parameterless constructor starts empty;
				// reading into one that already holds IDs keeps the old ones in front. A count of
				// zero skips the loop.
				for (int _sz1 = os.Unmarshal_ushort(); _sz1 > 0; --_sz1) {
					ushort _v0;
					_v0 = os.Unmarshal_ushort ();
					serverids.Add (_v0);
				}
				playernums = os.Unmarshal_uint ();
				return os;			
			}

			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (auth).Append (',');
				sb.Append ('[');
				foreach (var _elem1 in serverids) {
					sb.Append (_elem1).Append (',');
				}
			
				sb.Append (']');
				sb.Append (playernums).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
