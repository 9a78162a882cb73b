/*
 * Request message 965 that carries a role id, a one-byte day and an activity id, plus an http_auth
 * value fetched from NetworkManager for this message id. Both Data constructors fetch that auth,
 * so building a Data needs the NetworkManager singleton. Marshal writes msgid, auth, roleid, day
 * and actid, and Unmarshal reads them back in that order, decoding the auth into the existing
 * object.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class holiday_get_gift_c2s : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 965;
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
	public  void  Process(System.Object data) {
		if (null != onReciveEvent) {
			onReciveEvent(data);
        }
        else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:holiday_get_gift_c2s no handle ");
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
	 	/// <summary>
	 	/// Fetched from NetworkManager, keyed by MSGID, in both constructors.
	 	/// </summary>
	 	public http_auth auth;
	 	public ulong roleid;
	 	/// <summary>
	 	/// A byte, so the day field can carry only values 0 to 255.
	 	/// </summary>
	 	public byte day;
	 	public uint actid;

		//constructor with no params
		public Data() {
			msgid = MSGID;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(MSGID);
			roleid = 0;
			day = 0;
			actid = 0;
 		}

		//constructor with all sub params
		public Data(
			ulong roleid,
			byte day,
			uint actid
			) {
			msgid = MSGID;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(MSGID);
			this.roleid = roleid;
			this.day = day;
			this.actid = actid;
		 
		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			os.Marshal(msgid);
			// The auth comes between msgid and roleid on the wire. The field order here and in
			// Unmarshal must stay identical.
			os.Marshal(auth);
			os.Marshal(roleid);
			os.Marshal(day);
			os.Marshal(actid);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			// Decodes into the auth instance the constructor assigned, so that step must precede
			// Unmarshal.
			auth.Unmarshal(os); 
			roleid = os.Unmarshal_ulong();
			day = os.Unmarshal_byte();
			actid = os.Unmarshal_uint();
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			_sb.Append(auth).Append(",");
			
			_sb.Append(roleid).Append(',');
			_sb.Append(day).Append(',');
			_sb.Append(actid).Append(',');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
}
