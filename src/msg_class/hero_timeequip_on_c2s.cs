/*
 * Request message 901 that carries a hero id and a slot id together with an http_auth value
 * fetched from NetworkManager for this message id. Both Data constructors fetch that auth, so
 * creating a Data needs the NetworkManager singleton to be present. Marshal writes msgid, auth,
 * heroid and slotid, and Unmarshal reads them back in exactly that order, decoding the auth into
 * the existing object.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class hero_timeequip_on_c2s : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 901;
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:hero_timeequip_on_c2s no handle ");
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
	 	public ulong heroid;
	 	public int slotid;

		//constructor with no params
		public Data() {
			msgid = MSGID;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(MSGID);
			heroid = 0;
			slotid = 0;
 		}

		//constructor with all sub params
		public Data(
			ulong heroid,
			int slotid
			) {
			msgid = MSGID;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(MSGID);
			this.heroid = heroid;
			this.slotid = slotid;
		 
		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			os.Marshal(msgid);
			// The auth sits between msgid and heroid, so adding or moving fields here means
			// changing Unmarshal in the same way.
			os.Marshal(auth);
			os.Marshal(heroid);
			os.Marshal(slotid);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			// Decodes into the auth instance the constructor assigned, so that constructor step
			// must happen first.
			auth.Unmarshal(os); 
			heroid = os.Unmarshal_ulong();
			slotid = os.Unmarshal_int();
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			_sb.Append(auth).Append(",");
			
			// For example, heroid 12 and slotid 2 follow the auth's text as 12,2,).
			_sb.Append(heroid).Append(',');
			_sb.Append(slotid).Append(',');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
}
