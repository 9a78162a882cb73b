/*
 * Request message 905 that carries a slot id together with an http_auth value fetched from
 * NetworkManager for this message id. Both Data constructors fetch the auth when the object is
 * created, so creating any Data needs the NetworkManager singleton to be available. Marshal writes
 * msgid, auth and slotid, and Unmarshal reads them back in that order, decoding the auth in place.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class hero_timeequip_combin_c2s : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 905;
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:hero_timeequip_combin_c2s no handle ");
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
	 	public int slotid;

		//constructor with no params
		public Data() {
			msgid = MSGID;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(MSGID);
			slotid = 0;
 		}

		//constructor with all sub params
		public Data(
			int slotid
			) {
			msgid = MSGID;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(MSGID);
			this.slotid = slotid;
		 
		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(slotid);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			// Reads into the auth instance the constructor already assigned instead of creating a
			// new one, so Unmarshal depends on that constructor step.
			auth.Unmarshal(os); 
			slotid = os.Unmarshal_int();
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			// The auth's own ToString appears between msgid and slotid.
			_sb.Append(auth).Append(",");
			
			_sb.Append(slotid).Append(',');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
}
