/*
 * Encodes and decodes message 585, a request carrying an auth block and two ints, slot and num,
 * and dispatches decoded instances to registered listeners. Both constructors pull the auth block
 * from the NetworkManager singleton for this id. The wire order is id, auth, slot, num.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class sell_item_c2s: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 585; 
		public static ushort GetMsgId() { return MSGID; } 

		private event ProtocolDelegate onReciveEvent;

		public void AddReciveListener( ProtocolDelegate p){
			onReciveEvent += p;
		}

		public void RemoveReciveListener( ProtocolDelegate p){
			onReciveEvent -= p;
		}

		public void Process( object data)
		{
			if( onReciveEvent != null )
				onReciveEvent(data);
			else
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"sell_item_c2s"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((sell_item_c2s.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			sell_item_c2s.Data data = new sell_item_c2s.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//sell_item_c2s                                                                                                                         	

			public ushort msgid;
			public http_auth auth;
			public int slot;
			public int num;

			public Data()
			{
				msgid = 585;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				slot = 0;
				num = 0;
			}

			/// <summary>
			/// The caller supplies slot and num. msgid and auth are always set here, so neither can
			/// be passed in.
			/// </summary>
			public Data( int slot, int num)
			{
				msgid = 585;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.slot = slot;
				this.num = num;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);

				os.Marshal( auth);
				// slot and num use the int overload, so Unmarshal must read them back with
				// Unmarshal_int in the same order.
				os.Marshal( slot);
				os.Marshal( num);

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();

				// Fills the constructor's auth object from the stream before the two ints are
				// read.
				auth.Unmarshal( os);
				slot = os.Unmarshal_int();
				num = os.Unmarshal_int();

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( auth).Append(',');
				ret.Append( slot).Append(',');
				ret.Append( num).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
