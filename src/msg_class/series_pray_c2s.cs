/*
 * Encodes and decodes message 704, a request carrying an auth block and a one-byte praytype, and
 * dispatches decoded instances to registered listeners. Both constructors take auth from the
 * NetworkManager singleton for this id. The wire order is id, auth, praytype.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class series_pray_c2s: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 704; 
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
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"series_pray_c2s"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((series_pray_c2s.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			series_pray_c2s.Data data = new series_pray_c2s.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//series_pray_c2s                                                                                                                         	

			public ushort msgid;
			public http_auth auth;
			public byte praytype; // 0 - 祈祷， 1 - 使用圣地祈祷补贴

			public Data()
			{
				msgid = 704;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				praytype = 0;
			}

			/// <summary>
			/// Only praytype comes from the caller; the default constructor leaves it at 0.
			/// </summary>
			public Data( byte praytype)
			{
				msgid = 704;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.praytype = praytype;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);

				os.Marshal( auth);
				// Uses the byte overload, which Unmarshal matches with Unmarshal_byte after the
				// auth block.
				os.Marshal( praytype);

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();

				auth.Unmarshal( os);
				// Any byte from 0 to 255 is accepted as read; nothing here limits it to the values
				// listed on the field.
				praytype = os.Unmarshal_byte();

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				// The auth object's own text sits between the id and praytype, so output for
				// praytype 1 ends in ",1,)".
				ret.Append( auth).Append(',');
				ret.Append( praytype).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
