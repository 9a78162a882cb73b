/*
 * Exercises message serialization in both directions. The constructor registers handle_test_s2c
 * for test_s2c messages through MessageManager. TestSendMsg builds a test_c2s payload from the
 * extreme value of every integer width, a non-ASCII string, lists of each type, key-value entries,
 * floats and bools, then sends it through NetworkManager. The handler checks an incoming test_s2c
 * payload against the same extremes. TestOctet marshals a ushort and a float into OctetsStream
 * buffers and logs each value beside what was read back.
 */
using UnityEngine;
using System.Collections.Generic;

public class test_network  {

	public test_network()
    {
        // Registration happens at construction, so server messages of this id reach a handler only
        // after an instance has been created.
        _init_register_msg();
    }

    //register the S2C delegate
    void _init_register_msg()
    {
        // Binds the handler to the test_s2c message id, and MessageManager passes the decoded
        // payload as an object.
        Singleton<MessageManager>.instance.RegisterListener(msg_class.test_s2c.MSGID,  handle_test_s2c);
    }

    void handle_test_s2c(object data)
    {
        // The signed types use MinValue and the unsigned types use MaxValue, so every bit of each
        // width, including the sign bit, must survive encoding.
        sbyte sbyte_t = sbyte.MinValue;
        byte byte_t = byte.MaxValue;
        short short_t = short.MinValue;
        ushort ushort_t = ushort.MaxValue;
        int int_t = int.MinValue;
        uint uint_t = uint.MaxValue;
        long long_t = long.MinValue;
        ulong ulong_t = ulong.MaxValue;
        string string_t = "爱我中华";


        // The cast throws InvalidCastException if the payload registered under this id is of any
        // other type.
        msg_class.test_s2c.Data dat = (msg_class.test_s2c.Data)data;

        // b_right is true only when all eight integer fields and the string match the expected
        // extremes exactly.
        bool b_right = sbyte_t == dat.t_int8
                    && byte_t == dat.t_uint8
                    && short_t == dat.t_int16
                    && ushort_t == dat.t_uint16
                    && int_t == dat.t_int32
                    && uint_t == dat.t_uint32
                    && long_t == dat.t_int64
                    && ulong_t == dat.t_uint64
                    && string_t == dat.t_string;
    }

