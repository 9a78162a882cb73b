/*
 * Encodes and decodes message 586, a reply holding a single signed byte result after its id, and
 * forwards decoded instances to registered listeners.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class sell_item_s2c: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 586; 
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
			// With no listener the reply is logged and discarded, so nothing else sees the result.
			if( onReciveEvent != null )
				onReciveEvent(data);
			else
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"sell_item_s2c"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((sell_item_s2c.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			sell_item_s2c.Data data = new sell_item_s2c.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//sell_item_s2c                                                                                                                         	

			public ushort msgid;
			/// <summary>
			/// Signed, so result codes from -128 to 127 can be carried.
			/// </summary>
			public sbyte result;

			public Data()
			{
				msgid = 586;
				result = 0;
			}

			public Data( sbyte result)
			{
				msgid = 586;
				this.result = result;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);

				// Written right after the id. Unmarshal reads it back with the sbyte reader at the
				// same position.
				os.Marshal( result);

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();

				result = os.Unmarshal_sbyte();

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				// A reply decoded with result -1 prints as "(586,-1,)".
				ret.Append( result).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
