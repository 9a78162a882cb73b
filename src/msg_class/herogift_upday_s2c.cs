/*
 * Message 893 whose payload holds only the message id. Unmarshal fills a new Data with the ushort
 * read from the bytes, and Process hands the object to every subscriber, or logs when there is
 * none. Marshal writes that single field back out.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class herogift_upday_s2c : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 893;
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
	/// With no subscriber the message is only logged and goes no further.
	/// </summary>
	public  void  Process(System.Object data) {
		if (null != onReciveEvent) {
			onReciveEvent(data);
        }
        else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:herogift_upday_s2c no handle ");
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

		//constructor with no params
		public Data() {
			msgid = MSGID;
 		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			// The message id is the whole payload, so the encoded form is one ushort.
			os.Marshal(msgid);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			// Produces (893,) for a normally built Data.
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
}
