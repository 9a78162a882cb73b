/*
 * Reply message 906 whose payload is just a slot id. Unmarshal turns raw bytes into a new Data by
 * reading a ushort msgid and then an int slotid. Process passes that object to every subscriber,
 * or logs when there are none. Marshal produces the same two-field layout from a Data.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class hero_timeequip_combin_s2c : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 906;
	public static ushort GetMsgId() {
		return MSGID;
	} 
    private event ProtocolDelegate onReciveEvent;  
	public  void  AddReciveListener(ProtocolDelegate p) { 
		onReciveEvent += p; 
	}
	public  void  RemoveReciveListener(ProtocolDelegate p) { 
		onReciveEvent -= p;
	}  
	/// <summary>
	/// Without a subscriber the decoded Data is logged and dropped.
	/// </summary>
	public  void  Process(System.Object data) {
		if (null != onReciveEvent) {
			onReciveEvent(data);
        }
        else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:hero_timeequip_combin_s2c no handle ");
		}
	} 
    public byte[] Marshal(System.Object data) {
        OctetsStream buff = new OctetsStream();
        Data _v = (Data)data;
        _v.Marshal(buff);
        return buff.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream)
    {
        Data _data = new Data(); 
        _data.Unmarshal(new OctetsStream( new Octets( stream ))); 
        return _data;
    }
    public class Data : IMarshal {
		public ushort msgid;
	 	public int slotid;

		//constructor with no params
		public Data() {
			msgid = MSGID;
			slotid = 0;
 		}

		//constructor with all sub params
		public Data(
			int slotid
			) {
			msgid = MSGID;
			this.slotid = slotid;
		 
		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			// msgid is written first, then slotid. Unmarshal must keep this order.
			os.Marshal(msgid);
			os.Marshal(slotid);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			slotid = os.Unmarshal_int();
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			// For example, slotid 3 gives (906,3,).
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			_sb.Append(slotid).Append(',');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
}
