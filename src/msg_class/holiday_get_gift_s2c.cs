/*
 * Reply message 966 with a day, two one-byte status fields and an activity id. Unmarshal reads
 * msgid, day, opstate, state and actid into a new Data, and Process passes the object to every
 * subscriber, or logs when none is registered. Marshal writes the same five fields in the same
 * order, so a change to one method has to be mirrored in the other.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class holiday_get_gift_s2c : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 966;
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
	/// With no subscriber the reply is only logged and dropped.
	/// </summary>
	public  void  Process(System.Object data) {
		if (null != onReciveEvent) {
			onReciveEvent(data);
        }
        else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:holiday_get_gift_s2c no handle ");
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
	 	public byte day;
	 	/// <summary>
	 	/// Each of opstate and state is a single byte, so each holds 0 to 255.
	 	/// </summary>
	 	public byte opstate;
	 	public byte state;
	 	public uint actid;

		//constructor with no params
		public Data() {
			msgid = MSGID;
			day = 0;
			opstate = 0;
			state = 0;
			actid = 0;
 		}

		//constructor with all sub params
		public Data(
			byte day,
			byte opstate,
			byte state,
			uint actid
			) {
			msgid = MSGID;
			this.day = day;
			this.opstate = opstate;
			this.state = state;
			this.actid = actid;
		 
		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			// Wire order is ushort msgid, byte day, byte opstate, byte state, uint actid.
			os.Marshal(msgid);
			os.Marshal(day);
			os.Marshal(opstate);
			os.Marshal(state);
			os.Marshal(actid);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			day = os.Unmarshal_byte();
			opstate = os.Unmarshal_byte();
			state = os.Unmarshal_byte();
			actid = os.Unmarshal_uint();
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			// For example, day 2, opstate 1, state 0 and actid 40 give (966,2,1,0,40,).
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			_sb.Append(day).Append(',');
			_sb.Append(opstate).Append(',');
			_sb.Append(state).Append(',');
			_sb.Append(actid).Append(',');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
}
