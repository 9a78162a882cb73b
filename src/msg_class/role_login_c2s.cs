/*
 * Encodes and decodes message 500, a login request made of the id, an auth block, an account
 * string and a list of kv pairs, and dispatches decoded instances to registered listeners. Each
 * Data constructor fetches its auth block from the NetworkManager singleton for this id, so that
 * singleton must exist before a Data is built. Marshal writes the fields in declaration order, and
 * Unmarshal must read them back in exactly that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class{

	public class role_login_c2s: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 500; 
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
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_login_c2s"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_login_c2s.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_login_c2s.Data data = new role_login_c2s.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_login_c2s                                                                                                                         	

			public ushort msgid;
			public http_auth auth;
			public string account;
			public List<kv> platform;

			public Data()
			{
				msgid = 500;
				// Unmarshal(byte[]) also runs this default constructor, so decoding needs the
				// NetworkManager singleton as well.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				account = string.Empty;
				platform = new List<kv>();			}

			public Data( string account, List<kv> platform)
			{
				msgid = 500;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.account = account;
				this.platform = platform;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);

				os.Marshal( auth);
				os.Marshal( account);
				// The list count is written as a ushort, so the list must hold at most 65535
				// entries. The reader relies on this count to know how many kv records follow.
				os.Marshal( (ushort)platform.Count);
				foreach( kv _elem0 in platform)
				{
					os.Marshal( _elem0);
				}

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();

				// Decodes into the auth object fetched in the constructor instead of allocating a
				// new one.
				auth.Unmarshal( os);
				account = os.Unmarshal_string();
				for( int _sizeElem0 = os.Unmarshal_ushort(); _sizeElem0 > 0; --_sizeElem0)
				{
					kv _elem0 = new kv();
					_elem0.Unmarshal( os);
					platform.Add(_elem0);
				}

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( auth).Append(',');
				ret.Append( account).Append(',');
				ret.Append( '[');
				foreach( kv _var0 in platform)
					ret.Append( _var0).Append(',');
				ret.Append( ']');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
