/*
 * Implements the protocol handler for message 892 and its payload class, plus a separate
 * hero_giftnum record. Received bytes pass through Unmarshal into a new Data, and Process then
 * hands that object to every registered listener. Marshal works the other way: it casts the object
 * to Data and writes its fields into an OctetsStream. Data and hero_giftnum each write and read
 * their fields in one fixed order, so a change to Marshal must be matched in Unmarshal.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class hero_gift_s2c : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 892;
	public static ushort GetMsgId() {
		return MSGID;
	} 
    /// <summary>
    /// Multicast delegate that holds the subscribers. It is null while none are registered, which
    /// is why Process checks it first. Adding the same delegate twice makes it fire twice.
    /// </summary>
    private event ProtocolDelegate onReciveEvent;  
	public  void  AddReciveListener(ProtocolDelegate p) { 
		onReciveEvent += p; 
	}
	public  void  RemoveReciveListener(ProtocolDelegate p) { 
		onReciveEvent -= p;
	}  
	public  void  Process(System.Object data) {
		// With no subscriber the decoded message is only logged and then dropped, not queued.
		if (null != onReciveEvent) {
			onReciveEvent(data);
        }
        else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:hero_gift_s2c no handle ");
		}
	} 
    public byte[] Marshal(System.Object data) {
        OctetsStream buff = new OctetsStream();
        // The cast throws InvalidCastException if data is not this class's Data.
        Data _v = (Data)data;
        _v.Marshal(buff);
        return buff.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream)
    {
        // Starts from the default constructor, so msgid stays MSGID only until Unmarshal
        // overwrites it with the value read from the stream.
        Data _data = new Data(); 
        _data.Unmarshal(new OctetsStream( new Octets( stream ))); 
        return _data;
    }
    public class Data : IMarshal {
		public ushort msgid;
	 	public int intimate;
	 	public ulong heroid;
	 	public ushort giftnum;

		//constructor with no params
		public Data() {
			msgid = MSGID;
			intimate = 0;
			heroid = 0;
			giftnum = 0;
 		}

		//constructor with all sub params
		public Data(
			int intimate,
			ulong heroid,
			ushort giftnum
			) {
			msgid = MSGID;
			this.intimate = intimate;
			this.heroid = heroid;
			this.giftnum = giftnum;
		 
		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			// Wire order is msgid (ushort), intimate (int), heroid (ulong), giftnum (ushort), and
			// Unmarshal reads the same types in the same order.
			os.Marshal(msgid);
			os.Marshal(intimate);
			os.Marshal(heroid);
			os.Marshal(giftnum);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			intimate = os.Unmarshal_int();
			heroid = os.Unmarshal_ulong();
			giftnum = os.Unmarshal_ushort();
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			// Each value is followed by a comma, including the last. For example, intimate 5,
			// heroid 7 and giftnum 2 give (892,5,7,2,).
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			_sb.Append(intimate).Append(',');
			_sb.Append(heroid).Append(',');
			_sb.Append(giftnum).Append(',');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
   		

/// <summary>
/// Unlike Data, this writes no msgid and uses a 32-bit giftnum, read back as uint in the same
/// order.
/// </summary>
public class hero_giftnum : IMarshal { 
	public ulong heroid;
	public uint giftnum;

	//constructor with no params
	public hero_giftnum() {
		heroid = 0;
		giftnum = 0;
 	}

	//constructor with all sub params
	public hero_giftnum(
		ulong heroid,
		uint giftnum
		) {
		this.heroid = heroid;
		this.giftnum = giftnum;
	 
	}
		
	//marshal
	public OctetsStream Marshal(OctetsStream os)
	{ 
		os.Marshal(heroid);
		os.Marshal(giftnum);
		return os;
	}
	
	//unmarshal
	public OctetsStream Unmarshal(OctetsStream os) {
		
		heroid = os.Unmarshal_ulong();
		giftnum = os.Unmarshal_uint();
		
		return os;
	}
	
	//towstring
	public override string ToString() {
		System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
		_sb.Append('(');
		_sb.Append(heroid).Append(',');
		_sb.Append(giftnum).Append(',');
		_sb.Append(')');
		return _sb.ToString();
	}
}
 
}
