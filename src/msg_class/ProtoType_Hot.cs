/*
 * Binary message types for a set of jjc protocols, plus a small items record. Each can write
 * itself to an OctetsStream and read itself back. Every protocol class pairs a static MSGID with a
 * nested Data whose msgid field holds the same value. That msgid is the first field written and
 * read, and the payload fields follow in a fixed order that Marshal and Unmarshal must keep
 * identical. Outgoing objects go through IProtocol.Marshal, which casts to Data and returns the
 * stream's bytes. Incoming bytes go through Unmarshal, which builds a default Data and fills it,
 * and Process then passes that object to the registered listeners. Data types holding an http_auth
 * fetch it from NetworkManager.instance in every constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
    /// <summary>
    /// A plain three-field record with no msgid of its own. It is written as uint, uint, ushort in
    /// declaration order, so a reader must consume exactly those widths in that order to stay
    /// aligned with whatever follows it on the stream.
    /// </summary>
    public class items : IMarshal
    {
        public uint item_protoid;
        public uint item_num;
        public ushort item_level;
        public items()
        {
            item_protoid = 0;
            item_num = 0;
            item_level = 0;
        }

        public items(uint item_protoid,uint item_num,ushort item_level)
        {
            this.item_protoid = item_protoid;
            this.item_num = item_num;
            this.item_level = item_level;
        }

        /// <summary>
        /// Returns the same stream it was given so a containing message can keep appending. The
        /// field order here is the wire order and must match Unmarshal below.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.item_protoid);
            os.Marshal(this.item_num);
            os.Marshal(this.item_level);
            return os;
        }

        /// <summary>
        /// Overwrites all three fields from the stream's current position. It returns the stream
        /// positioned after them, so a containing message can continue with its next field.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {


            this.item_protoid = os.Unmarshal_uint();
            this.item_num = os.Unmarshal_uint();
            this.item_level = os.Unmarshal_ushort();
            return os;
        }
        /// <summary>
        /// Gives a debug form such as (7,2,1,) for protoid 7, count 2 and level 1. The comma before
        /// the closing parenthesis is part of the format every ToString here uses.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("(");
            s.Append(item_protoid).Append(",");
            s.Append(item_num).Append(",");
            s.Append(item_level).Append(",");
            s.Append(")");
            return s.ToString();
        }
    } // items 

}

namespace msg_class
{
    /// <summary>msgid = 1051.</summary>
    public class jjc_apply_c2s: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Request payload: msgid, then the http_auth record, then a 64-bit leaderid. Both
        /// constructors fetch auth from NetworkManager.instance, so creating one, including through
        /// the protocol's Unmarshal, needs that singleton in place.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>c2s</summary>
            public http_auth auth;
            public long leaderid;
            public Data()
            {
                msgid = 1051;
                // msgid is assigned before this call because GetHttpAuth receives it. Before the
                // assignment the field still holds its default of 0, so swapping the two lines
                // would request auth for id 0.
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                leaderid = 0;
            }
            public Data(long leaderid)
            {
                msgid = 1051;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                this.leaderid = leaderid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // The auth record's encoded bytes sit between msgid and leaderid, so their length
                // decides where leaderid starts on the wire.
                os.Marshal(this.auth);
                os.Marshal(this.leaderid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                // The msgid read here replaces the constant without being compared to 1051, so a
                // buffer of another message type is still decoded field by field.
                this.msgid = os.Unmarshal_ushort();
                // Reads into the http_auth object the constructor obtained instead of allocating a
                // new one, overwriting what GetHttpAuth had put there.
                this.auth.Unmarshal(os);
                this.leaderid = os.Unmarshal_long();
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append(this.auth).Append(",");
                s.Append(this.leaderid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        /// <summary>
        /// Static copy of the id for lookups that have no instance. It must stay equal to the value
        /// Data writes as msgid.
        /// </summary>
        public static readonly ushort MSGID = 1051;
        /// <summary>
        /// Multicast event. A delegate added twice is invoked twice per Process call, and removing
        /// one that was never added leaves the event unchanged.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        /// <summary>
        /// Receives an already unmarshalled Data. Subscribers run synchronously in the order they
        /// were added. With none attached, the message is only logged through NGUIDebug and then
        /// dropped.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_apply_c2s no handle ");
            }
            
        } // Process

        /// <summary>
        /// The cast throws InvalidCastException for anything but this class's own Data, so callers
        /// must pass the matching nested type. A fresh stream is used per call, so the bytes
        /// returned hold this one message only.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// Builds a default Data, whose constructor already calls GetHttpAuth, then lets
        /// Data.Unmarshal overwrite every field from the wrapped bytes.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    } // jjc_apply_c2s

}

namespace msg_class
{
    /// <summary>msgid = 1052.</summary>
    public class jjc_apply_s2c: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Response payload with two jjcmember lists. Each list is written as a 16-bit count
        /// followed by that many members, and side1 always comes before side2.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>s2c</summary>
            public List<jjcmember> side1;
            public List<jjcmember> side2;
            public Data()
            {
                msgid = 1052;
                this.side1 = new List<jjcmember>();
                this.side2 = new List<jjcmember>();
            }
            /// <summary>
            /// Keeps the passed list references as they are, so later changes to those lists show
            /// up in this message until it is marshalled.
            /// </summary>
            public Data(List<jjcmember> side1,List<jjcmember> side2)
            {
                msgid = 1052;
                this.side1 = side1;
                this.side2 = side2;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // The count is cast to UInt16, which keeps only the low 16 bits. Each list must
                // hold at most 65535 entries for the count the reader sees to match the members
                // written after it.
                os.Marshal((UInt16)side1.Count);
                foreach (var item in side1)
                {
                    os.Marshal(item);
                }
                os.Marshal((UInt16)side2.Count);
                foreach (var item in side2)
                {
                    os.Marshal(item);
                }
                return os;
            }
            /// <summary>
            /// Appends to side1 and side2 instead of replacing them. It should therefore run on a
            /// freshly built Data whose lists are empty, as the protocol-level Unmarshal provides.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                {
                    // The count is read as an unsigned 16-bit value and widened to int, so it
                    // ranges from 0 to 65535. With 0 the loop body never runs and the list stays
                    // empty.
                    int size = os.Unmarshal_ushort();
                    // Counts down only to repeat the body size times. For size 3 it runs with i =
                    // 3, 2, 1 and reads three members, adding them in the order they arrived.
                    for (int i = size; i > 0; --i)
                    {
                        jjcmember v = new jjcmember();
                        v.Unmarshal(os);
                        this.side1.Add(v);
                    } // for (int i = size; i > 0; --i) 
                }
                {
                    // side2's count follows directly after the last side1 member, so any misread
                    // inside a side1 member shifts every later field.
                    int size = os.Unmarshal_ushort();
                    for (int i = size; i > 0; --i)
                    {
                        jjcmember v = new jjcmember();
                        v.Unmarshal(os);
                        this.side2.Add(v);
                    } // for (int i = size; i > 0; --i) 
                }
                return os;
            }
            /// <summary>
            /// Prints both lists back to back with no separator between them. Two members on side1
            /// and one on side2 give (1052,[a,b,][c,],).
            /// </summary>
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append("[");
                foreach (var item in side1)
                {
                    s.Append(item).Append(",");
                }
                s.Append("]");
                s.Append("[");
                foreach (var item in side2)
                {
                    s.Append(item).Append(",");
                }
                s.Append("]");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1052;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_apply_s2c no handle ");
            }
            
        } // Process

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// Data() starts with empty lists, so the members read from the stream are the only entries
        /// in the returned object.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    } // jjc_apply_s2c

}

namespace msg_class
{
    /// <summary>msgid = 1055.</summary>
    public class jjc_confirm_c2s: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Same layout as the apply request, but the 64-bit value after auth is a roleid, and the
        /// constructors fetch auth for id 1055.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>c2s</summary>
            public http_auth auth;
            public long roleid;
            public Data()
            {
                msgid = 1055;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                roleid = 0;
            }
            public Data(long roleid)
            {
                msgid = 1055;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                this.roleid = roleid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                os.Marshal(this.roleid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                this.auth.Unmarshal(os);
                // roleid is read only after the auth record. It therefore depends on
                // http_auth.Unmarshal consuming exactly the bytes its marshalling wrote.
                this.roleid = os.Unmarshal_long();
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append(this.auth).Append(",");
                s.Append(this.roleid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1055;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_confirm_c2s no handle ");
            }
            
        } // Process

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
    } // jjc_confirm_c2s

}

namespace msg_class
{
    /// <summary>msgid = 1056.</summary>
    public class jjc_confirm_s2c: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Response carrying a list of raw bytes, written as a 16-bit count and then one byte write
        /// per entry.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>s2c</summary>
            public List<byte> statelist;
            public Data()
            {
                msgid = 1056;
                this.statelist = new List<byte>();
            }
            public Data(List<byte> statelist)
            {
                msgid = 1056;
                this.statelist = statelist;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // The same 16-bit count rule applies as for the other lists: more than 65535
                // entries would send a count that disagrees with the entries that follow.
                os.Marshal((UInt16)this.statelist.Count);
                foreach (var item in this.statelist)
                {
                    os.Marshal(item);
                }
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                {
                    int size = os.Unmarshal_ushort();
                    // Appends to the existing statelist, which is empty only when Data was built
                    // by the default constructor.
                    for (int i = size; i > 0; --i)
                    {
                        // Each entry is read with Unmarshal_byte. This mirrors Marshal, where the
                        // byte element type selects the stream's byte write.
                        byte v = os.Unmarshal_byte();
                        this.statelist.Add(v);
                    } // for (int i = size; i > 0; --i) 
                }
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append("[");
                // Prints each state as its numeric value, so two entries of 0 and 1 appear as
                // [0,1,].
                foreach (var item in this.statelist)
                {
                    s.Append(item).Append(",");
                }
                s.Append("]");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1056;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_confirm_s2c no handle ");
            }
            
        } // Process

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
    } // jjc_confirm_s2c

}

namespace msg_class
{
    /// <summary>msgid = 1059.</summary>
    public class jjc_join_room_c2s: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Request with two 64-bit ids after auth, roleid first and then roomid. Both have the same
        /// width, so swapping their order on one side would exchange the values on the other
        /// without any decoding error.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>c2s</summary>
            public http_auth auth;
            public long roleid;
            public long roomid;
            public Data()
            {
                msgid = 1059;
                // GetHttpAuth receives 1059, already set on the line above.
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                roleid = 0;
                roomid = 0;
            }
            public Data(long roleid,long roomid)
            {
                msgid = 1059;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                this.roleid = roleid;
                this.roomid = roomid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                os.Marshal(this.roleid);
                os.Marshal(this.roomid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                this.auth.Unmarshal(os);
                this.roleid = os.Unmarshal_long();
                // roomid is the last field, read immediately after roleid.
                this.roomid = os.Unmarshal_long();
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append(this.auth).Append(",");
                s.Append(this.roleid).Append(",");
                s.Append(this.roomid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1059;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_join_room_c2s no handle ");
            }
            
        } // Process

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
    } // jjc_join_room_c2s

}

namespace msg_class
{
    /// <summary>msgid = 1060.</summary>
    public class jjc_join_room_s2c: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Response holding a single jjcpos after msgid. The default constructor allocates that
        /// jjcpos so Unmarshal has an instance to fill.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>s2c</summary>
            public jjcpos initpos;
            public Data()
            {
                msgid = 1060;
                initpos = new jjcpos();
            }
            /// <summary>
            /// Stores the given jjcpos by reference, and Marshal writes it as passed.
            /// </summary>
            public Data(jjcpos initpos)
            {
                msgid = 1060;
                this.initpos = initpos;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.initpos);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                // Fills the existing initpos in place. If Data was built with the second
                // constructor, the caller's jjcpos object is the one overwritten.
                this.initpos.Unmarshal(os);
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append(this.initpos).Append(",");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1060;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_join_room_s2c no handle ");
            }
            
        } // Process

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
    } // jjc_join_room_s2c

}

namespace msg_class
{
    /// <summary>msgid = 1061.</summary>
    public class jjc_other_player_s2c: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Response carrying a count-prefixed list of jjcpos values, with the same wire layout as
        /// jjc_position_s2c apart from the msgid.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>s2c</summary>
            public List<jjcpos> initpos;
            public Data()
            {
                msgid = 1061;
                this.initpos = new List<jjcpos>();
            }
            public Data(List<jjcpos> initpos)
            {
                msgid = 1061;
                this.initpos = initpos;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // A list above 65535 entries would have its count cut to the low 16 bits by this
                // cast, so the list must stay within that range.
                os.Marshal((UInt16)initpos.Count);
                foreach (var item in initpos)
                {
                    os.Marshal(item);
                }
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                {
                    int size = os.Unmarshal_ushort();
                    // For a count of 0 the list stays empty, and only msgid and the count are
                    // consumed.
                    for (int i = size; i > 0; --i)
                    {
                        jjcpos v = new jjcpos();
                        v.Unmarshal(os);
                        this.initpos.Add(v);
                    } // for (int i = size; i > 0; --i) 
                }
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append("[");
                // Three positions print as (1061,[p1,p2,p3,],), each element using jjcpos's own
                // ToString.
                foreach (var item in initpos)
                {
                    s.Append(item).Append(",");
                }
                s.Append("]");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1061;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_other_player_s2c no handle ");
            }
            
        } // Process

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
    } // jjc_other_player_s2c

}

namespace msg_class
{
    /// <summary>msgid = 1062.</summary>
    public class jjc_out_room_c2s: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Request with the same field layout as jjc_join_room_c2s. Only msgid 1062 tells the two
        /// apart on the wire.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>c2s</summary>
            public http_auth auth;
            public long roleid;
            public long roomid;
            public Data()
            {
                msgid = 1062;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                roleid = 0;
                roomid = 0;
            }
            public Data(long roleid,long roomid)
            {
                msgid = 1062;
                // GetHttpAuth receives 1062, set just before, so this request gets auth for its
                // own id.
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                this.roleid = roleid;
                this.roomid = roomid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                os.Marshal(this.roleid);
                os.Marshal(this.roomid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                this.auth.Unmarshal(os);
                this.roleid = os.Unmarshal_long();
                // As in the join request, roleid and roomid are both 64-bit and must be read in
                // the order they were written.
                this.roomid = os.Unmarshal_long();
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append(this.auth).Append(",");
                s.Append(this.roleid).Append(",");
                s.Append(this.roomid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1062;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_out_room_c2s no handle ");
            }
            
        } // Process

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
    } // jjc_out_room_c2s

}

namespace msg_class
{
    /// <summary>msgid = 1063.</summary>
    public class jjc_out_room_s2c: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Response with no auth: just msgid and a 64-bit roleid. Neither constructor touches
        /// NetworkManager, so this type can be built or decoded without that singleton.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>s2c</summary>
            public long roleid;
            public Data()
            {
                msgid = 1063;
                roleid = 0;
            }
            public Data(long roleid)
            {
                msgid = 1063;
                this.roleid = roleid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.roleid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                // roleid is the only payload field, so after msgid the remaining bytes are read as
                // one long.
                this.roleid = os.Unmarshal_long();
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append(this.roleid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1063;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_out_room_s2c no handle ");
            }
            
        } // Process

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
    } // jjc_out_room_s2c

}

namespace msg_class
{
    /// <summary>msgid = 1057.</summary>
    public class jjc_position_c2s: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Request sending a jjcpos and a 64-bit roomid after auth. The default constructor
        /// allocates position so Unmarshal can fill it in place.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>c2s</summary>
            public http_auth auth;
            public jjcpos position;
            public long roomid;
            public Data()
            {
                msgid = 1057;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                position = new jjcpos();
                roomid = 0;
            }
            public Data(jjcpos position,long roomid)
            {
                msgid = 1057;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                this.position = position;
                this.roomid = roomid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                // position is written between auth and roomid, so roomid's offset depends on how
                // many bytes jjcpos writes.
                os.Marshal(this.position);
                os.Marshal(this.roomid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                this.auth.Unmarshal(os);
                // Fills the jjcpos allocated by the constructor; reading it before roomid mirrors
                // the write order in Marshal.
                this.position.Unmarshal(os);
                this.roomid = os.Unmarshal_long();
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append(this.auth).Append(",");
                s.Append(this.position).Append(",");
                s.Append(this.roomid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1057;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_position_c2s no handle ");
            }
            
        } // Process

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
    } // jjc_position_c2s

}

namespace msg_class
{
    /// <summary>msgid = 1058.</summary>
    public class jjc_position_s2c: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Response holding a count-prefixed list of jjcpos entries.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>s2c</summary>
            public List<jjcpos> poslist;
            public Data()
            {
                msgid = 1058;
                this.poslist = new List<jjcpos>();
            }
            public Data(List<jjcpos> poslist)
            {
                msgid = 1058;
                this.poslist = poslist;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // The same 16-bit count limit applies: the list must hold at most 65535 entries
                // for the reader's count to match.
                os.Marshal((UInt16)poslist.Count);
                foreach (var item in poslist)
                {
                    os.Marshal(item);
                }
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                {
                    int size = os.Unmarshal_ushort();
                    // Reads exactly the announced number of jjcpos entries. For a count of 2 it
                    // constructs, fills and appends two entries in order.
                    for (int i = size; i > 0; --i)
                    {
                        jjcpos v = new jjcpos();
                        v.Unmarshal(os);
                        this.poslist.Add(v);
                    } // for (int i = size; i > 0; --i) 
                }
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append("[");
                foreach (var item in poslist)
                {
                    s.Append(item).Append(",");
                }
                s.Append("]");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        public static readonly ushort MSGID = 1058;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_position_s2c no handle ");
            }
            
        } // Process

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
    } // jjc_position_s2c

}

namespace msg_class
{
    /// <summary>msgid = 1053.</summary>
    public class jjc_team_c2s: MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Request carrying auth, a full jjcmember, a 64-bit leaderid and a one-byte type, in that
        /// order on the wire.
        /// </summary>
        public class Data: IMarshal 
        {
            public ushort msgid;    ///<summary>c2s</summary>
            public http_auth auth;
            public jjcmember roleinfo;
            public long leaderid;
            /// <summary>
            /// type is a single byte on the wire, so it ranges from 0 to 255. The default
            /// constructor leaves it at 0.
            /// </summary>
            public byte type;
            public Data()
            {
                msgid = 1053;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                // Allocated here so Unmarshal can read into an existing jjcmember instead of
                // creating one.
                roleinfo = new jjcmember();
                leaderid = 0;
                type = 0;
            }
            public Data(jjcmember roleinfo,long leaderid,byte type)
            {
                msgid = 1053;
                this.auth = NetworkManager.instance.GetHttpAuth(this.msgid);
                this.roleinfo = roleinfo;
                this.leaderid = leaderid;
                this.type = type;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                os.Marshal(this.roleinfo);
                os.Marshal(this.leaderid);
                os.Marshal(this.type);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {


                this.msgid = os.Unmarshal_ushort();
                this.auth.Unmarshal(os);
                this.roleinfo.Unmarshal(os);
                this.leaderid = os.Unmarshal_long();
                // type is the final field read. A change in jjcmember's encoded size therefore
                // shows up as wrong leaderid and type values rather than as an error.
                this.type = os.Unmarshal_byte();
                return os;
            }
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(this.msgid).Append(",");
                s.Append(this.auth).Append(",");
                s.Append(this.roleinfo).Append(",");
                s.Append(this.leaderid).Append(",");
                s.Append(this.type).Append(",");
                s.Append(")");
                return s.ToString();
            }
        } // Data 
        /// <summary>
        /// Must stay equal to the 1053 assigned in both Data constructors, because the static id
        /// and the marshalled msgid describe the same message.
        /// </summary>
        public static readonly ushort MSGID = 1053;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:jjc_team_c2s no handle ");
            }
            
        } // Process

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // The default constructor supplies fresh auth and roleinfo objects, which the
            // following Unmarshal then overwrites in place.
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    } // jjc_team_c2s

}
