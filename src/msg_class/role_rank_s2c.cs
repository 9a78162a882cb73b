/*
 * Encodes and decodes message 804, carrying a list of kv entries in rankno, and passes decoded
 * instances to registered listeners. The list travels as a ushort count followed by each entry in
 * list order, so Unmarshal rebuilds it in that same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class{

	public class role_rank_s2c: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 804; 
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
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_rank_s2c"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_rank_s2c.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_rank_s2c.Data data = new role_rank_s2c.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_rank_s2c                                                                                                                         	

			public ushort msgid;
			public List<kv> rankno;

			public Data()
			{
				msgid = 804;
				// Starting with an empty list lets Unmarshal append directly and lets an empty
				// message marshal a count of 0.
				rankno = new List<kv>();			}

			public Data( List<kv> rankno)
			{
				msgid = 804;
				this.rankno = rankno;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);


				// The count is cast to ushort, so rankno must stay at or below 65535 entries. The
				// reader uses this number to know how many entries follow.
				os.Marshal( (ushort)rankno.Count);
				foreach( kv _elem0 in rankno)
				{
					os.Marshal( _elem0);
				}

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();


				for( int _sizeElem0 = os.Unmarshal_ushort(); _sizeElem0 > 0; --_sizeElem0)
				{
					kv _elem0 = new kv();
					_elem0.Unmarshal( os);
					rankno.Add(_elem0);
				}

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( '[');
				// Each entry is printed by its own ToString and followed by a comma, giving
				// "(804,[a,b,])" for two entries.
				foreach( kv _var0 in rankno)
					ret.Append( _var0).Append(',');
				ret.Append( ']');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
