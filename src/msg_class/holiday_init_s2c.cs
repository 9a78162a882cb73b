/*
 * Message 964 whose payload is a list of holiday_info records, each of which holds its own list of
 * giftstate entries. Decoding reads msgid, then a 16-bit count, and builds each holiday_info
 * through its own Unmarshal, so the bytes are nested two levels deep. Marshal writes the same
 * structure from the current list, and Process hands the decoded Data to every subscriber, or logs
 * when there is none.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class holiday_init_s2c : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 964;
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
	/// With no subscriber the whole decoded list is only logged and discarded.
	/// </summary>
	public  void  Process(System.Object data) {
		if (null != onReciveEvent) {
			onReciveEvent(data);
        }
        else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:holiday_init_s2c no handle ");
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
	 	public List<holiday_info> infolist;

		//constructor with no params
		public Data() {
			msgid = MSGID;
			infolist = new List<holiday_info>();
 		}

		//constructor with all sub params
		public Data(
			List<holiday_info> infolist
			) {
			msgid = MSGID;
			// The caller's list is stored as passed, not copied.
			this.infolist = infolist;
		 
		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			os.Marshal(msgid);
			// The count is a ushort, so it stays consistent with the items written only while the
			// list holds at most 65535 records.
			os.Marshal((ushort)infolist.Count);
			foreach (holiday_info _vInfolist in infolist)
				os.Marshal(_vInfolist);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			// Each new holiday_info starts with an empty statelist before its Unmarshal runs, so
			// its nested count is exact. A top-level count of 0 leaves infolist empty.
			for (int _sz_infolist = os.Unmarshal_ushort(); _sz_infolist > 0; _sz_infolist--) {
				holiday_info _vInfolist;  _vInfolist = new holiday_info(); _vInfolist.Unmarshal(os); infolist.Add(_vInfolist);
			}
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			_sb.Append('[');
			// Nested records print through holiday_info's ToString, so an empty list gives
			// (964,[],).
			foreach (holiday_info _vInfolist in infolist) {
				_sb.Append(_vInfolist).Append(',');
            }
			_sb.Append(']');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
}
