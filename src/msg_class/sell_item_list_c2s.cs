/*
 * Encodes and decodes message 599, a request carrying an auth block and a list of item_list
 * records, and passes decoded instances to registered listeners. After the id and auth block, the
 * list is written as a ushort count followed by each record. Unmarshal reads in the same order and
 * appends each record to the list the constructor created.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class{

	public class sell_item_list_c2s: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 599; 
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
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"sell_item_list_c2s"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((sell_item_list_c2s.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			sell_item_list_c2s.Data data = new sell_item_list_c2s.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//sell_item_list_c2s                                                                                                                         	

			public ushort msgid;
			public http_auth auth;
			public List<item_list> slots;

			public Data()
			{
				msgid = 599;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				slots = new List<item_list>();			}

			public Data( List<item_list> slots)
			{
				msgid = 599;
				// Even with a caller-supplied list, auth still comes from the NetworkManager
				// singleton keyed by 599.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.slots = slots;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);

				os.Marshal( auth);
				// The count must fit in a ushort, so at most 65535 records can be described; the
				// reader loops exactly that many times.
				os.Marshal( (ushort)slots.Count);
				foreach( item_list _elem0 in slots)
				{
					os.Marshal( _elem0);
				}

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();

				auth.Unmarshal( os);
				for( int _sizeElem0 = os.Unmarshal_ushort(); _sizeElem0 > 0; --_sizeElem0)
				{
					// Each pass creates a new item_list that decodes itself from the stream, then
					// appends it, so records keep their sent order.
					item_list _elem0 = new item_list();
					_elem0.Unmarshal( os);
					slots.Add(_elem0);
				}

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( auth).Append(',');
				ret.Append( '[');
				foreach( item_list _var0 in slots)
					ret.Append( _var0).Append(',');
				ret.Append( ']');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
