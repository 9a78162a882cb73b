/*
 * Encodes and decodes message 522, a logout reply holding only its id, and forwards decoded
 * instances to the listeners added through AddReciveListener.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class role_logout_s2c: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 522; 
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
			// Every listener in the multicast event is invoked in the order it was added. With no
			// listener, the message is logged through NGUIDebug and goes no further.
			if( onReciveEvent != null )
				onReciveEvent(data);
			else
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_logout_s2c"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_logout_s2c.Data)data).Marshal( os);
			// The returned bytes hold only the encoded id, since Data has no other field.
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_logout_s2c.Data data = new role_logout_s2c.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_logout_s2c                                                                                                                         	

			public ushort msgid;

			public Data()
			{
				msgid = 522;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);


				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				// Replaced by the value read, so a payload carrying a different id still decodes
				// without complaint.
				msgid = os.Unmarshal_ushort();


				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
