/*
 * Defines protocol 2, a server-to-client message whose Data carries one value each of sbyte, byte,
 * short, ushort, int, uint, long, ulong, string, kv, float and bool, plus a list of each. Marshal
 * writes scalars directly and writes each list as a ushort count followed by its elements, and
 * Unmarshal reads everything back in exactly that order. The outer class adapts this to byte
 * arrays and to listener dispatch in the same way as the other message classes here.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class test_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 2;

		/// <summary>
		/// The order of these field declarations does not affect the wire format; only the order of
		/// statements in Marshal and Unmarshal defines the layout.
		/// </summary>
		public class Data : IMarshal
		{
			public ushort msgid;
			public sbyte t_int8;
			public byte t_uint8;
			public short t_int16;
			public ushort t_uint16;
			public int t_int32;
			public uint t_uint32;
			public long t_int64;
			public ulong t_uint64;
			public string t_string;
			public List<sbyte> t_int8_list;
			public List<byte> t_uint8_list;
			public List<short> t_int16_list;
			public List<ushort> t_uint16_list;
			public List<int> t_int32_list;
			public List<uint> t_uint32_list;
			public List<long> t_int64_list;
			public List<ulong> t_uint64_list;
			public List<string> t_string_list;
			public kv t_kv;
			public List<kv> t_kv_list;
			public float t_float;
			public List<float> t_float_list;
			public bool t_bool;
			public List<bool> t_bool_list;

			/// <summary>
			/// Every list starts as an empty instance, which Unmarshal relies on because it appends
			/// to these lists rather than creating them.
			/// </summary>
			public Data()
			{
				this.msgid = MSGID;
				this.t_int8 = 0;
				this.t_uint8 = 0;
				this.t_int16 = 0;
				this.t_uint16 = 0;
				this.t_int32 = 0;
				this.t_uint32 = 0;
				this.t_int64 = 0;
				this.t_uint64 = 0;
				this.t_string = string.Empty;
				this.t_int8_list = new List<sbyte>();
				this.t_uint8_list = new List<byte>();
				this.t_int16_list = new List<short>();
				this.t_uint16_list = new List<ushort>();
				this.t_int32_list = new List<int>();
				this.t_uint32_list = new List<uint>();
				this.t_int64_list = new List<long>();
				this.t_uint64_list = new List<ulong>();
				this.t_string_list = new List<string>();
				this.t_kv = new kv();
				this.t_kv_list = new List<kv>();
				this.t_float = 0;
				this.t_float_list = new List<float>();
				this.t_bool = false;
				this.t_bool_list = new List<bool>();
			}

			/// <summary>
			/// The given lists are stored by reference without copying, so later changes by the
			/// caller appear in what gets marshalled, and a null list throws NullReferenceException
			/// when Marshal reads its Count.
			/// </summary>
			public Data(sbyte t_int8, byte t_uint8, short t_int16, ushort t_uint16, int t_int32, uint t_uint32, long t_int64, ulong t_uint64, string t_string, List<sbyte> t_int8_list, List<byte> t_uint8_list, List<short> t_int16_list, List<ushort> t_uint16_list, List<int> t_int32_list, List<uint> t_uint32_list, List<long> t_int64_list, List<ulong> t_uint64_list, List<string> t_string_list, kv t_kv, List<kv> t_kv_list, float t_float, List<float> t_float_list, bool t_bool, List<bool> t_bool_list)
			{
				this.msgid = MSGID;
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

			public OctetsStream Marshal(OctetsStream os)
			{
				// msgid goes first, ahead of every payload field, matching the first read in
				// Unmarshal.
				os.Marshal(this.msgid);
				os.Marshal(this.t_int8);
				os.Marshal(this.t_uint8);
				os.Marshal(this.t_int16);
				os.Marshal(this.t_uint16);
				os.Marshal(this.t_int32);
				os.Marshal(this.t_uint32);
				os.Marshal(this.t_int64);
				os.Marshal(this.t_uint64);
				os.Marshal(this.t_string);
				// Each list is framed as a ushort element count followed by its elements. For
				// example, t_int8_list holding -1 and 5 is written as count 2, then -1, then 5.
				// The count field can express 0 to 65535 entries.
				os.Marshal((ushort)this.t_int8_list.Count);
				foreach (sbyte _e in t_int8_list) {
				os.Marshal(_e);
				}
				os.Marshal((ushort)this.t_uint8_list.Count);
				foreach (byte _e in t_uint8_list) {
				os.Marshal(_e);
				}
				os.Marshal((ushort)this.t_int16_list.Count);
				foreach (short _e in t_int16_list) {
				os.Marshal(_e);
				}
				os.Marshal((ushort)this.t_uint16_list.Count);
				foreach (ushort _e in t_uint16_list) {
				os.Marshal(_e);
				}
				os.Marshal((ushort)this.t_int32_list.Count);
				foreach (int _e in t_int32_list) {
				os.Marshal(_e);
				}
				os.Marshal((ushort)this.t_uint32_list.Count);
				foreach (uint _e in t_uint32_list) {
				os.Marshal(_e);
				}
				os.Marshal((ushort)this.t_int64_list.Count);
				foreach (long _e in t_int64_list) {
				os.Marshal(_e);
				}
				os.Marshal((ushort)this.t_uint64_list.Count);
				foreach (ulong _e in t_uint64_list) {
				os.Marshal(_e);
				}
				os.Marshal((ushort)this.t_string_list.Count);
				foreach (string _e in t_string_list) {
				os.Marshal(_e);
				}
				// The single kv is marshalled directly with no count, unlike t_kv_list just after
				// it.
				os.Marshal(this.t_kv);
				os.Marshal((ushort)this.t_kv_list.Count);
				foreach (kv _e in t_kv_list) {
				os.Marshal(_e);
				}
				// The float and bool scalars come after the kv section, and each is immediately
				// followed by its own counted list.
				os.Marshal(this.t_float);
				os.Marshal((ushort)this.t_float_list.Count);
				foreach (float _e in t_float_list) {
				os.Marshal(_e);
				}
				os.Marshal(this.t_bool);
				os.Marshal((ushort)this.t_bool_list.Count);
				foreach (bool _e in t_bool_list) {
				os.Marshal(_e);
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				// Reads must match Marshal field for field, because the stream carries no names or
				// tags; adding a field to one method but not the other shifts every later value.
				this.msgid = os.Unmarshal_ushort();
				this.t_int8 = os.Unmarshal_sbyte();
				this.t_uint8 = os.Unmarshal_byte();
				this.t_int16 = os.Unmarshal_short();
				this.t_uint16 = os.Unmarshal_ushort();
				this.t_int32 = os.Unmarshal_int();
				this.t_uint32 = os.Unmarshal_uint();
				this.t_int64 = os.Unmarshal_long();
				this.t_uint64 = os.Unmarshal_ulong();
				this.t_string = os.Unmarshal_string();
				// The count is read once to seed i, and the loop then runs i times. A count of 3
				// gives passes at i = 3, 2 and 1; a count of 0 adds nothing.
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				sbyte _e;
				_e = os.Unmarshal_sbyte();
				this.t_int8_list.Add(_e);
				}
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				byte _e;
				_e = os.Unmarshal_byte();
				this.t_uint8_list.Add(_e);
				}
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				short _e;
				_e = os.Unmarshal_short();
				this.t_int16_list.Add(_e);
				}
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				ushort _e;
				_e = os.Unmarshal_ushort();
				this.t_uint16_list.Add(_e);
				}
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				int _e;
				_e = os.Unmarshal_int();
				this.t_int32_list.Add(_e);
				}
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				uint _e;
				_e = os.Unmarshal_uint();
				this.t_uint32_list.Add(_e);
				}
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				long _e;
				_e = os.Unmarshal_long();
				this.t_int64_list.Add(_e);
				}
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				ulong _e;
				_e = os.Unmarshal_ulong();
				this.t_uint64_list.Add(_e);
				}
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				string _e;
				_e = os.Unmarshal_string();
				this.t_string_list.Add(_e);
				}
				// t_kv is decoded in place into the value the constructor created, whereas each
				// list entry gets its own freshly constructed kv before decoding.
				this.t_kv.Unmarshal(os);
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				kv _e = new kv();
				_e.Unmarshal(os);
				this.t_kv_list.Add(_e);
				}
				this.t_float = os.Unmarshal_float();
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				float _e;
				_e = os.Unmarshal_float();
				this.t_float_list.Add(_e);
				}
				this.t_bool = os.Unmarshal_bool();
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				bool _e;
				_e = os.Unmarshal_bool();
				this.t_bool_list.Add(_e);
				}
				return os;
			}

			/// <summary>
			/// Scalars are each followed by a comma, while each list is bracketed with a comma
			/// after every element and nothing after the closing bracket. For example, a list [1,2]
			/// followed by an empty list renders as "[1,2,][]".
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append(this.t_int8).Append(',');
				sb.Append(this.t_uint8).Append(',');
				sb.Append(this.t_int16).Append(',');
				sb.Append(this.t_uint16).Append(',');
				sb.Append(this.t_int32).Append(',');
				sb.Append(this.t_uint32).Append(',');
				sb.Append(this.t_int64).Append(',');
				sb.Append(this.t_uint64).Append(',');
				sb.Append(this.t_string).Append(',');
				sb.Append('[');
				foreach (sbyte _e in t_int8_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (byte _e in t_uint8_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (short _e in t_int16_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (ushort _e in t_uint16_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (int _e in t_int32_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (uint _e in t_uint32_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (long _e in t_int64_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (ulong _e in t_uint64_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (string _e in t_string_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append(this.t_kv).Append(',');
				sb.Append('[');
				foreach (kv _e in t_kv_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append(this.t_float).Append(',');
				sb.Append('[');
				foreach (float _e in t_float_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append(this.t_bool).Append(',');
				sb.Append('[');
				foreach (bool _e in t_bool_list){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		}

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		/// <summary>
		/// The event is private, so subscribers can only be added or removed through
		/// AddReciveListener and RemoveReciveListener.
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
			// Every subscribed handler receives the same decoded object, in the order the handlers
			// were added; with no handlers the message is only logged.
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:test_s2c no handle ");
		}

		/// <summary>
		/// The cast throws InvalidCastException if data is not this class's Data, so callers must
		/// pass the matching type.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data msg = (Data)data;
			msg.Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// A fresh Data guarantees every list is empty before Unmarshal appends to it; decoding
		/// into an already populated Data would mix old and new elements.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data msg = new Data();
			OctetsStream os = new OctetsStream(new Octets(stream));
			msg.Unmarshal(os);
			return msg;
		}
	}
}
