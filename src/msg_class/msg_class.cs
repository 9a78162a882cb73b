/*
 * Defines the binary message formats for an illustrations feature, chat, daily sign-in, charge and
 * gold-award data, and converts each message to and from bytes through OctetsStream. The three
 * plain records at the top each write their fields in a fixed order, and each message class embeds
 * or lists them inside its nested Data type. Every message class is a MonoBehaviour implementing
 * IProtocol: Marshal(object) casts to Data and returns the encoded bytes, Unmarshal(byte[]) builds
 * a default Data and fills it from the bytes, and Process hands the decoded object to subscribed
 * handlers. Every Data writes its msgid first and then its fields, and its Unmarshal must read the
 * same types in the same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class {
/// <summary>
/// Record of six fields for one illustrations entry, encoded in declaration order. It is nested
/// inside the 1031, 1033 and 1035 messages, so changing its layout changes all three.
/// </summary>
public class illusdata : IMarshal
{
    public uint illusid;
	public byte type;
	public byte small_type;
	public uint protoid;
	public uint orinum;
	public byte state;

	/// <summary>
	/// Default constructor used by the decode paths: a zeroed instance is created first and then
	/// overwritten field by field in Unmarshal.
	/// </summary>
	public illusdata()
	{
		illusid = 0;
		type = 0;
		small_type = 0;
		protoid = 0;
		orinum = 0;
		state = 0;
	}

	public illusdata(uint illusid, byte type, byte small_type, uint protoid, uint orinum, byte state)
	{
		this.illusid = illusid;
		this.type = type;
		this.small_type = small_type;
		this.protoid = protoid;
		this.orinum = orinum;
		this.state = state;
	}

	/// <summary>
	/// Writes uint, byte, byte, uint, uint, byte in that order. Each call appends to the same
	/// stream, and returning it lets an enclosing message keep writing after this record.
	/// </summary>
	public OctetsStream Marshal(OctetsStream os)
	{
		os.Marshal(illusid);
		os.Marshal(type);
		os.Marshal(small_type);
		os.Marshal(protoid);
		os.Marshal(orinum);
		os.Marshal(state);
		return os;
	}

	/// <summary>
	/// Reads back exactly the sequence Marshal writes. Swapping or dropping one read shifts every
	/// later field and everything the enclosing message reads after this record.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os)
	{
		illusid = os.Unmarshal_uint();
		type = os.Unmarshal_byte();
		small_type = os.Unmarshal_byte();
		protoid = os.Unmarshal_uint();
		orinum = os.Unmarshal_uint();
		state = os.Unmarshal_byte();
		return os;
	}

	/// <summary>
	/// Debug text with a comma after every field, including the last. For example illusid 5, type
	/// 1, small_type 2, protoid 300, orinum 0, state 1 gives "(5,1,2,300,0,1,)".
	/// </summary>
	public override string ToString()
	{
		StringBuilder strBuilder = new StringBuilder();
		strBuilder.Append("(");
		strBuilder.Append(illusid).Append(",");
		strBuilder.Append(type).Append(",");
		strBuilder.Append(small_type).Append(",");
		strBuilder.Append(protoid).Append(",");
		strBuilder.Append(orinum).Append(",");
		strBuilder.Append(state).Append(",");
		strBuilder.Append(")");
		return strBuilder.ToString();
	}
}

/// <summary>
/// Record of a role's id, name and four int counters, encoded in declaration order; its string
/// field sits between the long and the ints on the wire.
/// </summary>
public class houserecommend : IMarshal
{
    public long roleid;
	public string rolename;
	public int rolelevel;
	public int rolevip;
	public int praisenum;
	public int houselevel;
	
	public houserecommend()
	{
		roleid = 0;
		// Starts the name as an empty string rather than null, so a default instance can be
		// marshalled and printed without a null name.
		rolename = string.Empty;
		rolelevel = 0;
		rolevip = 0;
		praisenum = 0;
		houselevel = 0;
	}

	public houserecommend(long roleid, string rolename, int rolelevel, int rolevip, int praisenum, int houselevel)
	{
		this.roleid = roleid;
		this.rolename = rolename;
		this.rolelevel = rolelevel;
		this.rolevip = rolevip;
		this.praisenum = praisenum;
		this.houselevel = houselevel;
	}

	/// <summary>
	/// Order is long, string, then four ints. The ints have to follow the string here, because
	/// Unmarshal reads them after the string.
	/// </summary>
	public OctetsStream Marshal(OctetsStream os)
	{
		os.Marshal(roleid);
		os.Marshal(rolename);
		os.Marshal(rolelevel);
		os.Marshal(rolevip);
		os.Marshal(praisenum);
		os.Marshal(houselevel);
		return os;
	}

	/// <summary>
	/// Mirrors Marshal with matching typed reads; the string read consumes however many bytes
	/// OctetsStream used to encode the name.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os)
	{
		roleid = os.Unmarshal_long();
		rolename = os.Unmarshal_string();
		rolelevel = os.Unmarshal_int();
		rolevip = os.Unmarshal_int();
		praisenum = os.Unmarshal_int();
		houselevel = os.Unmarshal_int();
		return os;
	}

	public override string ToString()
	{
		StringBuilder strBuilder = new StringBuilder();
		strBuilder.Append("(");
		strBuilder.Append(roleid).Append(",");
		strBuilder.Append(rolename).Append(",");
		strBuilder.Append(rolelevel).Append(",");
		strBuilder.Append(rolevip).Append(",");
		strBuilder.Append(praisenum).Append(",");
		strBuilder.Append(houselevel).Append(",");
		strBuilder.Append(")");
		return strBuilder.ToString();
	}
}

/// <summary>
/// Authentication block of an unsigned role id, a string and a counter that the client-to-server
/// messages in this document embed right after their msgid.
/// </summary>
public class http_auth : IMarshal {
	public ulong roleid;
	public string md5;
	public uint times;

	public http_auth()
	{
		roleid = 0;
		// Empty rather than null string, so a default instance encodes and prints without a null
		// value.
		md5 = string.Empty;
		times = 0;
	}

	public http_auth(ulong roleid, string md5, uint times)
	{
		this.roleid = roleid;
		this.md5 = md5;
		this.times = times;
	}

	/// <summary>
	/// Written as ulong, string, uint. The two c2s messages below depend on this layout when they
	/// embed the block.
	/// </summary>
	public OctetsStream Marshal(OctetsStream os)
	{
		os.Marshal(roleid);
		os.Marshal(md5);
		os.Marshal(times);
		return os;
	}

	/// <summary>
	/// Reads the same three fields in the same order, overwriting whatever this instance held
	/// before.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os)
	{
		roleid = os.Unmarshal_ulong();
		md5 = os.Unmarshal_string();
		times = os.Unmarshal_uint();
		return os;
	}

	public override string ToString()
	{
		StringBuilder strBuilder = new StringBuilder();
		strBuilder.Append("(");
		strBuilder.Append(roleid).Append(",");
		strBuilder.Append(md5).Append(",");
		strBuilder.Append(times).Append(",");
		strBuilder.Append(")");
		return strBuilder.ToString();
	}
}
}

namespace msg_class {
/// <summary>
/// Message 1031: a server-to-client list of illusdata records. Its Data holds only msgid and the
/// list.
/// </summary>
public class illustrations_init_s2c : MonoBehaviour, IProtocol
{
	/// <summary>
	/// The id this class reports through GetMsgId. Data sets its own msgid field to the same
	/// literal separately, so a change must be made in both places.
	/// </summary>
	public static readonly ushort MSGID = 1031;

	/// <summary>
	/// Multicast delegate of handlers. Process invokes all of them with the decoded object.
	/// </summary>
	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	/// <summary>
	/// Subscribes with +=, so adding the same delegate twice makes it run twice per message.
	/// </summary>
	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	/// <summary>
	/// Removes one subscription. Once the last one is gone, Process falls back to logging.
	/// </summary>
	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	/// <summary>
	/// Dispatches an already-decoded object to every handler. With no handler subscribed, it only
	/// writes a debug log line and the message is dropped.
	/// </summary>
	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:illustrations_init_s2c no handle ");
		}
	}

	/// <summary>
	/// Wire layout: ushort msgid, ushort element count, then each illusdata in list order.
	/// </summary>
	public class Data : IMarshal
	{
		public ushort msgid;
		public List<illusdata> datalist;

		/// <summary>
		/// Used by the decode path; starts with an empty list so Unmarshal has something to append
		/// to.
		/// </summary>
		public Data()
		{
			msgid = 1031;
			datalist = new List<illusdata>();
		}

		/// <summary>
		/// Keeps the caller's list by reference, so later changes to that list show up when this
		/// Data is marshalled.
		/// </summary>
		public Data(List<illusdata> datalist)
		{
			msgid = 1031;
			this.datalist = datalist;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The count goes out as a 16-bit ushort, and Unmarshal reads a ushort back, so the
			// list is sized by that value.
			os.Marshal((ushort)datalist.Count);
			// Each element is handed to the stream's Marshal overload, which writes the record's
			// six fields right after the count.
			foreach (illusdata data2 in datalist)
			{
				os.Marshal(data2);
			}
			return os;
		}

		/// <summary>
		/// Does not clear datalist first: decoded items are appended to whatever the list already
		/// holds.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// The ushort count is widened to int and counted down. A count of 3 runs the body with
			// num 3, 2 and 1, and a count of 0 skips the loop.
			int num = os.Unmarshal_ushort();
			for (; num > 0; --num)
			{
				// A fresh record for each element, so the list never holds two references to the
				// same object.
				illusdata item = new illusdata();
				item.Unmarshal(os);
				datalist.Add(item);
			}
			return os;
		}

		/// <summary>
		/// For msgid 1031 with two records it prints "(1031,[(…),(…),])": each element is followed
		/// by a comma inside the brackets.
		/// </summary>
		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append("[");
			foreach (illusdata data2 in datalist)
			{
				strBuilder.Append(data2).Append(",");
			}
			strBuilder.Append("]");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	/// <summary>
	/// Casts the argument to this class's Data, which throws InvalidCastException for any other
	/// type. It then encodes into a new stream and returns that stream's bytes.
	/// </summary>
	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		// The bytes returned start with the msgid written by Data.Marshal.
		return os.GetBytes();
	}

	/// <summary>
	/// Wraps the raw bytes in Octets and an OctetsStream, then decodes into a fresh Data. The msgid
	/// read from the bytes replaces the constructor's value and is not compared with MSGID.
	/// </summary>
	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 1032: a server-to-client snapshot of two uint values and a ushort title id.
/// </summary>
public class illustrations_schedule_init_s2c : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 1032;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:illustrations_schedule_init_s2c no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		public uint schedule;
		public uint schedule_max;
		public ushort titleid;

		public Data()
		{
			msgid = 1032;
			schedule = 0;
			schedule_max = 0;
			titleid = 0;
		}

		public Data(uint schedule, uint schedule_max, ushort titleid)
		{
			msgid = 1032;
			this.schedule = schedule;
			this.schedule_max = schedule_max;
			this.titleid = titleid;
		}

		/// <summary>
		/// Order is ushort msgid, uint schedule, uint schedule_max, ushort titleid. Message 1037
		/// carries the same title and schedule fields in the opposite order.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(schedule);
			os.Marshal(schedule_max);
			os.Marshal(titleid);
			return os;
		}

		/// <summary>
		/// Reads the four fields in the order Marshal writes them; a mismatch here would swap the
		/// meaning of the two uints.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			schedule = os.Unmarshal_uint();
			schedule_max = os.Unmarshal_uint();
			titleid = os.Unmarshal_ushort();
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append(schedule).Append(",");
			strBuilder.Append(schedule_max).Append(",");
			strBuilder.Append(titleid).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 1033: a server-to-client update carrying a single illusdata after the msgid.
/// </summary>
public class illustrations_update_s2c : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 1033;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:illustrations_update_s2c no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		/// <summary>
		/// The embedded record, written in full right after msgid.
		/// </summary>
		public illusdata data;

		public Data()
		{
			msgid = 1033;
			// Created up front because Unmarshal fills this existing object in place rather than
			// assigning a new one.
			data = new illusdata();
		}

		public Data(illusdata data)
		{
			msgid = 1033;
			this.data = data;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// Uses the stream's Marshal overload for the embedded record, which writes its six
			// fields inline with no length prefix.
			os.Marshal(data);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// Fills the existing record in place. When Data was built with the one-argument
			// constructor, the caller's illusdata object is the one that gets overwritten.
			data.Unmarshal(os);
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append(data).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 1034: client-to-server request carrying an http_auth block and an illustrations id.
/// </summary>
public class illustrations_award_c2s : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 1034;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:illustrations_award_c2s no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		public uint illusid;

		public Data()
		{
			msgid = 1034;
			// Construction always asks the NetworkManager singleton for an auth block keyed by
			// this msgid, so the singleton must be available before any Data of this message is
			// created, including on the decode path.
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			illusid = 0;
		}

		public Data(uint illusid)
		{
			msgid = 1034;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			this.illusid = illusid;
		}

		/// <summary>
		/// Order is msgid, the http_auth block (ulong, string, uint), then the uint illusid.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(illusid);
			return os;
		}

		/// <summary>
		/// Overwrites the fields of the auth object that the constructor obtained from GetHttpAuth,
		/// instead of replacing that object.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			illusid = os.Unmarshal_uint();
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append(auth).Append(",");
			strBuilder.Append(illusid).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	/// <summary>
	/// Calls new Data(), so decoding this message also calls GetHttpAuth before the bytes are read.
	/// </summary>
	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 1035: server-to-client reply with a byte opstate followed by one illusdata.
/// </summary>
public class illustrations_award_s2c : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 1035;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:illustrations_award_s2c no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		public byte opstate;
		public illusdata data;

		public Data()
		{
			msgid = 1035;
			opstate = 0;
			data = new illusdata();
		}

		public Data(byte opstate, illusdata data)
		{
			msgid = 1035;
			this.opstate = opstate;
			this.data = data;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// opstate comes before the record on the wire; the receiver reads it first.
			os.Marshal(opstate);
			os.Marshal(data);
			return os;
		}

		/// <summary>
		/// Reads the byte opstate, then fills the pre-created record in place, in the same order
		/// Marshal writes them.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			opstate = os.Unmarshal_byte();
			data.Unmarshal(os);
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append(opstate).Append(",");
			strBuilder.Append(data).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 1036: client-to-server request whose body is only the http_auth block after msgid.
/// </summary>
public class illustrations_init_c2s : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 1036;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:illustrations_init_c2s no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;

		/// <summary>
		/// The only constructor. It fetches the auth block from the NetworkManager singleton for
		/// msgid 1036, so that manager must exist first.
		/// </summary>
		public Data()
		{
			msgid = 1036;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			return os;
		}

		/// <summary>
		/// Reads the msgid and then overwrites the fields of the fetched auth object in place.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append(auth).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 1037: server-to-client update of a ushort title id and a uint.
/// </summary>
public class illustrations_update_title_s2c : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 1037;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:illustrations_update_title_s2c no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		public ushort titleid;
		public uint schedule;

		public Data()
		{
			msgid = 1037;
			titleid = 0;
			schedule = 0;
		}

		public Data(ushort titleid, uint schedule)
		{
			msgid = 1037;
			this.titleid = titleid;
			this.schedule = schedule;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			// titleid is written before schedule here, unlike message 1032, so the two layouts
			// cannot share a decoder.
			os.Marshal(msgid);
			os.Marshal(titleid);
			os.Marshal(schedule);
			return os;
		}

		/// <summary>
		/// The reads follow this message's own order, ushort then uint.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			titleid = os.Unmarshal_ushort();
			schedule = os.Unmarshal_uint();
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append(titleid).Append(",");
			strBuilder.Append(schedule).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 663: server-to-client chat setup with two independently counted lists and a trailing
/// ushort.
/// </summary>
public class init_chat_s2c : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 663;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_chat_s2c no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		/// <summary>
		/// Sent with its own count, separate from rolenames. Nothing in this class requires the two
		/// lists to have the same length.
		/// </summary>
		public List<long> roleids;
		public List<string> rolenames;
		public ushort frees;

		public Data()
		{
			msgid = 663;
			roleids = new List<long>();
			rolenames = new List<string>();
			frees = 0;
		}

		public Data(List<long> roleids, List<string> rolenames, ushort frees)
		{
			msgid = 663;
			this.roleids = roleids;
			this.rolenames = rolenames;
			this.frees = frees;
		}

		/// <summary>
		/// Layout: msgid, ushort count and longs, ushort count and strings, then ushort frees. Each
		/// list is fully written before the next count.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal((ushort)roleids.Count);
			foreach (long data2 in roleids)
			{
				os.Marshal(data2);
			}
			os.Marshal((ushort)rolenames.Count);
			foreach (string data3 in rolenames)
			{
				os.Marshal(data3);
			}
			os.Marshal(frees);
			return os;
		}

		/// <summary>
		/// Reuses num for both counts. The second count is read only after the first loop has
		/// consumed all its longs, and both lists are appended to rather than cleared.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			int num = os.Unmarshal_ushort();
			for (; num > 0; --num)
			{
				long data2 = os.Unmarshal_long();
				roleids.Add(data2);
			}
			num = os.Unmarshal_ushort();
			for (; num > 0; --num)
			{
				string data3 = os.Unmarshal_string();
				rolenames.Add(data3);
			}
			frees = os.Unmarshal_ushort();
			return os;
		}

		/// <summary>
		/// The two bracketed lists are printed back to back with no separator. For example roleids
		/// 7 and 8, one name "a" and frees 2 give "(663,[7,8,][a,]2,)".
		/// </summary>
		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append("[");
			foreach (long data2 in roleids)
			{
				strBuilder.Append(data2).Append(",");
			}
			strBuilder.Append("]");
			strBuilder.Append("[");
			foreach (string data3 in rolenames)
			{
				strBuilder.Append(data3).Append(",");
			}
			strBuilder.Append("]");
			strBuilder.Append(frees).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 781: server-to-client daily sign-in state made of two bytes after msgid.
/// </summary>
public class init_daysign_s2c : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 781;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_daysign_s2c no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		public byte signtimes;
		public byte issign;

		public Data()
		{
			msgid = 781;
			signtimes = 0;
			issign = 0;
		}

		public Data(byte signtimes, byte issign)
		{
			msgid = 781;
			this.signtimes = signtimes;
			this.issign = issign;
		}

		/// <summary>
		/// Writes msgid, signtimes, issign. Each byte field holds values 0 to 255.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(signtimes);
			os.Marshal(issign);
			return os;
		}

		/// <summary>
		/// Reads the two bytes in the order they were written. Swapping them would exchange the
		/// count with the flag.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			signtimes = os.Unmarshal_byte();
			issign = os.Unmarshal_byte();
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append(signtimes).Append(",");
			strBuilder.Append(issign).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 726: server-to-client charge state with a byte, a counted list of charged records, a
/// uint and a byte.
/// </summary>
public class init_charge_s2c : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 726;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_charge_s2c no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		public byte first_charge_reward;
		public List<charged> charged_info;
		public uint monthdays;
		public byte monthreward;

		public Data()
		{
			msgid = 726;
			first_charge_reward = 0;
			charged_info = new List<charged>();
			monthdays = 0;
			monthreward = 0;
		}

		public Data(byte first_charge_reward, List<charged> charged_info, uint monthdays, byte monthreward)
		{
			msgid = 726;
			this.first_charge_reward = first_charge_reward;
			this.charged_info = charged_info;
			this.monthdays = monthdays;
			this.monthreward = monthreward;
		}

		/// <summary>
		/// The list and its ushort count sit between first_charge_reward and monthdays. Every
		/// element has to be written before monthdays.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(first_charge_reward);
			os.Marshal((ushort)charged_info.Count);
			foreach (charged data2 in charged_info)
			{
				os.Marshal(data2);
			}
			os.Marshal(monthdays);
			os.Marshal(monthreward);
			return os;
		}

		/// <summary>
		/// Decodes each charged element into a new object through its own Unmarshal, then reads
		/// monthdays and monthreward. The loop must consume exactly the bytes the elements used, or
		/// those two trailing values are misread.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			first_charge_reward = os.Unmarshal_byte();
			int num = os.Unmarshal_ushort();
			for (; num > 0; --num)
			{
				charged item = new charged();
				item.Unmarshal(os);
				charged_info.Add(item);
			}
			monthdays = os.Unmarshal_uint();
			monthreward = os.Unmarshal_byte();
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append(first_charge_reward).Append(",");
			strBuilder.Append("[");
			foreach (charged data2 in charged_info)
			{
				strBuilder.Append(data2).Append(",");
			}
			strBuilder.Append("]");
			// Note that no comma separates the closing bracket from monthdays in this debug text.
			strBuilder.Append(monthdays).Append(",");
			strBuilder.Append(monthreward).Append(",");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}

namespace msg_class {
/// <summary>
/// Message 973: server-to-client list of award_info records after msgid, sized by a ushort count.
/// </summary>
public class init_gold_award_s2c : MonoBehaviour, IProtocol
{
	public static readonly ushort MSGID = 973;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId()
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(System.Object data)
	{
		if(onReciveEvent != null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_gold_award_s2c no handle ");
		}
	}

	public class Data : IMarshal
	{
		public ushort msgid;
		public List<award_info> infolist;

		public Data()
		{
			msgid = 973;
			infolist = new List<award_info>();
		}

		public Data(List<award_info> infolist)
		{
			msgid = 973;
			this.infolist = infolist;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The count is sent as a ushort, followed by each element through the stream's Marshal
			// overload.
			os.Marshal((ushort)infolist.Count);
			foreach (award_info data2 in infolist)
			{
				os.Marshal(data2);
			}
			return os;
		}

		/// <summary>
		/// Appends each decoded award_info to infolist, which the default constructor starts empty
		/// on the decode path.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			int num = os.Unmarshal_ushort();
			for (; num > 0; --num)
			{
				award_info item = new award_info();
				item.Unmarshal(os);
				infolist.Add(item);
			}
			return os;
		}

		public override string ToString()
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("(");
			strBuilder.Append(msgid).Append(",");
			strBuilder.Append("[");
			foreach (award_info data2 in infolist)
			{
				strBuilder.Append(data2).Append(",");
			}
			strBuilder.Append("]");
			strBuilder.Append(")");
			return strBuilder.ToString();
		}
	}

	/// <summary>
	/// Casts to this message's Data and returns the encoded bytes; passing any other type throws
	/// InvalidCastException.
	/// </summary>
	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}

	/// <summary>
	/// Decodes into a fresh Data, so its list holds only the elements found in these bytes.
	/// </summary>
	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}
}