    public void TestSendMsg()
    {
        sbyte sbyte_t = sbyte.MinValue;
        byte byte_t = byte.MaxValue;
        short short_t = short.MinValue;
        ushort ushort_t = ushort.MaxValue;
        int int_t = int.MinValue;
        uint uint_t = uint.MaxValue;
        long long_t = long.MinValue;
        ulong ulong_t = ulong.MaxValue;
        string string_t = "爱我中华";
        bool bool_t = false;

        // Most lists repeat the same extreme value twice, while vector_bool holds false then true
        // and vector_string holds a single element.
        List<bool> vector_bool = new List<bool>();
        vector_bool.Add(bool_t);
        vector_bool.Add(true);

        List<sbyte> vector_sbyte = new List<sbyte>();
        vector_sbyte.Add(sbyte_t);
        vector_sbyte.Add(sbyte_t);

        List<byte> vector_byte = new List<byte>();
        vector_byte.Add(byte_t);
        vector_byte.Add(byte_t);

        List<short> vector_short = new List<short>();
        vector_short.Add(short_t);
        vector_short.Add(short_t);

        List<ushort> vector_ushort = new List<ushort>();
        vector_ushort.Add(ushort_t);
        vector_ushort.Add(ushort_t);
                
        List<int> vector_int = new List<int>();
        vector_int.Add(int_t);
        vector_int.Add(int_t);
        
        List<uint> vector_uint = new List<uint>();
        vector_uint.Add(uint_t);
        vector_uint.Add(uint_t);
        
        List<long> vector_long = new List<long>();
        vector_long.Add(long_t);
        vector_long.Add(long_t);
        
        List<ulong> vector_ulong = new List<ulong>();
        vector_ulong.Add(ulong_t);
        vector_ulong.Add(ulong_t);
        
        List<string> vector_string = new List<string>();
        vector_string.Add(string_t);
            
        // key1 is sent as a standalone kv field, while key2 has the same contents and becomes the
        // first element of list_kv.
        msg_class.kv key1 = new msg_class.kv(1, true);
        
        List<msg_class.kv> list_kv = new List<msg_class.kv>();
        
        msg_class.kv key2 = new msg_class.kv(1, true);
        // Each entry pairs a numeric key with a value of a different type: single sbyte, short,
        // int, long and string values, then the bool, sbyte, short, int, long and string lists.
        msg_class.kv key3 = new msg_class.kv(1001, sbyte_t);
        msg_class.kv key4 = new msg_class.kv(2001, short_t);
        msg_class.kv key5 = new msg_class.kv(3001, int_t);
        msg_class.kv key6 = new msg_class.kv(4001, long_t);
        msg_class.kv key7 = new msg_class.kv(5001, string_t);
        
        msg_class.kv key8 = new msg_class.kv(6001, vector_bool);
        msg_class.kv key9 = new msg_class.kv(7001, vector_sbyte);
        msg_class.kv key10 = new msg_class.kv(8001, vector_short);
        msg_class.kv key11 = new msg_class.kv(9001, vector_int);
        msg_class.kv key12 = new msg_class.kv(10001, vector_long);
        msg_class.kv key13 = new msg_class.kv(11001, vector_string);
        
        list_kv.Add(key2);
        list_kv.Add(key3);
        list_kv.Add(key4);
        list_kv.Add(key5);
        list_kv.Add(key6);
        list_kv.Add(key7);
        
        list_kv.Add(key8);
        list_kv.Add(key9);
        list_kv.Add(key10);
        list_kv.Add(key11);
        list_kv.Add(key12);
        list_kv.Add(key13);

        // 0.1111f has no exact binary representation, so a float that comes back equal shows the
        // encoding preserves every bit.
        float tfloat = 0.1111f;

		
		List< float > kkkk = new List<float> ();

		kkkk.Add (tfloat);
		kkkk.Add (tfloat);


        // Arguments are positional, so their order must match the test_c2s.Data constructor, with
        // scalars, then lists, then the kv fields, the floats and the bools.
        msg_class.test_c2s.Data sendData = new msg_class.test_c2s.Data(sbyte_t,
                                                                byte_t,
                                                                short_t,
                                                                ushort_t,
                                                                int_t,
                                                                uint_t,
                                                                long_t,
                                                                ulong_t,
                                                                string_t,
                                                                vector_sbyte,
                                                                vector_byte,
                                                                vector_short,
                                                                vector_ushort,
                                                                vector_int,
                                                                vector_uint,
                                                                vector_long,
                                                                vector_ulong,
                                                                vector_string,
                                                                key1,
                                                                list_kv,
                                                                tfloat,
                                                                kkkk,
                                                                bool_t,
                                                                vector_bool);


        // The payload is sent under test_c2s.MSGID, which is the id the receiving side uses to
        // pick its decoder.
        Singleton<NetworkManager>.instance.Send(msg_class.test_c2s.MSGID, sendData);
    }

    public void TestOctet()
    {
        ushort u = ushort.MaxValue;
        // Each value gets its own stream, so each Unmarshal call reads from the start of a buffer
        // holding only that value.
        OctetsStream os = new OctetsStream();
        os.Marshal(u);

        float f = 0.1111f;
        OctetsStream osf = new OctetsStream();
        osf.Marshal(f);

        // Logging the original next to the decoded ushort.MaxValue shows whether all 16 bits
        // survived the round trip.
        ushort uu = os.Unmarshal_ushort();
        NGUIDebug.Log("msgid:", u.ToString(), "unmarshal_ushort:", uu.ToString());

        float ff = osf.Unmarshal_float();
        NGUIDebug.Log("t_float:", f.ToString(), "unmarshal_float:", ff.ToString());
    }
}
