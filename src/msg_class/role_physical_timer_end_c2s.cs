/*
 * Encodes and decodes message 518, a request carrying only an auth block after its id, and
 * dispatches decoded instances to registered listeners. There is no constructor taking arguments,
 * so every instance gets its auth from the NetworkManager singleton keyed by 518.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class role_physical_timer_end_c2s: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 518; 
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
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_physical_timer_end_c2s"+" no handle "));
		}

		/// <summary>
		/// Throws InvalidCastException when given anything other than this class's Data.
		/// </summary>
		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_physical_timer_end_c2s.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_physical_timer_end_c2s.Data data = new role_physical_timer_end_c2s.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_physical_timer_end_c2s                                                                                                                         	

			public ushort msgid;
			public http_auth auth;

			public Data()
			{
				msgid = 518;
				// Needs the NetworkManager singleton even when the object is only being decoded,
				// since Unmarshal(byte[]) calls this constructor.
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

				auth.Unmarshal( os);

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				// Appends whatever text the auth object's ToString produces, between the id and
				// the closing parenthesis.
				ret.Append( auth).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
