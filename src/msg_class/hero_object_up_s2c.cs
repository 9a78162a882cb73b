/*
 * Handles message 513, whose payload is a hero id followed by a variable-length list of kv
 * entries, and also defines the hero_skill record. Decoding builds an empty Data, then reads
 * msgid, heroid, a 16-bit count and that many kv items. Encoding writes the same sequence using
 * the list's current Count. Listeners registered through AddReciveListener receive the decoded
 * Data when Process runs, and if there are none the message is logged and dropped.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class hero_object_up_s2c : UnityEngine.MonoBehaviour , IProtocol { 
	public static readonly ushort MSGID = 513;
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:hero_object_up_s2c no handle ");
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
	 	public ulong heroid;
	 	/// <summary>
	 	/// The default constructor sets this to an empty list. The two-argument constructor stores
	 	/// the caller's list as given.
	 	/// </summary>
	 	public List<kv> attrs;

		//constructor with no params
		public Data() {
			msgid = MSGID;
			heroid = 0;
			attrs = new List<kv>();
 		}

		//constructor with all sub params
		public Data(
			ulong heroid,
			List<kv> attrs
			) {
			msgid = MSGID;
			this.heroid = heroid;
			this.attrs = attrs;
		 
		}
			
		//marshal
		public OctetsStream Marshal(OctetsStream os)
		{ 
			os.Marshal(msgid);
			os.Marshal(heroid);
			// The count is written as a ushort, so it only matches the items that follow while the
			// list holds at most 65535 entries. With 3 entries the stream gets 3 and then the
			// three kv payloads.
			os.Marshal((ushort)attrs.Count);
			foreach (kv _vAttrs in attrs)
				os.Marshal(_vAttrs);
			return os;
		}
		
		//unmarshal
		public OctetsStream Unmarshal(OctetsStream os) {
			
			msgid = os.Unmarshal_ushort();
			heroid = os.Unmarshal_ulong();
			// Items are appended to attrs rather than replacing it, so decoding into a fresh Data
			// yields exactly the count read. A count of 0 leaves the list empty.
			for (int _sz_attrs = os.Unmarshal_ushort(); _sz_attrs > 0; _sz_attrs--) {
				kv _vAttrs;  _vAttrs = new kv(); _vAttrs.Unmarshal(os); attrs.Add(_vAttrs);
			}
			
			return os;
		}
		
		//towstring
		public override string ToString() {
			System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
			_sb.Append('(');
			_sb.Append(msgid).Append(',');
			_sb.Append(heroid).Append(',');
			_sb.Append('[');
			// Each kv is rendered with its own ToString inside brackets, so an empty list gives
			// (513,9,[],) for heroid 9.
			foreach (kv _vAttrs in attrs) {
				_sb.Append(_vAttrs).Append(',');
            }
			_sb.Append(']');
			_sb.Append(')');
			return _sb.ToString();
		}
	}
}
   		

/// <summary>
/// Plain record with no message id. It writes heroid as ulong, skillid as int and level as short,
/// and Unmarshal reads them back in that same order.
/// </summary>
public class hero_skill : IMarshal { 
	public ulong heroid;
	public int skillid;
	public short level;

	//constructor with no params
	public hero_skill() {
		heroid = 0;
		skillid = 0;
		level = 0;
 	}

	//constructor with all sub params
	public hero_skill(
		ulong heroid,
		int skillid,
		short level
		) {
		this.heroid = heroid;
		this.skillid = skillid;
		this.level = level;
	 
	}
		
	//marshal
	public OctetsStream Marshal(OctetsStream os)
	{ 
		os.Marshal(heroid);
		os.Marshal(skillid);
		os.Marshal(level);
		return os;
	}
	
	//unmarshal
	public OctetsStream Unmarshal(OctetsStream os) {
		
		heroid = os.Unmarshal_ulong();
		skillid = os.Unmarshal_int();
		level = os.Unmarshal_short();
		
		return os;
	}
	
	//towstring
	public override string ToString() {
		System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
		_sb.Append('(');
		_sb.Append(heroid).Append(',');
		_sb.Append(skillid).Append(',');
		_sb.Append(level).Append(',');
		_sb.Append(')');
		return _sb.ToString();
	}
}
 
}
