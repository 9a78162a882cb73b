/*
 * Defines the arena message types for a client/server protocol. Each outer class pairs a fixed
 * ushort message id with a nested Data payload and implements IProtocol around it. Marshal(object)
 * writes a Data into a new OctetsStream and returns its bytes. Unmarshal(byte[]) fills a freshly
 * constructed Data by reading fields back in the same order they were written. Process passes a
 * decoded object to the listeners registered on that instance, or logs when there are none.
 * Classes ending in c2s also carry an http_auth fetched from the NetworkManager singleton, and
 * arena_list and arena_record are the row types inside the list payloads.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
namespace msg_class
{
/// <summary>
///  1103:arena_get_list_s2c
///  请求竞技场名次列表的返回
/// </summary>
public class arena_get_list_s2c : MonoBehaviour , IProtocol
{
	/// <summary>
	/// GetMsgId returns this value, but Data hardcodes 1103 separately in both constructors, so
	/// changing the id means changing all three places.
	/// </summary>
	public static readonly ushort MSGID = 1103;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	/// <summary>
	/// The field order in Marshal and Unmarshal is the wire layout. Reordering, adding or retyping
	/// a field breaks decoding against a peer that still uses the old layout.
	/// </summary>
	public class Data : IMarshal
	{
		public ushort msgid;
		public List< arena_list > list;
		public Data()
		{
			// Starting with an empty list matters because Unmarshal only appends.
			// Unmarshal(byte[]) relies on this constructor so that decoding begins from zero
			// items.
			msgid = 1103;
			list = new List< arena_list >();
		}
	
		/// <summary>
		/// The caller's list is stored by plain reference assignment, so later changes to it show
		/// up when this Data is marshalled. A null list makes Marshal throw on list.Count.
		/// </summary>
		public Data(List< arena_list > list)
		{
			msgid = 1103;
			this.list = list;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			// The count is cast to ushort, so the list must hold at most 65535 items for the count
			// to match the records that follow. For example, 3 items write msgid 1103, then 3,
			// then three arena_list records.
			os.Marshal((ushort)list.Count);
			foreach( arena_list item in list )
			{
				// The reading side decodes each record with arena_list.Unmarshal, so what is
				// written here must follow that field order.
				os.Marshal( item );
			}
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			// The msgid read from the stream overwrites the constant set by the constructor and is
			// not compared against 1103.
			msgid = os.Unmarshal_ushort();
			{
				// The count is read as an unsigned 16-bit value, so it ranges from 0 to 65535. A
				// count of 0 skips the loop and leaves the list as it was.
				int count = os.Unmarshal_ushort();
				for(; count> 0; --count)
				{
					arena_list item = new arena_list();
					item.Unmarshal(os);
					// Items are appended, so calling Unmarshal on a Data that already holds items
					// keeps the old ones ahead of the decoded ones.
					list.Add(item);
				}
			}
			return os;
		}
	
		/// <summary>
		/// Produces msgid followed by the bracketed items, each followed by a comma. For example,
		/// two rows give "(1103,[row1,row2,])", where each row text comes from arena_list.ToString.
		/// </summary>
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append('[');
			foreach (arena_list item in list)
			{
				os.Append(item).Append(',');
			}
			os.Append(']');
			os.Append(')');
			return os.ToString();
		}
	}
	/// <summary>
	/// The event belongs to each component instance, so a listener only hears messages passed to
	/// Process on the same instance it subscribed to.
	/// </summary>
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
		// Every subscribed delegate receives the same object, unchanged. Callers cast it to this
		// class's Data.
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			// With no listener the data is dropped after this log line and nothing is rethrown.
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_get_list_s2c no handle ");
		}

	}
	/// <summary>
	/// Casting the argument throws InvalidCastException unless it is this class's own nested Data.
	/// Each call uses a new stream, so calls do not share buffered bytes.
	/// </summary>
	public byte[] Marshal(object data)
	{
		OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
	}
	public object Unmarshal(byte[] stream)
	{
		// The default constructor is used so that list-typed fields start empty before Unmarshal
		// appends to them.
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}

/// <summary>
/// * 1104:arena_pkover_c2s
///  请求胜负请求相关数据
/// </summary>
public class arena_pkover_c2s : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1104;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		/// <summary>
		/// The auth is filled at construction from NetworkManager, keyed by this message id, and is
		/// written right after msgid.
		/// </summary>
		public http_auth auth;
		public byte result;	//胜负标记 0:失败;1:胜利
		public Data()
		{
			msgid = 1104;
			// The NetworkManager singleton must be reachable whenever a Data is built. That
			// includes Unmarshal(byte[]), which calls this constructor before reading.
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
			result = 0;
		}
	
		public Data(byte result)
		{
			msgid = 1104;
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
			this.result = result;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			// The layout is msgid, then auth, then one result byte. The decoder reads them back in
			// exactly that order.
			os.Marshal( auth );
			os.Marshal( result );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			// The auth is decoded in place into the object the constructor assigned. A Data whose
			// auth was set to null would fail here.
			auth.Unmarshal(os);
			result = os.Unmarshal_byte();
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			// The auth text comes from http_auth.ToString. A result of 1 gives "(1104," + that
			// text + ",1,)".
			os.Append(auth).Append(',');
			os.Append(result).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			// Reached when a decoded 1104 arrives on an instance with no subscriber.
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_pkover_c2s no handle ");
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
		// Building this Data first fetches an auth from NetworkManager, which the stream then
		// overwrites field by field.
		Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}

/// <summary>
/// 1105:arena_pkover_s2c
///  请求胜负请求相关数据返回
/// </summary>
public class arena_pkover_s2c : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1105;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		public ushort rankno;
		/// <summary>
		/// times is signed, so negative values survive the round trip. rankno and bestno are
		/// unsigned, from 0 to 65535.
		/// </summary>
		public short times;	// 竞技场挑战次数
		public ushort bestno;	// 竞技场历史排名
		public Data()
		{
			msgid = 1105;
			rankno = 0;
			times = 0;
			bestno = 0;
		}
	
		public Data(ushort rankno, short times, ushort bestno)
		{
			msgid = 1105;
			this.rankno = rankno;
			this.times = times;
			this.bestno = bestno;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			// The layout is msgid, rankno, times, bestno. This is the same shape as
			// arena_init_s2c, apart from the msgid value.
			os.Marshal( msgid );
			os.Marshal( rankno );
			os.Marshal( times );
			os.Marshal( bestno );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			rankno = os.Unmarshal_ushort();
			// times must be read with the signed reader to match how it was written, and it sits
			// between the two unsigned ranks.
			times = os.Unmarshal_short();
			bestno = os.Unmarshal_ushort();
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			// Each value is followed by a comma. For example, Data(3, 5, 2) prints
			// "(1105,3,5,2,)".
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append(rankno).Append(',');
			os.Append(times).Append(',');
			os.Append(bestno).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			// The log text names this class, which helps tell apart which unhandled message
			// arrived.
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_pkover_s2c no handle ");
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
		// A short input stream fails partway through, inside OctetsStream, rather than returning a
		// partly filled Data.
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
}

/// <summary>
/// 1106:arena_get_rank_c2s
///  请求竞技场名次列表
/// </summary>
public class arena_get_rank_c2s : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1106;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		public ushort page;	// 页数
		public Data()
		{
			msgid = 1106;
			// The auth is requested with 1106, so it is tied to this message id rather than shared
			// with the other c2s classes.
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
			// Page 0 is the default when the parameterless constructor is used.
			page = 0;
		}
	
		public Data(ushort page)
		{
			msgid = 1106;
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
			this.page = page;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			// The layout is msgid, auth, page, with page as the last field.
			os.Marshal( auth );
			os.Marshal( page );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			page = os.Unmarshal_ushort();
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append(auth).Append(',');
			os.Append(page).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_get_rank_c2s no handle ");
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
/// 1107:arena_get_rank_s2c
///  请求竞技场名次列表返回
/// </summary>
public class arena_get_rank_s2c : MonoBehaviour , IProtocol
{
	/// <summary>
	/// This message shares the 1103 payload shape, a ushort count followed by arena_list rows, and
	/// differs only in its id.
	/// </summary>
	public static readonly ushort MSGID = 1107;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		public List< arena_list > list;
		public Data()
		{
			msgid = 1107;
			list = new List< arena_list >();
		}
	
		public Data(List< arena_list > list)
		{
			msgid = 1107;
			this.list = list;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			// Same ushort count rule as 1103: at most 65535 rows.
			os.Marshal((ushort)list.Count);
			foreach( arena_list item in list )
			{
				os.Marshal( item );
			}
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			{
				int count = os.Unmarshal_ushort();
				// count is decremented down to zero, so the loop reads exactly the number of rows
				// announced.
				for(; count> 0; --count)
				{
					arena_list item = new arena_list();
					item.Unmarshal(os);
					list.Add(item);
				}
			}
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append('[');
			foreach (arena_list item in list)
			{
				// Each row is printed through arena_list.ToString inside the brackets.
				os.Append(item).Append(',');
			}
			os.Append(']');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_get_rank_s2c no handle ");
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
/// 1108:arena_joinpk_c2s
///  竞技场发起pk
/// </summary>
public class arena_joinpk_c2s : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1108;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		/// <summary>
		/// Both ids are signed 64-bit values, and both ranks are unsigned 16-bit values.
		/// </summary>
		public long roleid;
		public long targetid;	// 目标角色ID
		public ushort roleno;	// 挑战者名次
		public ushort targetno;	// 被挑战者名次
		public Data()
		{
			msgid = 1108;
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
			roleid = 0;
			targetid = 0;
			roleno = 0;
			targetno = 0;
		}
	
		public Data(long roleid, long targetid, ushort roleno, ushort targetno)
		{
			msgid = 1108;
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
			this.roleid = roleid;
			this.targetid = targetid;
			this.roleno = roleno;
			this.targetno = targetno;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			os.Marshal( auth );
			// The layout after auth is roleid, targetid, roleno, targetno. The two longs come
			// before the two ushorts, and the decoder mirrors this order exactly.
			os.Marshal( roleid );
			os.Marshal( targetid );
			os.Marshal( roleno );
			os.Marshal( targetno );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// The longs are read with Unmarshal_long to match the width they were written with.
			roleid = os.Unmarshal_long();
			targetid = os.Unmarshal_long();
			roleno = os.Unmarshal_ushort();
			targetno = os.Unmarshal_ushort();
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append(auth).Append(',');
			// For example, Data(7, 9, 12, 4) prints "(1108," + auth text + ",7,9,12,4,)".
			os.Append(roleid).Append(',');
			os.Append(targetid).Append(',');
			os.Append(roleno).Append(',');
			os.Append(targetno).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_joinpk_c2s no handle ");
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
/// 1109:arena_joinpk_s2c
///  竞技场对战返回
/// </summary>
public class arena_joinpk_s2c : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1109;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		/// <summary>
		/// fight is an unsigned 32-bit value, written right after msgid.
		/// </summary>
		public uint fight;
		public ushort rankno;	// 挑战失败的话要把最新的rankno带回来
		public List< view_hero > heros;	// 战报
		public Data()
		{
			msgid = 1109;
			fight = 0;
			rankno = 0;
			heros = new List< view_hero >();
		}
	
		public Data(uint fight, ushort rankno, List< view_hero > heros)
		{
			msgid = 1109;
			this.fight = fight;
			this.rankno = rankno;
			this.heros = heros;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			os.Marshal( fight );
			os.Marshal( rankno );
			// The heros count goes after rankno. It is cast to ushort, so at most 65535 entries
			// can be encoded faithfully.
			os.Marshal((ushort)heros.Count);
			foreach( view_hero item in heros )
			{
				os.Marshal( item );
			}
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			fight = os.Unmarshal_uint();
			rankno = os.Unmarshal_ushort();
			{
				// The entries are decoded with view_hero.Unmarshal, one per announced count.
				int count = os.Unmarshal_ushort();
				for(; count> 0; --count)
				{
					view_hero item = new view_hero();
					item.Unmarshal(os);
					// heros starts empty from the default constructor, so after decoding it holds
					// exactly the stream's entries.
					heros.Add(item);
				}
			}
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append(fight).Append(',');
			os.Append(rankno).Append(',');
			// With fight 1500, rankno 8 and no heros, this prints "(1109,1500,8,[])".
			os.Append('[');
			foreach (view_hero item in heros)
			{
				os.Append(item).Append(',');
			}
			os.Append(']');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_joinpk_s2c no handle ");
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
/// 1110:arena_buy_times_c2s
///  竞技场购买挑战次数
/// </summary>
public class arena_buy_times_c2s : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1110;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		/// <summary>
		/// This message has only a default constructor. Its payload is just msgid and auth, so the
		/// request carries no other arguments.
		/// </summary>
		public Data()
		{
			msgid = 1110;
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			os.Marshal( auth );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			// Reads back only the two fields written by Marshal. Any extra bytes in the stream are
			// left unread.
			auth.Unmarshal(os);
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append(auth).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_buy_times_c2s no handle ");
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
/// 1111:arena_buy_times_s2c
/// 竞技场购买挑战次数返回
/// </summary>
public class arena_buy_times_s2c : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1111;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		/// <summary>
		/// new_times is signed, so it is read with Unmarshal_short to keep the sign.
		/// </summary>
		public short new_times;	// 当前剩余竞技场次数
		public Data()
		{
			msgid = 1111;
			new_times = 0;
		}
	
		public Data(short new_times)
		{
			msgid = 1111;
			this.new_times = new_times;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			os.Marshal( new_times );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			new_times = os.Unmarshal_short();
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			// For example, new_times 4 prints "(1111,4,)".
			os.Append(new_times).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_buy_times_s2c no handle ");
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
/// 1112:arena_get_record_c2s
///  获取竞技场对战记录
/// </summary>
public class arena_get_record_c2s : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1112;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		/// <summary>
		/// The payload shape is the same as arena_buy_times_c2s, msgid plus auth, distinguished
		/// only by the id 1112.
		/// </summary>
		public Data()
		{
			msgid = 1112;
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			os.Marshal( auth );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append(auth).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_get_record_c2s no handle ");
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
/// 1113:arena_get_record_s2c
///  获取竞技场对战记录返回
/// </summary>
public class arena_get_record_s2c : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1113;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		/// <summary>
		/// This list holds arena_record rows instead of arena_list rows, so its bytes decode only
		/// with arena_record's field order.
		/// </summary>
		public List< arena_record > list;
		public Data()
		{
			msgid = 1113;
			list = new List< arena_record >();
		}
	
		public Data(List< arena_record > list)
		{
			msgid = 1113;
			this.list = list;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			// The same 65535-item limit applies, since the count is written as a ushort.
			os.Marshal((ushort)list.Count);
			foreach( arena_record item in list )
			{
				os.Marshal( item );
			}
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			{
				int count = os.Unmarshal_ushort();
				for(; count> 0; --count)
				{
					// Each record is constructed empty, then filled from the stream in
					// arena_record.Unmarshal order.
					arena_record item = new arena_record();
					item.Unmarshal(os);
					list.Add(item);
				}
			}
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append('[');
			foreach (arena_record item in list)
			{
				os.Append(item).Append(',');
			}
			os.Append(']');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_get_record_s2c no handle ");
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
/// 1101:arena_init_s2c
///  竞技场在线初始化阶段数据推送
/// </summary>
public class arena_init_s2c : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1101;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	/// <summary>
	/// The payload layout matches arena_pkover_s2c: rankno, times, bestno after msgid.
	/// </summary>
	public class Data : IMarshal
	{
		public ushort msgid;
		public ushort rankno;	// 当前排名
		public short times;	// 竞技场挑战次数
		public ushort bestno;	// 竞技场历史名次
		public Data()
		{
			msgid = 1101;
			rankno = 0;
			times = 0;
			bestno = 0;
		}
	
		public Data(ushort rankno, short times, ushort bestno)
		{
			msgid = 1101;
			this.rankno = rankno;
			this.times = times;
			this.bestno = bestno;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			os.Marshal( rankno );
			os.Marshal( times );
			os.Marshal( bestno );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			rankno = os.Unmarshal_ushort();
			// times is the only signed field here, read between the two unsigned ranks.
			times = os.Unmarshal_short();
			bestno = os.Unmarshal_ushort();
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append(rankno).Append(',');
			os.Append(times).Append(',');
			os.Append(bestno).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_init_s2c no handle ");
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
/// 1102:arena_get_list_c2s
/// 请求竞技场名次列表
/// </summary>
public class arena_get_list_c2s : MonoBehaviour , IProtocol
{
	public static readonly ushort MSGID = 1102;
	public static ushort GetMsgId( )
	{
		return MSGID;
	}
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		/// <summary>
		/// The sender fills roleid and rankno. The default constructor leaves both at zero.
		/// </summary>
		public long roleid;	// 自己的角色编号
		public ushort rankno;	// 自己的名次
		public Data()
		{
			msgid = 1102;
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
			roleid = 0;
			rankno = 0;
		}
	
		public Data(long roleid, ushort rankno)
		{
			msgid = 1102;
			auth = Singleton< NetworkManager >.instance.GetHttpAuth( msgid );
			this.roleid = roleid;
			this.rankno = rankno;
		}
	
		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal( msgid );
			os.Marshal( auth );
			// The layout is msgid, auth, roleid as a long, then rankno as a ushort.
			os.Marshal( roleid );
			os.Marshal( rankno );
			return os;
		}
	
		public OctetsStream Unmarshal( OctetsStream os )
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			roleid = os.Unmarshal_long();
			rankno = os.Unmarshal_ushort();
			return os;
		}
	
		public override string ToString()
		{
			StringBuilder os = new StringBuilder();
			os.Append('(');
			os.Append(msgid).Append(',');
			os.Append(auth).Append(',');
			os.Append(roleid).Append(',');
			os.Append(rankno).Append(',');
			os.Append(')');
			return os.ToString();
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
		if(onReciveEvent!=null)
		{
			onReciveEvent(data);
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:arena_get_list_c2s no handle ");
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
/// One row of the 1103 and 1107 lists. It has no msgid of its own and is written inline after the
/// list's count.
/// </summary>
public class arena_list : IMarshal
{
	public long roleid;	// 玩家roode
	public ushort rankno;	// 名次
	public uint fight;	// 战值
	public string name;	// 名字
	public ushort level;	// 等级
	/// <summary>
	/// vip is a single byte here, while arena_record stores vip as a ushort, so the two row types
	/// are not interchangeable on the wire.
	/// </summary>
	public byte vip;
	public ushort titleid;	// 称号
	public arena_list()
	{
		roleid = 0;
		rankno = 0;
		fight = 0;
		// name starts as string.Empty rather than null, so a default row can be marshalled and
		// printed without a null name.
		name = string.Empty;
		level = 0;
		vip = 0;
		titleid = 0;
	}

	public arena_list(long roleid, ushort rankno, uint fight, string name, ushort level, byte vip, ushort titleid)
	{
		this.roleid = roleid;
		this.rankno = rankno;
		this.fight = fight;
		this.name = name;
		this.level = level;
		this.vip = vip;
		this.titleid = titleid;
	}

	public OctetsStream Marshal( OctetsStream os )
	{
			// The order is roleid, rankno, fight, name, level, vip, titleid. Unmarshal below must
			// keep this same order, or every later field is misread.
			os.Marshal( roleid );
			os.Marshal( rankno );
			os.Marshal( fight );
			// name is the only variable-length field, so the fields after it land at offsets that
			// depend on the string's encoded length.
			os.Marshal( name );
			os.Marshal( level );
			os.Marshal( vip );
			os.Marshal( titleid );
	  		return os;
	}

	public OctetsStream Unmarshal( OctetsStream os )
	{
			// Each reader matches the width written above: long, ushort, uint, string, ushort,
			// byte, ushort.
			roleid = os.Unmarshal_long();
			rankno = os.Unmarshal_ushort();
			fight = os.Unmarshal_uint();
			name = os.Unmarshal_string();
			level = os.Unmarshal_ushort();
			vip = os.Unmarshal_byte();
			titleid = os.Unmarshal_ushort();
	  		return os;
	}

	public override string ToString()
	{
		StringBuilder os = new StringBuilder();
		os.Append('(');
			os.Append(roleid).Append(',');
			os.Append(rankno).Append(',');
			os.Append(fight).Append(',');
			os.Append(name).Append(',');
			os.Append(level).Append(',');
			os.Append(vip).Append(',');
			os.Append(titleid).Append(',');
		os.Append(')');
		return os.ToString();
	}

}

/// <summary>
/// One entry of the 1113 record list, written inline after the list's count with no msgid.
/// </summary>
public class arena_record : IMarshal
{
	public byte type;	// 挑战类型 0:进攻;1:防守
	public long targetid;	// 目标id
	public string name;	// 玩家名字
	public uint fight;	// 玩家战力
	public ushort level;	// 玩家等级
	public byte result;	// 胜负结果
	public uint timestamp;	// 时间戳
	public ushort vip;	// 玩家vip等级
	public ushort rankno;	// 玩家名次
	public ushort orino;	// 玩家原始名次
	public arena_record()
	{
		// Every numeric field starts at zero and name at string.Empty, which is the state
		// Unmarshal then overwrites.
		type = 0;
		targetid = 0;
		name = string.Empty;
		fight = 0;
		level = 0;
		result = 0;
		timestamp = 0;
		vip = 0;
		rankno = 0;
		orino = 0;
	}

	public arena_record(byte type, long targetid, string name, uint fight, ushort level, byte result, uint timestamp, ushort vip, ushort rankno, ushort orino)
	{
		this.type = type;
		this.targetid = targetid;
		this.name = name;
		this.fight = fight;
		this.level = level;
		this.result = result;
		this.timestamp = timestamp;
		this.vip = vip;
		this.rankno = rankno;
		this.orino = orino;
	}

	public OctetsStream Marshal( OctetsStream os )
	{
			// type is the first byte of each record. The reader takes it with Unmarshal_byte
			// before targetid.
			os.Marshal( type );
			os.Marshal( targetid );
			os.Marshal( name );
			os.Marshal( fight );
			os.Marshal( level );
			os.Marshal( result );
			// timestamp is an unsigned 32-bit value placed between result and vip.
			os.Marshal( timestamp );
			os.Marshal( vip );
			os.Marshal( rankno );
			os.Marshal( orino );
	  		return os;
	}

	public OctetsStream Unmarshal( OctetsStream os )
	{
			// Fields are read in the same order Marshal wrote them. Changing one side without the
			// other shifts every field that follows.
			type = os.Unmarshal_byte();
			targetid = os.Unmarshal_long();
			name = os.Unmarshal_string();
			fight = os.Unmarshal_uint();
			level = os.Unmarshal_ushort();
			result = os.Unmarshal_byte();
			timestamp = os.Unmarshal_uint();
			vip = os.Unmarshal_ushort();
			rankno = os.Unmarshal_ushort();
			orino = os.Unmarshal_ushort();
	  		return os;
	}

	public override string ToString()
	{
		StringBuilder os = new StringBuilder();
		os.Append('(');
			os.Append(type).Append(',');
			os.Append(targetid).Append(',');
			os.Append(name).Append(',');
			os.Append(fight).Append(',');
			os.Append(level).Append(',');
			os.Append(result).Append(',');
			os.Append(timestamp).Append(',');
			os.Append(vip).Append(',');
			os.Append(rankno).Append(',');
			os.Append(orino).Append(',');
		os.Append(')');
		return os.ToString();
	}

}
}
