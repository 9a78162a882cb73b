/*
 * Encodes and decodes message 512, which carries a list of kv attribute entries, and passes
 * decoded instances to registered listeners. The list goes out as a ushort count followed by each
 * entry. Unmarshal reads that count back to know how many entries to build.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class{

	public class role_object_up_s2c: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 512; 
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
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_object_up_s2c"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_object_up_s2c.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_object_up_s2c.Data data = new role_object_up_s2c.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_object_up_s2c                                                                                                                         	

			public ushort msgid;
			public List<kv> attrs;

			public Data()
			{
				msgid = 512;
				attrs = new List<kv>();			}

			/// <summary>
			/// Stores the caller's list itself, so later changes to that list show up when the
			/// message is marshaled.
			/// </summary>
			public Data( List<kv> attrs)
			{
				msgid = 512;
				this.attrs = attrs;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);


				// The count is cast to ushort, so attrs must hold at most 65535 entries for the
				// reader to agree with the writer.
				os.Marshal( (ushort)attrs.Count);
				foreach( kv _elem0 in attrs)
				{
					os.Marshal( _elem0);
				}

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();


				// The count is read into an int and decremented to zero. A count of 0 leaves attrs
				// as the empty list from the constructor; a count of 3 appends three fresh kv
				// entries in stream order.
				for( int _sizeElem0 = os.Unmarshal_ushort(); _sizeElem0 > 0; --_sizeElem0)
				{
					kv _elem0 = new kv();
					_elem0.Unmarshal( os);
					attrs.Add(_elem0);
				}

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( '[');
				foreach( kv _var0 in attrs)
					ret.Append( _var0).Append(',');
				ret.Append( ']');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
