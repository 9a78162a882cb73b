/*
 * Defines the wire messages for hero stones, stone slots, skills, mail, a mall surplus record and
 * a test message, each read from or written to an OctetsStream in a fixed field order. Each
 * message class pairs a fixed MSGID with a nested Data class that holds the fields. To send, the
 * class's Marshal casts the object to its Data, writes the fields into a new OctetsStream and
 * returns the bytes. To receive, its Unmarshal reads bytes into a fresh Data, and Process hands an
 * object to every registered listener. Lists go on the wire as a ushort count followed by the
 * elements. Data classes that carry an http_auth get it from the NetworkManager singleton when
 * they are constructed.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Net.Sockets;		
using System;		

namespace msg_class
{		
	/// <summary>
	/// Message whose body is a list of herostone records: msgid, then a ushort count, then each
	/// herostone in list order.
	/// </summary>
	public class stone_init_s2c : MonoBehaviour, IProtocol
	{		
		/// <summary>
		/// Data writes its own msgid field, not this constant, so the 850 set in the Data
		/// constructors must stay equal to MSGID for the id on the wire to match the id used for
		/// lookup.
		/// </summary>
		public static readonly ushort MSGID = 850;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		/// <summary>
		/// Holds the message fields. Marshal and Unmarshal must visit the fields in the same order,
		/// because the stream carries no field names or tags.
		/// </summary>
		public class Data : IMarshal
		{
			public ushort msgid;
			public System.Collections.Generic.List<herostone> stoneinfo;
			
			public Data()
			{
				msgid = 850;
				// The list is created here so that Unmarshal, which only calls Add, never works on
				// a null list.
				stoneinfo = new System.Collections.Generic.List<herostone>();
			}
			
			/// <summary>
			/// Keeps the caller's list reference rather than a copy, so changes the caller makes
			/// before Marshal are sent. A null list would fail at the Count read in Marshal.
			/// </summary>
			public Data(System.Collections.Generic.List<herostone> stoneinfo)
			{
				msgid = 850;
				this.stoneinfo = stoneinfo;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The count is cast to ushort, so a list must stay within 65535 entries for the
				// reader to consume the same number of herostones that follow.
				os.Marshal((ushort)stoneinfo.Count);
				foreach (herostone elem in stoneinfo)
				{
					os.Marshal(elem);
				}
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Reads the count once and then decodes that many herostones. A count of 0 leaves
				// the list empty, and a count of 3 appends three new elements. Items are added to
				// whatever the list already holds, so a fresh Data is expected.
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					herostone elem = new herostone();
					elem.Unmarshal(os);
					stoneinfo.Add(elem);
				}
				return os;
			}
			
			/// <summary>
			/// Builds a debug string in which every element is followed by a comma, e.g. two stones
			/// give "(850,[s1,s2,])", where s1 and s2 stand for each herostone's own ToString.
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append('(');
				buffer.Append(msgid).Append(',');
				buffer.Append('[');
				foreach (herostone elem in stoneinfo)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append(')');
				return buffer.ToString();
			}
			
		}
		
		/// <summary>
		/// Multicast delegate shared by AddReciveListener, RemoveReciveListener and Process. It
		/// stays null until the first listener is added.
		/// </summary>
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		/// <summary>
		/// Removing a delegate that was never added leaves the event unchanged, as C# event removal
		/// does.
		/// </summary>
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		/// <summary>
		/// Calls all listeners in subscription order with the same data object. If one handler
		/// throws, the ones after it are not run. With no listeners the message is only logged and
		/// dropped.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:stone_init_s2c no handle "});
			}
		}

		/// <summary>
		/// The argument must be this class's Data, or the cast throws InvalidCastException. The
		/// bytes are the stream contents after Data.Marshal.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// Wraps the raw bytes in Octets and then an OctetsStream, and decodes into a new Data, so
		/// the list starts empty before items are appended.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}

	}

	/// <summary>
	/// Request message carrying auth, hero id, stone id and slot id. The Data constructors attach
	/// the http_auth for msgid 851.
	/// </summary>
	public class stoneslot_light_c2s : MonoBehaviour, IProtocol
	{		
		public static readonly ushort MSGID = 851;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			/// <summary>
			/// Filled from NetworkManager in both constructors, and written second on the wire,
			/// right after msgid.
			/// </summary>
			public http_auth auth;
			public ulong heroid;
			public short stoneid;
			public int slotid;
			
			public Data()
			{
				msgid = 851;
				// Both constructors depend on the NetworkManager singleton, including the
				// parameterless one that Unmarshal(byte[]) uses, so decoding this message also
				// needs that singleton available.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				heroid = (ulong)0;
				stoneid = (short)0;
				slotid = (int)0;
			}
			
			public Data(ulong heroid, short stoneid, int slotid)
			{
				msgid = 851;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.stoneid = stoneid;
				this.slotid = slotid;
			}
			
			/// <summary>
			/// Wire order is msgid (ushort), auth, heroid (ulong), stoneid (short), slotid (int).
			/// The reply stoneslot_light_s2c repeats heroid, stoneid and slotid in the same order,
			/// then adds line_status.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(heroid);
				os.Marshal(stoneid);
				os.Marshal(slotid);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Decodes into the http_auth object already obtained in the constructor, so
				// GetHttpAuth must have returned a non-null instance.
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ulong();
				stoneid = os.Unmarshal_short();
				slotid = os.Unmarshal_int();
				return os;
			}
			
			/// <summary>
			/// With heroid 5, stoneid 2 and slotid 4 the output is "(851,A,5,2,4,)", where A is the
			/// auth's own ToString. The trailing comma before ')' is part of the format.
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append('(');
				buffer.Append(msgid).Append(',');
				buffer.Append(auth).Append(',');
				buffer.Append(heroid).Append(',');
				buffer.Append(stoneid).Append(',');
				buffer.Append(slotid).Append(',');
				buffer.Append(')');
				return buffer.ToString();
			}
			
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:stoneslot_light_c2s no handle "});
			}
		}

		/// <summary>
		/// Same cast rule as the other messages: only stoneslot_light_c2s.Data is accepted here.
		/// </summary>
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

	/// <summary>
	/// Message carrying hero id, stone id, slot id and a short line_status, with no auth field.
	/// </summary>
	public class stoneslot_light_s2c : MonoBehaviour, IProtocol
	{		
		public static readonly ushort MSGID = 852;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public ulong heroid;
			public short stoneid;
			public int slotid;
			/// <summary>
			/// Written last, after slotid. Reordering it in Marshal without doing the same in
			/// Unmarshal would shift every following read.
			/// </summary>
			public short line_status;
			
			public Data()
			{
				msgid = 852;
				heroid = (ulong)0;
				stoneid = (short)0;
				slotid = (int)0;
				line_status = (short)0;
			}
			
			public Data(ulong heroid, short stoneid, int slotid, short line_status)
			{
				msgid = 852;
				this.heroid = heroid;
				this.stoneid = stoneid;
				this.slotid = slotid;
				this.line_status = line_status;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(heroid);
				os.Marshal(stoneid);
				os.Marshal(slotid);
				os.Marshal(line_status);
				return os;
			}
			
			/// <summary>
			/// Reads in the exact order Marshal writes: ushort, ulong, short, int, short.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				heroid = os.Unmarshal_ulong();
				stoneid = os.Unmarshal_short();
				slotid = os.Unmarshal_int();
				line_status = os.Unmarshal_short();
				return os;
			}
			
			public override string ToString()
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append('(');
				buffer.Append(msgid).Append(',');
				buffer.Append(heroid).Append(',');
				buffer.Append(stoneid).Append(',');
				buffer.Append(slotid).Append(',');
				buffer.Append(line_status).Append(',');
				buffer.Append(')');
				return buffer.ToString();
			}
			
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		/// <summary>
		/// With no listener registered, a received 852 is logged and has no other effect.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:stoneslot_light_s2c no handle "});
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

	/// <summary>
	/// Request with auth, hero id and stone id. It has the same layout as stoneslot_light_c2s
	/// without slotid.
	/// </summary>
	public class stoneslot_reward_c2s : MonoBehaviour, IProtocol
	{		
		public static readonly ushort MSGID = 853;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ulong heroid;
			public short stoneid;
			
			public Data()
			{
				msgid = 853;
				// As in the other auth-bearing Data classes, the auth is tied to this message's
				// id, 853.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				heroid = (ulong)0;
				stoneid = (short)0;
			}
			
			public Data(ulong heroid, short stoneid)
			{
				msgid = 853;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.stoneid = stoneid;
			}
			
			/// <summary>
			/// Wire order is msgid, auth, heroid (ulong), stoneid (short). Unmarshal below mirrors
			/// it.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(heroid);
				os.Marshal(stoneid);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Reads into the constructor's auth object in place, so that object must not be
				// null.
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ulong();
				stoneid = os.Unmarshal_short();
				return os;
			}
			
			public override string ToString()
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append('(');
				buffer.Append(msgid).Append(',');
				buffer.Append(auth).Append(',');
				buffer.Append(heroid).Append(',');
				buffer.Append(stoneid).Append(',');
				buffer.Append(')');
				return buffer.ToString();
			}
			
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:stoneslot_reward_c2s no handle "});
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

	/// <summary>
	/// Message carrying only a hero id and a stone id after its msgid.
	/// </summary>
	public class stoneslot_reward_s2c : MonoBehaviour, IProtocol
	{		
		public static readonly ushort MSGID = 854;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public ulong heroid;
			public short stoneid;
			
			public Data()
			{
				msgid = 854;
				heroid = (ulong)0;
				stoneid = (short)0;
			}
			
			public Data(ulong heroid, short stoneid)
			{
				msgid = 854;
				this.heroid = heroid;
				this.stoneid = stoneid;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(heroid);
				os.Marshal(stoneid);
				return os;
			}
			
			/// <summary>
			/// Decodes the ushort msgid, the ulong heroid and the short stoneid. The msgid read
			/// from the stream replaces 854 without any comparison.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				heroid = os.Unmarshal_ulong();
				stoneid = os.Unmarshal_short();
				return os;
			}
			
			/// <summary>
			/// With heroid 7 and stoneid 3 this yields "(854,7,3,)".
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append('(');
				buffer.Append(msgid).Append(',');
				buffer.Append(heroid).Append(',');
				buffer.Append(stoneid).Append(',');
				buffer.Append(')');
				return buffer.ToString();
			}
			
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:stoneslot_reward_s2c no handle "});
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

	/// <summary>
	/// Message whose body after msgid is a single hero_skill, encoded by hero_skill itself through
	/// os.Marshal.
	/// </summary>
	public class study_skill_s2c : MonoBehaviour, IProtocol
	{		
		public static readonly ushort MSGID = 605;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public hero_skill skill;
			
			public Data()
			{
				msgid = 605;
				// A new hero_skill is created so that Unmarshal has an object to decode into.
				skill = new hero_skill();
			}
			
			/// <summary>
			/// Stores the given skill reference directly. If null is passed, Marshal hands null to
			/// os.Marshal and Unmarshal would throw on skill.Unmarshal.
			/// </summary>
			public Data(hero_skill skill)
			{
				msgid = 605;
				this.skill = skill;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(skill);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Decodes into the existing skill object rather than replacing it.
				skill.Unmarshal(os);
				return os;
			}
			
			public override string ToString()
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append('(');
				buffer.Append(msgid).Append(',');
				buffer.Append(skill).Append(',');
				buffer.Append(')');
				return buffer.ToString();
			}
			
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		/// <summary>
		/// Passes the decoded object unchanged to the listeners, which are expected to cast it to
		/// study_skill_s2c.Data.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:study_skill_s2c no handle "});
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

	/// <summary>
	/// Plain record with no msgid and no listener. It encodes as two ushorts, mallid then surplus,
	/// and can be marshalled on its own or as part of another structure.
	/// </summary>
	public class surplusinfo : IMarshal
	{
		public ushort mallid;
		public ushort surplus;
		
		public surplusinfo()
		{
			mallid = 0;
			surplus = 0;
		}
		
		/// <summary>
		/// Both values are ushort, so each ranges from 0 to 65535.
		/// </summary>
		public surplusinfo(ushort mallid, ushort surplus)
		{
			this.mallid = mallid;
			this.surplus = surplus;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(mallid);
			os.Marshal(surplus);
			return os;
		}
		
		/// <summary>
		/// Reads the two ushorts in the same order Marshal writes them.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			mallid = os.Unmarshal_ushort();
			surplus = os.Unmarshal_ushort();
			return os;
		}
		
		/// <summary>
		/// With mallid 12 and surplus 3 this returns "(12,3,)".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			buffer.Append('(');
			buffer.Append(mallid).Append(',');
			buffer.Append(surplus).Append(',');
			buffer.Append(')');
			return buffer.ToString();
		}
		
	}

	/// <summary>
	/// Message whose body is a list of maildata, with the same count-prefixed layout as
	/// stone_init_s2c.
	/// </summary>
	public class sync_mail_s2c : MonoBehaviour, IProtocol
	{		
		public static readonly ushort MSGID = 764;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public System.Collections.Generic.List<maildata> maillist;
			
			public Data()
			{
				msgid = 764;
				// An empty list lets Unmarshal append without a null check.
				maillist = new System.Collections.Generic.List<maildata>();
			}
			
			public Data(System.Collections.Generic.List<maildata> maillist)
			{
				msgid = 764;
				this.maillist = maillist;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The ushort cast limits a mail list to 65535 entries if the count is to match the
				// elements written after it.
				os.Marshal((ushort)maillist.Count);
				foreach (maildata elem in maillist)
				{
					os.Marshal(elem);
				}
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Each iteration decodes one maildata into a new instance and appends it. A count
				// of 0 leaves the list unchanged.
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					maildata elem = new maildata();
					elem.Unmarshal(os);
					maillist.Add(elem);
				}
				return os;
			}
			
			/// <summary>
			/// Every mail is followed by a comma inside brackets, e.g. "(764,[m1,m2,])", where m1
			/// and m2 stand for each maildata's ToString.
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append('(');
				buffer.Append(msgid).Append(',');
				buffer.Append('[');
				foreach (maildata elem in maillist)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append(')');
				return buffer.ToString();
			}
			
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		/// <summary>
		/// Gives the list-bearing Data to the listeners as an object, or logs when none is
		/// registered.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:sync_mail_s2c no handle "});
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

	/// <summary>
	/// Message that exercises every field kind the stream supports. It covers signed and unsigned
	/// integers from 8 to 64 bits, string, float, bool, kv, and a count-prefixed list of each.
	/// </summary>
	public class test_c2s : MonoBehaviour, IProtocol
	{		
		public static readonly ushort MSGID = 1;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			/// <summary>
			/// Field declaration order matches the wire order used by Marshal and Unmarshal, with
			/// auth second.
			/// </summary>
			public ushort msgid;
			public http_auth auth;
			public sbyte t_int8;
			public byte t_uint8;
			public short t_int16;
			public ushort t_uint16;
			public int t_int32;
			public uint t_uint32;
			public long t_int64;
			public ulong t_uint64;
			public string t_string;
			public System.Collections.Generic.List<sbyte> t_int8_list;
			public System.Collections.Generic.List<byte> t_uint8_list;
			public System.Collections.Generic.List<short> t_int16_list;
			public System.Collections.Generic.List<ushort> t_uint16_list;
			public System.Collections.Generic.List<int> t_int32_list;
			public System.Collections.Generic.List<uint> t_uint32_list;
			public System.Collections.Generic.List<long> t_int64_list;
			public System.Collections.Generic.List<ulong> t_uint64_list;
			public System.Collections.Generic.List<string> t_string_list;
			public kv t_kv;
			public System.Collections.Generic.List<kv> t_kv_list;
			public float t_float;
			public System.Collections.Generic.List<float> t_float_list;
			public bool t_bool;
			public System.Collections.Generic.List<bool> t_bool_list;
			
			public Data()
			{
				msgid = 1;
				// As with the other auth-bearing messages, building this Data, even for decoding,
				// calls the NetworkManager singleton.
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				t_int8 = (sbyte)0;
				t_uint8 = (byte)0;
				t_int16 = (short)0;
				t_uint16 = (ushort)0;
				t_int32 = (int)0;
				t_uint32 = (uint)0;
				t_int64 = (long)0;
				t_uint64 = (ulong)0;
				// The string starts empty rather than null, so Marshal and ToString see a value
				// even when nothing was assigned.
				t_string = string.Empty;
				t_int8_list = new System.Collections.Generic.List<sbyte>();
				t_uint8_list = new System.Collections.Generic.List<byte>();
				t_int16_list = new System.Collections.Generic.List<short>();
				t_uint16_list = new System.Collections.Generic.List<ushort>();
				t_int32_list = new System.Collections.Generic.List<int>();
				t_uint32_list = new System.Collections.Generic.List<uint>();
				t_int64_list = new System.Collections.Generic.List<long>();
				t_uint64_list = new System.Collections.Generic.List<ulong>();
				t_string_list = new System.Collections.Generic.List<string>();
				// A fresh kv gives Unmarshal an object to decode into. All lists start empty for
				// the same reason.
				t_kv = new kv();
				t_kv_list = new System.Collections.Generic.List<kv>();
				t_float = (float)0;
				t_float_list = new System.Collections.Generic.List<float>();
				t_bool = (bool)false;
				t_bool_list = new System.Collections.Generic.List<bool>();
			}
			
			/// <summary>
			/// Stores each list and t_kv by reference. Every list must be non-null, because Marshal
			/// reads Count on each one.
			/// </summary>
			public Data(sbyte t_int8, byte t_uint8, short t_int16, ushort t_uint16, int t_int32, uint t_uint32, long t_int64, ulong t_uint64, string t_string, System.Collections.Generic.List<sbyte> t_int8_list, System.Collections.Generic.List<byte> t_uint8_list, System.Collections.Generic.List<short> t_int16_list, System.Collections.Generic.List<ushort> t_uint16_list, System.Collections.Generic.List<int> t_int32_list, System.Collections.Generic.List<uint> t_uint32_list, System.Collections.Generic.List<long> t_int64_list, System.Collections.Generic.List<ulong> t_uint64_list, System.Collections.Generic.List<string> t_string_list, kv t_kv, System.Collections.Generic.List<kv> t_kv_list, float t_float, System.Collections.Generic.List<float> t_float_list, bool t_bool, System.Collections.Generic.List<bool> t_bool_list)
			{
				msgid = 1;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.t_int8 = t_int8;
				this.t_uint8 = t_uint8;
				this.t_int16 = t_int16;
				this.t_uint16 = t_uint16;
				this.t_int32 = t_int32;
				this.t_uint32 = t_uint32;
				this.t_int64 = t_int64;
				this.t_uint64 = t_uint64;
				this.t_string = t_string;
				this.t_int8_list = t_int8_list;
				this.t_uint8_list = t_uint8_list;
				this.t_int16_list = t_int16_list;
				this.t_uint16_list = t_uint16_list;
				this.t_int32_list = t_int32_list;
				this.t_uint32_list = t_uint32_list;
				this.t_int64_list = t_int64_list;
				this.t_uint64_list = t_uint64_list;
				this.t_string_list = t_string_list;
				this.t_kv = t_kv;
				this.t_kv_list = t_kv_list;
				this.t_float = t_float;
				this.t_float_list = t_float_list;
				this.t_bool = t_bool;
				this.t_bool_list = t_bool_list;
			}
			
			/// <summary>
			/// Wire order: msgid, auth, the eight integers from int8 to uint64, the string, then
			/// nine count-prefixed lists in the same type order, then kv, kv list, float, float
			/// list, bool and bool list.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(t_int8);
				os.Marshal(t_uint8);
				os.Marshal(t_int16);
				os.Marshal(t_uint16);
				os.Marshal(t_int32);
				os.Marshal(t_uint32);
				os.Marshal(t_int64);
				os.Marshal(t_uint64);
				os.Marshal(t_string);
				// Every list is preceded by its own ushort count, so a list longer than 65535
				// would give a count that no longer matches its elements.
				os.Marshal((ushort)t_int8_list.Count);
				foreach (sbyte elem in t_int8_list)
				{
					os.Marshal(elem);
				}
				os.Marshal((ushort)t_uint8_list.Count);
				foreach (byte elem in t_uint8_list)
				{
					os.Marshal(elem);
				}
				os.Marshal((ushort)t_int16_list.Count);
				foreach (short elem in t_int16_list)
				{
					os.Marshal(elem);
				}
				os.Marshal((ushort)t_uint16_list.Count);
				foreach (ushort elem in t_uint16_list)
				{
					os.Marshal(elem);
				}
				os.Marshal((ushort)t_int32_list.Count);
				foreach (int elem in t_int32_list)
				{
					os.Marshal(elem);
				}
				os.Marshal((ushort)t_uint32_list.Count);
				foreach (uint elem in t_uint32_list)
				{
					os.Marshal(elem);
				}
				os.Marshal((ushort)t_int64_list.Count);
				foreach (long elem in t_int64_list)
				{
					os.Marshal(elem);
				}
				os.Marshal((ushort)t_uint64_list.Count);
				foreach (ulong elem in t_uint64_list)
				{
					os.Marshal(elem);
				}
				os.Marshal((ushort)t_string_list.Count);
				foreach (string elem in t_string_list)
				{
					os.Marshal(elem);
				}
				// The single kv sits between the string list and the kv list. Unmarshal reads it
				// at the same point.
				os.Marshal(t_kv);
				os.Marshal((ushort)t_kv_list.Count);
				foreach (kv elem in t_kv_list)
				{
					os.Marshal(elem);
				}
				os.Marshal(t_float);
				os.Marshal((ushort)t_float_list.Count);
				foreach (float elem in t_float_list)
				{
					os.Marshal(elem);
				}
				os.Marshal(t_bool);
				os.Marshal((ushort)t_bool_list.Count);
				foreach (bool elem in t_bool_list)
				{
					os.Marshal(elem);
				}
				return os;
			}
			
			/// <summary>
			/// Must consume fields in exactly the order Marshal produced them, or every later value
			/// is read from the wrong offset.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				t_int8 = os.Unmarshal_sbyte();
				t_uint8 = os.Unmarshal_byte();
				t_int16 = os.Unmarshal_short();
				t_uint16 = os.Unmarshal_ushort();
				t_int32 = os.Unmarshal_int();
				t_uint32 = os.Unmarshal_uint();
				t_int64 = os.Unmarshal_long();
				t_uint64 = os.Unmarshal_ulong();
				t_string = os.Unmarshal_string();
				// Each list loop reads its own count first. Zero counts skip the loop, so empty
				// lists cost only two bytes of count.
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					sbyte elem = os.Unmarshal_sbyte();
					t_int8_list.Add(elem);
				}
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					byte elem = os.Unmarshal_byte();
					t_uint8_list.Add(elem);
				}
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					short elem = os.Unmarshal_short();
					t_int16_list.Add(elem);
				}
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					ushort elem = os.Unmarshal_ushort();
					t_uint16_list.Add(elem);
				}
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					int elem = os.Unmarshal_int();
					t_int32_list.Add(elem);
				}
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					uint elem = os.Unmarshal_uint();
					t_uint32_list.Add(elem);
				}
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					long elem = os.Unmarshal_long();
					t_int64_list.Add(elem);
				}
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					ulong elem = os.Unmarshal_ulong();
					t_uint64_list.Add(elem);
				}
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					string elem = os.Unmarshal_string();
					t_string_list.Add(elem);
				}
				// Decodes into the kv created by the constructor, which must therefore be
				// non-null.
				t_kv.Unmarshal(os);
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					// A new kv is made per element, so list entries do not share one instance.
					kv elem = new kv();
					elem.Unmarshal(os);
					t_kv_list.Add(elem);
				}
				t_float = os.Unmarshal_float();
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					float elem = os.Unmarshal_float();
					t_float_list.Add(elem);
				}
				// The bool is read after the float list, matching its position in Marshal.
				t_bool = os.Unmarshal_bool();
				for (int count = os.Unmarshal_ushort(); count > 0; count--)
				{
					bool elem = os.Unmarshal_bool();
					t_bool_list.Add(elem);
				}
				return os;
			}
			
			/// <summary>
			/// Scalars end in a comma, while list brackets have no comma after them. Two empty
			/// lists therefore print as "[][]" back to back.
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append('(');
				buffer.Append(msgid).Append(',');
				buffer.Append(auth).Append(',');
				buffer.Append(t_int8).Append(',');
				buffer.Append(t_uint8).Append(',');
				buffer.Append(t_int16).Append(',');
				buffer.Append(t_uint16).Append(',');
				buffer.Append(t_int32).Append(',');
				buffer.Append(t_uint32).Append(',');
				buffer.Append(t_int64).Append(',');
				buffer.Append(t_uint64).Append(',');
				buffer.Append(t_string).Append(',');
				// Empty lists print as "[]", and a list of 1 and 2 prints "[1,2,]".
				buffer.Append('[');
				foreach (sbyte elem in t_int8_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append('[');
				foreach (byte elem in t_uint8_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append('[');
				foreach (short elem in t_int16_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append('[');
				foreach (ushort elem in t_uint16_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append('[');
				foreach (int elem in t_int32_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append('[');
				foreach (uint elem in t_uint32_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append('[');
				foreach (long elem in t_int64_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append('[');
				foreach (ulong elem in t_uint64_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append('[');
				foreach (string elem in t_string_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append(t_kv).Append(',');
				buffer.Append('[');
				foreach (kv elem in t_kv_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				// Float and bool are formatted by StringBuilder.Append with the current culture's
				// default formatting.
				buffer.Append(t_float).Append(',');
				buffer.Append('[');
				foreach (float elem in t_float_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append(t_bool).Append(',');
				buffer.Append('[');
				foreach (bool elem in t_bool_list)
				{
					buffer.Append(elem).Append(',');
				}
				buffer.Append(']');
				buffer.Append(')');
				return buffer.ToString();
			}
			
		}
		
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		/// <summary>
		/// Same dispatch as the other messages: registered listeners receive the object, and
		/// otherwise only a log line is written.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:test_c2s no handle "});
			}
		}

		/// <summary>
		/// Only test_c2s.Data is accepted here. The returned bytes begin with the msgid field.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// Decoding starts from a parameterless Data, so its lists are empty and its auth and kv
		/// exist before the fields are read into them.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}

	}

}
