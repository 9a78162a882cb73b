/*
 * Defines network message classes and shared records that write themselves into an OctetsStream
 * and read themselves back in a fixed field order, with a ToString form for logging. Each protocol
 * class is a MonoBehaviour implementing IProtocol and pairs a static message id with a nested Data
 * record. Marshal(object) writes a Data into a new stream and returns its bytes. Unmarshal(byte[])
 * wraps the bytes in Octets and an OctetsStream and fills a new Data. Process passes a decoded
 * object to the listeners that were added. Shared records such as kv, maildata and notice_info are
 * written inline inside messages, each list after a ushort count, and every Unmarshal reads fields
 * back by position alone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace msg_class
{
	/// <summary>
	/// A typed key/value pair in which the numeric range of the key decides which one of the value
	/// fields counts. get_key_type maps the key, and Marshal, Unmarshal and ToString all switch on
	/// that mapping, so only the selected field is written, read or printed.
	/// </summary>
	public class kv : IMarshal {
		/// <summary>
		/// Set only when the constructor's value type agrees with get_key_type(key); on a mismatch
		/// it stays 0.
		/// </summary>
		public short key;
		/// <summary>
		/// Of these value fields only the one matching get_key_type(key) is meaningful; the others
		/// keep their defaults, and list fields stay null unless assigned or decoded.
		/// </summary>
		public bool _value_bool;
		public sbyte _value_sbyte;
		public short _value_short;
		public int _value_int;
		public long _value_long;
		public string _value_string;
		public List<bool> _value_list_bool;
		public List<sbyte> _value_list_sbyte;
		public List<short> _value_list_short;
		public List<int> _value_list_int;
		public List<long> _value_list_long;
		public List<string> _value_list_string;
		/// <summary>
		/// A bare kv keeps key 0, which get_key_type maps to BOOL, so it marshals as key 0 followed
		/// by _value_bool (false).
		/// </summary>
		public kv() {
			key = 0;
		}
		/// <summary>
		/// Each typed constructor checks the key range against its value type. On a mismatch it
		/// logs and leaves key 0 and every value at its default, so the object then acts as BOOL
		/// key 0 instead of failing.
		/// </summary>
		public kv(short key, bool value) {
			KEY_TYPE k_type = get_key_type(key);
			if(k_type == KEY_TYPE.BOOL) {
				this.key = key;
				_value_bool = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, sbyte value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.BYTE) {
				this.key = key;
				_value_sbyte = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, short value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.SHORT) {
				this.key = key;
				_value_short = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		/// <summary>
		/// The int overload accepts four key ranges, converting the value to fit whichever slot the
		/// key selects.
		/// </summary>
		public kv(short key, int value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.INT) {
				this.key = key;
				_value_int = value;
			} else if (k_type == KEY_TYPE.SHORT) {
				this.key = key;
				// The cast truncates without a check: 70000 becomes 4464 (70000 - 65536).
				_value_short = (short)value;
			} else if (k_type == KEY_TYPE.LONG) {
				this.key = key;
				// Implicit widening from int to long, so no value is lost.
				_value_long = value;
			} else if (k_type == KEY_TYPE.BYTE) {
				this.key = key;
				// Keeps the first byte from BitConverter.GetBytes, which on a little-endian
				// machine is the lowest byte: 300 (0x12C) stores 44, and -1 stores -1.
				byte[] tmp = BitConverter.GetBytes(value);
				_value_sbyte = (sbyte)tmp[0];
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, long value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.LONG) {
				this.key = key;
				_value_long = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, string value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.STRING) {
				this.key = key;
				_value_string = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, List<bool> value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.BOOL_LIST) {
				this.key = key;
				_value_list_bool = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, List<sbyte> value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.SBYTE_LIST) {
				this.key = key;
				_value_list_sbyte = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, List<short> value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.SHORT_LIST) {
				this.key = key;
				_value_list_short = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, List<int> value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.INT_LIST) {
				this.key = key;
				_value_list_int = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, List<long> value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.LONG_LIST) {
				this.key = key;
				_value_list_long = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		public kv(short key, List<string> value) {
			KEY_TYPE k_type = get_key_type(key);
			if (k_type == KEY_TYPE.STRING_LIST) {
				this.key = key;
				_value_list_string = value;
			} else {
				Debug.LogError("kv key:" + key + "value:" + value + " error type:" + k_type);
			}
		}
		/// <summary>
		/// Ranges are inclusive upper bounds tested in order, so every key up to 1000, zero and
		/// negatives included, is BOOL. Examples: 1500 is BYTE, 2500 is SHORT, 10000 is INT_LIST,
		/// only 10001 is LONG_LIST, 10002 through 12000 are STRING_LIST, and 12001 up to
		/// short.MaxValue are ERROR_TYPE.
		/// </summary>
		public KEY_TYPE get_key_type(short key) {
			if (key <= 1000) { return KEY_TYPE.BOOL; }
			if (key <= 2000) { return KEY_TYPE.BYTE; }
			if (key <= 3000) { return KEY_TYPE.SHORT; }
			if (key <= 4000) { return KEY_TYPE.INT; }
			if (key <= 5000) { return KEY_TYPE.LONG; }
			if (key <= 6000) { return KEY_TYPE.STRING; }
			if (key <= 7000) { return KEY_TYPE.BOOL_LIST; }
			if (key <= 8000) { return KEY_TYPE.SBYTE_LIST; }
			if (key <= 9000) { return KEY_TYPE.SHORT_LIST; }
			if (key <= 10000) { return KEY_TYPE.INT_LIST; }
			if (key <= 10001) { return KEY_TYPE.LONG_LIST; }
			if (key <= 12000) { return KEY_TYPE.STRING_LIST; }
			return KEY_TYPE.ERROR_TYPE;
		}
		/// <summary>
		/// Writes the key first, then only the value its range selects; list kinds write a ushort
		/// count followed by each element. A reader must derive the same type from the key to read
		/// the right value after it.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os) {
			KEY_TYPE k_type = get_key_type(key);
			os.Marshal(key);
			switch (k_type) {
				case KEY_TYPE.BOOL:
					os.Marshal(_value_bool);
					break;
				case KEY_TYPE.BYTE:
					os.Marshal(_value_sbyte);
					break;
				case KEY_TYPE.SHORT:
					os.Marshal(_value_short);
					break;
				case KEY_TYPE.INT:
					os.Marshal(_value_int);
					break;
				case KEY_TYPE.LONG:
					os.Marshal(_value_long);
					break;
				case KEY_TYPE.STRING:
					os.Marshal(_value_string);
					break;
				case KEY_TYPE.BOOL_LIST:
					// The list must be non-null. The count is cast to ushort, so it equals the
					// element count only for lists of at most 65535 entries.
					os.Marshal((ushort)_value_list_bool.Count);
                    foreach (bool v in _value_list_bool) {
                        os.Marshal(v);
                    }
					break;
				case KEY_TYPE.SBYTE_LIST:
					os.Marshal((ushort)_value_list_sbyte.Count);
					foreach (sbyte v in _value_list_sbyte) {
						// The unchecked cast keeps the bit pattern, so -1 is written as the byte
						// 255.
						byte b_v = (byte)v;
						os.Marshal(b_v);
					}
					break;
				case KEY_TYPE.SHORT_LIST:
					os.Marshal((ushort)_value_list_short.Count);
					foreach (short v in _value_list_short) {
						os.Marshal(v);
					}
					break;
				case KEY_TYPE.INT_LIST:
					os.Marshal((ushort)_value_list_int.Count);
					foreach (int v in _value_list_int) {
						os.Marshal(v);
					}
					break;
				case KEY_TYPE.LONG_LIST:
					os.Marshal((ushort)_value_list_long.Count);
					foreach (long v in _value_list_long) {
						os.Marshal(v);
					}
					break;
				case KEY_TYPE.STRING_LIST:
					os.Marshal((ushort)_value_list_string.Count);
					foreach (string v in _value_list_string) {
						os.Marshal(v);
					}
					break;
				// For an out-of-range key only the key itself is written, so Unmarshal reads
				// nothing after it either.
				case KEY_TYPE.ERROR_TYPE:
					Debug.LogError("kv mashal error type:" + key);
					break;
			}
			return os;
		}
		/// <summary>
		/// Reads the key, then picks the value by the same range map. Each list branch builds a new
		/// list, replacing any earlier one, and reads as many elements as the ushort count says, so
		/// a count of 0 leaves an empty list.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os) {
			key = os.Unmarshal_short();
			KEY_TYPE k_type = get_key_type(key);
			switch (k_type) {
			case KEY_TYPE.BOOL:
				_value_bool = os.Unmarshal_bool();
				break;
			case KEY_TYPE.BYTE:
				_value_sbyte = os.Unmarshal_sbyte();
				break;
			case KEY_TYPE.SHORT:
				_value_short = os.Unmarshal_short();
				break;
			case KEY_TYPE.INT:
				_value_int = os.Unmarshal_int();
				break;
			case KEY_TYPE.LONG:
				_value_long = os.Unmarshal_long();
				break;
			case KEY_TYPE.STRING:
				_value_string = os.Unmarshal_string();
				break;
			case KEY_TYPE.BOOL_LIST:
				_value_list_bool = new List<bool>();
				for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
					bool tmp = os.Unmarshal_bool();
					_value_list_bool.Add(tmp);
				}
				break;
			case KEY_TYPE.SBYTE_LIST:
				_value_list_sbyte = new List<sbyte>();
				for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
					sbyte tmp = os.Unmarshal_sbyte();
					_value_list_sbyte.Add(tmp);
				}
				break;
			case KEY_TYPE.SHORT_LIST:
				_value_list_short = new List<short>();
				for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
					short tmp = os.Unmarshal_short();
					_value_list_short.Add(tmp);
				}
				break;
			case KEY_TYPE.INT_LIST:
				_value_list_int = new List<int>();
				for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
					int tmp = os.Unmarshal_int();
					_value_list_int.Add(tmp);
				}
				break;
			case KEY_TYPE.LONG_LIST:
				_value_list_long = new List<long>();
				for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
					long tmp = os.Unmarshal_long();
					_value_list_long.Add(tmp);
				}
				break;
			case KEY_TYPE.STRING_LIST:
				_value_list_string = new List<string>();
				for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
					string tmp = os.Unmarshal_string();
					_value_list_string.Add(tmp);
				}
				break;
			// Nothing beyond the key is consumed here; the caller's next field is read from the
			// byte that follows.
			case KEY_TYPE.ERROR_TYPE:
				Debug.LogError("kv unmashal error type:" + key);
				break;
			}
			return os;
		}
		/// <summary>
		/// Produces "(2500,7,)" for a SHORT key holding 7, and "(10500,[a,b,])" for a string list.
		/// Every element gets a trailing comma, list kinds add no comma after ']', and a null list
		/// throws.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			KEY_TYPE k_type = get_key_type(key);
			sb.Append ('(');
			sb.Append(key).Append(",");
			switch (k_type) {
				case KEY_TYPE.BOOL:
					sb.Append(_value_bool).Append(","); 
					break;
				case KEY_TYPE.BYTE:
					sb.Append(_value_sbyte).Append(","); 
					break;
				case KEY_TYPE.SHORT:
					sb.Append(_value_short).Append(","); 
					break;
				case KEY_TYPE.INT:
					sb.Append(_value_int).Append(","); 
					break;
				case KEY_TYPE.LONG:
					sb.Append(_value_long).Append(","); 
					break;
				case KEY_TYPE.STRING:
					sb.Append(_value_string).Append(","); 
					break;
				case KEY_TYPE.BOOL_LIST:
					sb.Append('[');
					foreach (bool v in _value_list_bool) {
						sb.Append(v).Append(",");
					}
					sb.Append (']');
					break;
				case KEY_TYPE.SBYTE_LIST:
					sb.Append('[');
					foreach (sbyte v in _value_list_sbyte) {
						sb.Append(v).Append(",");
					}
					sb.Append (']');
					break;
				case KEY_TYPE.SHORT_LIST:
					sb.Append('[');
					foreach (short v in _value_list_short) {
						sb.Append(v).Append(",");
					}
					sb.Append (']');
					break;
				case KEY_TYPE.INT_LIST:
					sb.Append('[');
					foreach (int v in _value_list_int) {
						sb.Append(v).Append(",");
					}
					sb.Append (']');
					break;
				case KEY_TYPE.LONG_LIST:
					sb.Append('[');
					foreach (long v in _value_list_long) {
						sb.Append(v).Append(",");
					}
					sb.Append (']');
					break;
				case KEY_TYPE.STRING_LIST:
					sb.Append('[');
					foreach (string v in _value_list_string) {
						sb.Append(v).Append(",");
					}
					sb.Append (']');
					break;
				case KEY_TYPE.ERROR_TYPE:
					sb.Append("!!!! ERROR_TYPE").Append(",");
					break;
			}
			sb.Append (')');
			return sb.ToString ();
		}
	};
	/// <summary>
	/// Message 743 carries a level byte, a uint chargegold and a list of vipeffectinfo records.
	/// </summary>
	public class levelup_vip_s2c : MonoBehaviour, IProtocol {
		/// <summary>
		/// Must equal the literal the nested Data constructors store in msgid, because Data.Marshal
		/// writes that field and not MSGID.
		/// </summary>
		public static readonly ushort MSGID = 743;
		public static ushort GetMsgId () {
			return MSGID;
		}	
		/// <summary>
		/// Listeners added here receive the decoded object in Process; the event is private, so
		/// only this instance can raise it.
		/// </summary>
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}
		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}
		/// <summary>
		/// With no listeners the data is dropped, and only a log line records it.
		/// </summary>
		public void Process (object data) {
			if (onReciveEvent != null)
				onReciveEvent (data);
			else
				NGUIDebug.Log ("!!!!!!!! error: s2c  msgname:levelup_vip_s2c no handle ");
		}
		/// <summary>
		/// data must be this class's Data; any other object makes the as-cast yield null, and the
		/// call then throws a NullReferenceException. Each call uses a new stream, so no bytes
		/// carry over between messages.
		/// </summary>
		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream ();
			(data as Data).Marshal(os);
			return os.GetBytes ();
		}
		/// <summary>
		/// Builds a fresh Data each time, so its list starts empty before decoded entries are
		/// appended to it.
		/// </summary>
		public object Unmarshal(byte[] stream) {
			Data data = new Data ();
			Octets oct = new Octets (stream);
			OctetsStream os = new OctetsStream (oct);
			data.Unmarshal (os);
			return data;
		}
		/// <summary>
		/// Payload fields are written and read in this order: msgid, level, chargegold, then a
		/// ushort count followed by that many effects.
		/// </summary>
		public class Data : IMarshal {
			public ushort msgid;
			public byte level;
			public uint chargegold;
			public List<vipeffectinfo> effectlist;
			public Data() {
				msgid = 743;
				level = 0;
				chargegold = 0;
				// The list is created here because Unmarshal appends to it instead of making one.
				effectlist = new List<vipeffectinfo>();
			}
			public Data(byte level, uint chargegold, List<vipeffectinfo> effectlist) {
				msgid = 743;
				this.level = level;
				this.chargegold = chargegold;
				// Keeps the caller's list object, so later changes to it appear in what Marshal
				// writes; a null list throws in Marshal.
				this.effectlist = effectlist;
			}
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(level);
				os.Marshal(chargegold);
				os.Marshal((ushort)effectlist.Count);
				foreach (vipeffectinfo v in effectlist) {
					os.Marshal(v);
				}
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				// The msgid read from the stream overwrites the constructor default and is not
				// compared with MSGID.
				msgid = os.Unmarshal_ushort();
				level = os.Unmarshal_byte();
				chargegold = os.Unmarshal_uint();
				// The loop counts down from the ushort count, so a count of 0 reads nothing and a
				// count of 3 reads three entries.
				for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
					vipeffectinfo tmp = new vipeffectinfo();
					tmp.Unmarshal(os);
					effectlist.Add(tmp);
				}
				return os;
			}
			public override string ToString() {
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append(msgid).Append(",");
				sb.Append(level).Append(",");
				sb.Append(chargegold).Append(",");
				sb.Append ('[');
				foreach (vipeffectinfo v in effectlist) {
					sb.Append(v).Append (",");
				}
				sb.Append (']');
				sb.Append (')');
				return sb.ToString ();
			}
		}
	}
	/// <summary>
	/// Message 506 sends a queue id together with an http_auth value fetched from NetworkManager.
	/// </summary>
	public class login_outqueque_c2s : MonoBehaviour, IProtocol {
		public static readonly ushort MSGID = 506;
		public static ushort GetMsgId () {
			return MSGID;
		}	
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}
		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}
		public void Process (object data) {
			if (onReciveEvent != null)
				onReciveEvent (data);
			else
				NGUIDebug.Log ("!!!!!!!! error: s2c  msgname:login_outqueque_c2s no handle ");
		}
		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream ();
			(data as Data).Marshal(os);
			return os.GetBytes ();
		}
		public object Unmarshal(byte[] stream) {
			Data data = new Data ();
			Octets oct = new Octets (stream);
			OctetsStream os = new OctetsStream (oct);
			data.Unmarshal (os);
			return data;
		}
		public class Data : IMarshal {
			public ushort msgid;
			public http_auth auth;
			public uint queueid;
			public Data() {
				msgid = 506;
				// Every Data construction, including the one Unmarshal(byte[]) makes, fetches auth
				// from the NetworkManager singleton using this msgid. The singleton must therefore
				// exist before this message is built or decoded.
				NetworkManager netManager = Singleton<NetworkManager>.instance;
				auth = netManager.GetHttpAuth (msgid);
				queueid = 0;
			}
			public Data(uint queueid) {
				msgid = 506;
				NetworkManager netManager = Singleton<NetworkManager>.instance;
				auth = netManager.GetHttpAuth (msgid);
				this.queueid = queueid;
			}
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				// auth is written between msgid and queueid, so its encoding sits in the middle of
				// the payload and must be read back in that position.
				os.Marshal(auth);
				os.Marshal(queueid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				// Fills in place the auth object the constructor fetched instead of creating a new
				// one; if GetHttpAuth returned null, this throws.
				auth.Unmarshal(os);
				queueid = os.Unmarshal_uint();
				return os;
			}
			public override string ToString() {
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append(msgid).Append(",");
				sb.Append(auth).Append(",");
				sb.Append(queueid).Append(",");
				sb.Append (')');
				return sb.ToString ();
			}
		}
	}
	/// <summary>
	/// Message 505 reports a uint queueid and a signed int queuenum, in the wire order msgid,
	/// queueid, queuenum.
	/// </summary>
	public class login_queue_s2c : MonoBehaviour, IProtocol {
		public static readonly ushort MSGID = 505;
		public static ushort GetMsgId () {
			return MSGID;
		}	
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}
		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}
		public void Process (object data) {
			if (onReciveEvent != null)
				onReciveEvent (data);
			else
				NGUIDebug.Log ("!!!!!!!! error: s2c  msgname:login_queue_s2c no handle ");
		}
		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream ();
			(data as Data).Marshal(os);
			return os.GetBytes ();
		}
		public object Unmarshal(byte[] stream) {
			Data data = new Data ();
			Octets oct = new Octets (stream);
			OctetsStream os = new OctetsStream (oct);
			data.Unmarshal (os);
			return data;
		}
		public class Data : IMarshal {
			public ushort msgid;
			public uint queueid;
			public int queuenum;
			public Data() {
				msgid = 505;
				queueid = 0;
				queuenum = 0;
			}
			public Data(uint queueid, int queuenum) {
				msgid = 505;
				this.queueid = queueid;
				this.queuenum = queuenum;
			}
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(queueid);
				os.Marshal(queuenum);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				queueid = os.Unmarshal_uint();
				queuenum = os.Unmarshal_int();
				return os;
			}
			public override string ToString() {
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append(msgid).Append(",");
				sb.Append(queueid).Append(",");
				sb.Append(queuenum).Append(",");
				sb.Append (')');
				return sb.ToString ();
			}
		}
	}
	/// <summary>
	/// Three ushort fields written and read in declaration order, with no count or tag between
	/// them.
	/// </summary>
	public class maidservant_skill : IMarshal {
		public ushort maidservant_id;
		public ushort skill_id;
		public ushort skill_lev;
		public maidservant_skill() {
			maidservant_id = 0;
			skill_id = 0;
			skill_lev = 0;
		}
		public maidservant_skill(ushort maidservant_id, ushort skill_id, ushort skill_lev) {
			this.maidservant_id = maidservant_id;
			this.skill_id = skill_id;
			this.skill_lev = skill_lev;
		}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(maidservant_id);
			os.Marshal(skill_id);
			os.Marshal(skill_lev);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			maidservant_id = os.Unmarshal_ushort();
			skill_id = os.Unmarshal_ushort();
			skill_lev = os.Unmarshal_ushort();
			return os;
		}
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ('(');
			sb.Append(maidservant_id).Append(",");
			sb.Append(skill_id).Append(",");
			sb.Append(skill_lev).Append(",");
			sb.Append (')');
			return sb.ToString ();
		}
	};
	/// <summary>
	/// Wire order is mailid, type, flag, title, sendor, content, item count and items, then
	/// createtime and limittime. The two ints follow the variable-length list, so every item must
	/// be read before them.
	/// </summary>
	public class maildata : IMarshal {
		public ulong mailid;
		public sbyte type;
		public sbyte flag;
		public string title;
		public string sendor;
		public string content;
		public List<items> itemlist;
		public int createtime;
		public int limittime;
		public maildata() {
			mailid = 0;
			type = 0;
			flag = 0;
			title = String.Empty;
			sendor = String.Empty;
			content = String.Empty;
			// Starts empty because Unmarshal appends decoded items to this list.
			itemlist = new List<items>();
			createtime = 0;
			limittime = 0;
		}
		public maildata(ulong mailid, sbyte type, sbyte flag, string title, string sendor, string content, List<items> itemlist, int createtime, int limittime) {
			this.mailid = mailid;
			this.type = type;
			this.flag = flag;
			this.title = title;
			this.sendor = sendor;
			this.content = content;
			this.itemlist = itemlist;
			this.createtime = createtime;
			this.limittime = limittime;
		}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(mailid);
			os.Marshal(type);
			os.Marshal(flag);
			os.Marshal(title);
			os.Marshal(sendor);
			os.Marshal(content);
			os.Marshal((ushort)itemlist.Count);
			foreach (items v in itemlist) {
				os.Marshal(v);
			}
			os.Marshal(createtime);
			os.Marshal(limittime);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			mailid = os.Unmarshal_ulong();
			type = os.Unmarshal_sbyte();
			flag = os.Unmarshal_sbyte();
			title = os.Unmarshal_string();
			sendor = os.Unmarshal_string();
			content = os.Unmarshal_string();
			for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
				items tmp = new items();
				tmp.Unmarshal(os);
				itemlist.Add(tmp);
			}
			createtime = os.Unmarshal_int();
			limittime = os.Unmarshal_int();
			return os;
		}
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ('(');
			sb.Append(mailid).Append(",");
			sb.Append(type).Append(",");
			sb.Append(flag).Append(",");
			sb.Append(title).Append(",");
			sb.Append(sendor).Append(",");
			sb.Append(content).Append(",");
			// No comma follows ']', so the next value comes right after it; an empty mail ends as
			// "...,[]0,0,)".
			sb.Append ('[');
			foreach (items v in itemlist) {
				sb.Append(v).Append (",");
			}
			sb.Append (']');
			sb.Append(createtime).Append(",");
			sb.Append(limittime).Append(",");
			sb.Append (')');
			return sb.ToString ();
		}
	};
	/// <summary>
	/// A ulong id followed by a single unsigned byte, read back in the same order.
	/// </summary>
	public class mailflag : IMarshal {
		public ulong mailid;
		public byte flag;
		public mailflag() {
			mailid = 0;
			flag = 0;
		}
		public mailflag(ulong mailid, byte flag) {
			this.mailid = mailid;
			this.flag = flag;
		}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(mailid);
			os.Marshal(flag);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			mailid = os.Unmarshal_ulong();
			flag = os.Unmarshal_byte();
			return os;
		}
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ('(');
			sb.Append(mailid).Append(",");
			sb.Append(flag).Append(",");
			sb.Append (')');
			return sb.ToString ();
		}
	};
	/// <summary>
	/// Same layout as mailflag, a ulong followed by one byte, with the byte named mailtype.
	/// </summary>
	public class mailopdata : IMarshal {
		public ulong mailid;
		public byte mailtype;
		public mailopdata() {
			mailid = 0;
			mailtype = 0;
		}
		public mailopdata(ulong mailid, byte mailtype) {
			this.mailid = mailid;
			this.mailtype = mailtype;
		}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(mailid);
			os.Marshal(mailtype);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			mailid = os.Unmarshal_ulong();
			mailtype = os.Unmarshal_byte();
			return os;
		}
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ('(');
			sb.Append(mailid).Append(",");
			sb.Append(mailtype).Append(",");
			sb.Append (')');
			return sb.ToString ();
		}
	};
	/// <summary>
	/// Message 736 carries a uint servernow followed by a counted list of long ids.
	/// </summary>
	public class mall_update_day_s2c : MonoBehaviour, IProtocol {
		public static readonly ushort MSGID = 736;
		public static ushort GetMsgId () {
			return MSGID;
		}	
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}
		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}
		public void Process (object data) {
			if (onReciveEvent != null)
				onReciveEvent (data);
			else
				NGUIDebug.Log ("!!!!!!!! error: s2c  msgname:mall_update_day_s2c no handle ");
		}
		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream ();
			(data as Data).Marshal(os);
			return os.GetBytes ();
		}
		public object Unmarshal(byte[] stream) {
			Data data = new Data ();
			Octets oct = new Octets (stream);
			OctetsStream os = new OctetsStream (oct);
			data.Unmarshal (os);
			return data;
		}
		public class Data : IMarshal {
			public ushort msgid;
			public uint servernow;
			public List<long> malllistid;
			public Data() {
				msgid = 736;
				servernow = 0;
				malllistid = new List<long>();
			}
			public Data(uint servernow, List<long> malllistid) {
				msgid = 736;
				this.servernow = servernow;
				this.malllistid = malllistid;
			}
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(servernow);
				os.Marshal((ushort)malllistid.Count);
				foreach (long v in malllistid) {
					os.Marshal(v);
				}
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				servernow = os.Unmarshal_uint();
				// Reads the ushort count, then that many long values, appending them to the list
				// the default constructor created.
				for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
					long tmp = os.Unmarshal_long();
					malllistid.Add(tmp);
				}
				return os;
			}
			public override string ToString() {
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append(msgid).Append(",");
				sb.Append(servernow).Append(",");
				sb.Append ('[');
				foreach (long v in malllistid) {
					sb.Append(v).Append (",");
				}
				sb.Append (']');
				sb.Append (')');
				return sb.ToString ();
			}
		}
	}
	/// <summary>
	/// Wire order is title, notice, a ushort reward count and its items, then noticetime.
	/// </summary>
	public class notice_info : IMarshal {
		public string title;
		public string notice;
		public List<items> reward;
		public uint noticetime;
		public notice_info() {
			title = String.Empty;
			notice = String.Empty;
			reward = new List<items>();
			noticetime = 0;
		}
		public notice_info(string title, string notice, List<items> reward, uint noticetime) {
			this.title = title;
			this.notice = notice;
			this.reward = reward;
			this.noticetime = noticetime;
		}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(title);
			os.Marshal(notice);
			os.Marshal((ushort)reward.Count);
			foreach (items v in reward) {
				os.Marshal(v);
			}
			os.Marshal(noticetime);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			title = os.Unmarshal_string();
			notice = os.Unmarshal_string();
			// Appends to reward, which the default constructor leaves empty, so a freshly built
			// notice_info holds exactly the decoded items.
			for (ushort len = os.Unmarshal_ushort(); len > 0; len--) {
				items tmp = new items();
				tmp.Unmarshal(os);
				reward.Add(tmp);
			}
			noticetime = os.Unmarshal_uint();
			return os;
		}
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			sb.Append ('(');
			sb.Append(title).Append(",");
			sb.Append(notice).Append(",");
			sb.Append ('[');
			foreach (items v in reward) {
				sb.Append(v).Append (",");
			}
			sb.Append (']');
			sb.Append(noticetime).Append(",");
			sb.Append (')');
			return sb.ToString ();
		}
	};
	/// <summary>
	/// Message 100 carries a single uint field after the msgid.
	/// </summary>
	public class notice_s2c : MonoBehaviour, IProtocol {
		public static readonly ushort MSGID = 100;
		public static ushort GetMsgId () {
			return MSGID;
		}	
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener (ProtocolDelegate p) {
			onReciveEvent += p;
		}
		public void RemoveReciveListener (ProtocolDelegate p) {
			onReciveEvent -= p;
		}
		public void Process (object data) {
			if (onReciveEvent != null)
				onReciveEvent (data);
			else
				NGUIDebug.Log ("!!!!!!!! error: s2c  msgname:notice_s2c no handle ");
		}
		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream ();
			(data as Data).Marshal(os);
			return os.GetBytes ();
		}
		public object Unmarshal(byte[] stream) {
			Data data = new Data ();
			Octets oct = new Octets (stream);
			OctetsStream os = new OctetsStream (oct);
			data.Unmarshal (os);
			return data;
		}
		public class Data : IMarshal {
			public ushort msgid;
			public uint notice;
			public Data() {
				msgid = 100;
				notice = 0;
			}
			public Data(uint notice) {
				msgid = 100;
				this.notice = notice;
			}
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(notice);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				notice = os.Unmarshal_uint();
				return os;
			}
			public override string ToString() {
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append(msgid).Append(",");
				sb.Append(notice).Append(",");
				sb.Append (')');
				return sb.ToString ();
			}
		}
	}
}
