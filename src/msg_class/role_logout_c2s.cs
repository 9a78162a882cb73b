/*
 * Encodes and decodes message 514, a logout request whose only payload after the id is an auth
 * block taken from the NetworkManager singleton when Data is built. Registered listeners receive
 * decoded instances through Process. On the wire the id comes first, then the auth block.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class role_logout_c2s: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 514; 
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
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_logout_c2s"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_logout_c2s.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_logout_c2s.Data data = new role_logout_c2s.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_logout_c2s                                                                                                                         	

			public ushort msgid;
			public http_auth auth;

			public Data()
			{
				msgid = 514;
				// Unmarshal(byte[]) also uses this default constructor, so both sending and
				// decoding depend on the singleton being available.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);

				os.Marshal( auth);


				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();

				// Reads the auth fields into that existing object, so it must be non-null by this
				// point.
				auth.Unmarshal( os);

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( auth).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
