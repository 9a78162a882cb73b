/*
 * Encodes and decodes message 120, which delivers one table as a numeric id, a name and a list of
 * strings, and forwards decoded instances to registered listeners. The wire layout is id, tableid,
 * tablename, then a ushort count followed by each string. Unmarshal reads these back in the same
 * order into the fields and list that the default constructor prepared.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class{

	public class send_client_data_s2c: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 120; 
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
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"send_client_data_s2c"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((send_client_data_s2c.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			send_client_data_s2c.Data data = new send_client_data_s2c.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//send_client_data_s2c                                                                                                                         	客户端读取libs_common.dll中CSV表的原始数据,方便客户端不依赖libs_common.dll时还能取到CSV表数据

			public ushort msgid;
			public uint tableid; //id
			public string tablename; //表名
			/// <summary>
			/// Holds the strings in the order they were received. Unmarshal appends to this list,
			/// relying on the constructor having created it empty.
			/// </summary>
			public List<string> data;

			public Data()
			{
				msgid = 120;
				tableid = 0;
				tablename = string.Empty;
				data = new List<string>();			}

			public Data( uint tableid, string tablename, List<string> data)
			{
				msgid = 120;
				this.tableid = tableid;
				this.tablename = tablename;
				this.data = data;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);


				os.Marshal( tableid);
				os.Marshal( tablename);
				// The count is cast to ushort, so data must hold at most 65535 strings for the
				// reader's loop to match.
				os.Marshal( (ushort)data.Count);
				foreach( string _elem0 in data)
				{
					os.Marshal( _elem0);
				}

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();


				tableid = os.Unmarshal_uint();
				tablename = os.Unmarshal_string();
				// A count of 2 reads two strings and appends them in order; a count of 0 leaves
				// data empty.
				for( int _sizeElem0 = os.Unmarshal_ushort(); _sizeElem0 > 0; --_sizeElem0)
				{
					string _elem0;
					_elem0 = os.Unmarshal_string();
					data.Add(_elem0);
				}

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( tableid).Append(',');
				ret.Append( tablename).Append(',');
				ret.Append( '[');
				// Strings are joined with commas as they are, so a string that itself contains
				// commas cannot be told apart in this output.
				foreach( string _var0 in data)
					ret.Append( _var0).Append(',');
				ret.Append( ']');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
