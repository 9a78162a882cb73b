/*
 * Unmarshal turns received bytes into a Data for message 503, and Process passes that object to
 * every listener added through AddReciveListener. Marshal goes the other way. The payload holds
 * nothing but the message id.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class role_join_game_s2c: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 503; 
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
			// With no listener the message is only logged and then dropped. A delegate added twice
			// is called twice.
			if( onReciveEvent != null )
				onReciveEvent(data);
			else
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_join_game_s2c"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_join_game_s2c.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_join_game_s2c.Data data = new role_join_game_s2c.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_join_game_s2c                                                                                                                         	

			public ushort msgid;

			public Data()
			{
				msgid = 503;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);


				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();


				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				// A default instance prints as "(503,)", because a comma is appended after every
				// field, including the last.
				ret.Append( msgid).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
