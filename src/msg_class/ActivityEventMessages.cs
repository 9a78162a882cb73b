/*
 * Defines wire messages for several activity features. Each protocol class pairs a fixed message
 * id with a nested Data payload, and that payload writes and reads its fields in one fixed order
 * through OctetsStream. The protocol object turns a Data into bytes by casting the object it is
 * given, and turns bytes back into a fresh Data wrapped in Octets. Process hands decoded payloads
 * to the registered listeners. act_ip_state is a nested record that the init messages reuse,
 * carrying count-prefixed lists of ins_ip_state and ins_ip_score. Client-to-server payloads also
 * carry an http_auth fetched from NetworkManager when built, so constructing one, even just to
 * decode, calls that singleton.
 */
using System.Collections.Generic;

namespace msg_class
{
    /// <summary>
    /// A record with no message id of its own; it is written inside the state_list of both init
    /// messages below through the IMarshal overload of os.Marshal, so its field order is part of
    /// their wire layout too.
    /// </summary>
    public class act_ip_state : IMarshal
    {
        public ushort actid;
        /// <summary>
        /// Written after actid with a ushort count prefix. Unmarshal appends to this list, so it
        /// must be non-null, and it should be empty before decoding or old entries stay in front of
        /// the decoded ones.
        /// </summary>
        public List<ins_ip_state> times;
        /// <summary>
        /// Written straight after the times records with its own ushort count prefix, under the
        /// same non-null and empty-before-decode rules as times.
        /// </summary>
        public List<ins_ip_score> score;
        public ushort buy_times;
        public ushort rank_no;
        /// <summary>
        /// Starts both lists empty and non-null so that Unmarshal can append to them at once; the
        /// init messages' Unmarshal builds elements with this constructor for that reason.
        /// </summary>
        public act_ip_state()
        {
            actid = 0;
            times = new List<ins_ip_state>();
            score = new List<ins_ip_score>();
            buy_times = 0;
            rank_no = 0;
        }
        /// <summary>
        /// Keeps the caller's list references rather than copying them, so later changes to those
        /// lists show up in what Marshal writes. A null list makes Marshal throw when it reads
        /// Count.
        /// </summary>
        public act_ip_state(ushort actid, List<ins_ip_state> times, List<ins_ip_score> score, ushort buy_times, ushort rank_no)
        {
            this.actid = actid;
            this.times = times;
            this.score = score;
            this.buy_times = buy_times;
            this.rank_no = rank_no;
        }
        /// <summary>
        /// Wire order is actid, times count, each times record, score count, each score record,
        /// buy_times, rank_no. Unmarshal reads in exactly this order, so moving a field in one
        /// method without the other shifts every field that follows.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.actid);
            // The count is cast to ushort, so the list must hold at most 65535 entries for the
            // written count to match the number of records that follow it.
            os.Marshal((ushort)this.times.Count);
            foreach (ins_ip_state refstruct_time in this.times)
            {
                // The cast selects the os.Marshal overload that takes IMarshal rather than one of
                // the primitive overloads.
                os.Marshal((IMarshal)refstruct_time);
            }
            os.Marshal((ushort)this.score.Count);
            foreach (ins_ip_score refstruct_score in this.score)
            {
                os.Marshal((IMarshal)refstruct_score);
            }
            os.Marshal(this.buy_times);
            os.Marshal(this.rank_no);
            return os;
        }

        /// <summary>
        /// Mirrors Marshal field for field and returns the same stream, so a caller can keep
        /// reading whatever follows this record. Entries are appended to the current lists and
        /// nothing is cleared first.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.actid = os.Unmarshal_ushort();
            // Counts down from the count on the wire. A count of 0 skips the body; a count of 3
            // runs it three times and reads three ins_ip_state records back to back.
            for (ushort length = os.Unmarshal_ushort(); length > 0; --length)
            {
                // A new element is built on each pass, so every list entry is a separate object
                // filled by its own Unmarshal.
                ins_ip_state refstruct_time = new ins_ip_state();
                refstruct_time.Unmarshal(os);
                this.times.Add(refstruct_time);
            }

            // The score count can be read only after every times record has been consumed, because
            // counts and records share one sequential stream.
            for (ushort length = os.Unmarshal_ushort(); length > 0; --length)
            {
                ins_ip_score refstruct_score = new ins_ip_score();
                refstruct_score.Unmarshal(os);
                this.score.Add(refstruct_score);
            }
            // These two trailing fields come after both lists, so a wrong count above misplaces
            // them.
            this.buy_times = os.Unmarshal_ushort();
            this.rank_no = os.Unmarshal_ushort();
            return os;
        }

        /// <summary>
        /// Example: actid 7, both lists empty, buy_times 2, rank_no 1 gives "(7,[][]2,1,)". No
        /// comma follows a closing bracket, so the two lists sit next to each other, and each list
        /// element is followed by a comma.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append('(');
            sb.Append(this.actid).Append(',');
            sb.Append('[');
            foreach (ins_ip_state refstruct_time in this.times)
            {
                sb.Append(refstruct_time).Append(',');
            }
            sb.Append(']');
            sb.Append('[');
            foreach (ins_ip_score refstruct_score in this.score)
            {
                sb.Append(refstruct_score).Append(',');
            }
            sb.Append(']');
            sb.Append(this.buy_times).Append(',');
            sb.Append(this.rank_no).Append(',');
            // A comma is left before the closing parenthesis. The text is for logging, and nothing
            // shown parses it back.
            sb.Append(')');
            return sb.ToString();
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 1503 with an auth block, an actid and an instanceid. The class is a Unity
    /// MonoBehaviour that also implements IProtocol.
    /// </summary>
    public class actbigrday_buy_times_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 1503 set in both Data constructors below; changing one without
        /// the others makes GetMsgId and the payload's msgid disagree.
        /// </summary>
        public static readonly ushort MSGID = 1503;
        /// <summary>
        /// Private, so handlers can subscribe only through AddReciveListener and
        /// RemoveReciveListener.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// Adding the same delegate twice makes it run twice on each Process.
        /// </summary>
        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }
        /// <summary>
        /// Under C# delegate rules this drops one occurrence of the delegate, and it does nothing
        /// if the delegate was never added.
        /// </summary>
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }
        /// <summary>
        /// The null check is needed because an event with no subscribers is null; invoking it would
        /// throw. Listeners run synchronously in the order they were added, and an exception in one
        /// stops the ones after it.
        /// </summary>
        public void Process(object data)
        {
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                // With no listener the payload is logged as unhandled and then dropped.
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actbigrday_buy_times_c2s no handle ");
            }
        }
        /// <summary>
        /// The argument must be this class's Data; any other type throws InvalidCastException
        /// before anything is written.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actbigrday_buy_times_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        /// <summary>
        /// Always builds a fresh Data, so the lists or fields of an earlier decode never leak into
        /// this one. Building it runs the constructor, which also fetches auth.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            actbigrday_buy_times_c2s.Data data = new actbigrday_buy_times_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        /// <summary>
        /// Wire order is msgid, auth, actid, instanceid.
        /// </summary>
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort actid;
            public uint instanceid;
            public Data()
            {
                // msgid is set before GetHttpAuth runs because the lookup takes this.msgid as its
                // argument; swapping the two lines would pass 0.
                this.msgid = 1503;
                // Each Data gets its auth object from the NetworkManager singleton, keyed by this
                // message id.
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.actid = (ushort)0;
                this.instanceid = 0U;
            }
            /// <summary>
            /// Same order as the default constructor: msgid first, then the auth lookup, then the
            /// caller's values.
            /// </summary>
            public Data(ushort actid, uint instanceid)
            {
                this.msgid = 1503;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.actid = actid;
                this.instanceid = instanceid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // auth is written as a nested IMarshal block between msgid and actid, so its
                // length decides where actid starts.
                os.Marshal((IMarshal)this.auth);
                os.Marshal(this.actid);
                os.Marshal(this.instanceid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // msgid is taken from the stream as it stands and is not compared with 1503.
                this.msgid = os.Unmarshal_ushort();
                // Fills the auth object the constructor produced in place instead of creating a
                // new one, so decoding depends on that constructor-time object being present.
                this.auth.Unmarshal(os);
                this.actid = os.Unmarshal_ushort();
                this.instanceid = os.Unmarshal_uint();
                return os;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                // The auth block appears in the log through its own ToString.
                sb.Append(this.auth).Append(',');
                sb.Append(this.actid).Append(',');
                sb.Append(this.instanceid).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 1504. The payload holds actid, buy_times, instanceid and a one-byte times
    /// count, and has no auth block.
    /// </summary>
    public class actbigrday_buy_times_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 1504 in both Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 1504;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                // An unhandled payload is logged by class name and dropped.
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actbigrday_buy_times_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actbigrday_buy_times_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            // A fresh Data per call; since this payload has no auth field, decoding it does not
            // touch NetworkManager.
            actbigrday_buy_times_s2c.Data data = new actbigrday_buy_times_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort actid;
            public ushort buy_times;
            public uint instanceid;
            /// <summary>
            /// A byte, so its range is 0 to 255 both in memory and on the wire.
            /// </summary>
            public byte times;
            public Data()
            {
                this.msgid = 1504;
                this.actid = (ushort)0;
                this.buy_times = (ushort)0;
                this.instanceid = 0U;
                this.times = (byte)0;
            }
            public Data(ushort actid, ushort buy_times, uint instanceid, byte times)
            {
                this.msgid = 1504;
                this.actid = actid;
                this.buy_times = buy_times;
                this.instanceid = instanceid;
                this.times = times;
            }
            /// <summary>
            /// Wire order is msgid, actid, buy_times, instanceid, times, the same order as the
            /// constructor's parameters after msgid.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.actid);
                os.Marshal(this.buy_times);
                os.Marshal(this.instanceid);
                os.Marshal(this.times);
                return os;
            }

            /// <summary>
            /// Reads the same five fields in the same order. The uint and byte readers must match
            /// the field types used in Marshal, or the bytes after them shift.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.actid = os.Unmarshal_ushort();
                this.buy_times = os.Unmarshal_ushort();
                this.instanceid = os.Unmarshal_uint();
                this.times = os.Unmarshal_byte();
                return os;
            }

            /// <summary>
            /// Example: actid 3, buy_times 1, instanceid 40, times 2 gives "(1504,3,1,40,2,)".
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.actid).Append(',');
                sb.Append(this.buy_times).Append(',');
                sb.Append(this.instanceid).Append(',');
                sb.Append(this.times).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 1505 with nothing but its msgid; the message's arrival is itself the
    /// whole content.
    /// </summary>
    public class actbigrday_clear_rank_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 1505 in the Data constructor.
        /// </summary>
        public static readonly ushort MSGID = 1505;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actbigrday_clear_rank_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actbigrday_clear_rank_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actbigrday_clear_rank_s2c.Data data = new actbigrday_clear_rank_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        /// <summary>
        /// The only field is msgid, so there is no constructor that takes parameters.
        /// </summary>
        public class Data : IMarshal
        {
            public ushort msgid;
            public Data()
            {
                this.msgid = 1505;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // Reads only the msgid; any further bytes in the buffer are left unread.
                this.msgid = os.Unmarshal_ushort();
                return os;
            }

            /// <summary>
            /// Always yields "(1505,)" for a payload built by this constructor.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 1501 with a count-prefixed list of act_ip_state records.
    /// </summary>
    public class actbigrday_init_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 1501 in both Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 1501;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actbigrday_init_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actbigrday_init_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actbigrday_init_s2c.Data data = new actbigrday_init_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public List<act_ip_state> state_list;
            public Data()
            {
                this.msgid = 1501;
                // An empty, non-null list, so Unmarshal can append straight away.
                this.state_list = new List<act_ip_state>();
            }
            /// <summary>
            /// Keeps the caller's list reference; a null list makes Marshal throw when it reads
            /// Count.
            /// </summary>
            public Data(List<act_ip_state> state_list)
            {
                this.msgid = 1501;
                this.state_list = state_list;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // The ushort cast limits the list to 65535 states for the count to stay accurate.
                // Each state then writes its own nested counts.
                os.Marshal((ushort)this.state_list.Count);
                foreach (act_ip_state refstruct_state_list in this.state_list)
                {
                    os.Marshal((IMarshal)refstruct_state_list);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Each pass builds an act_ip_state, whose Unmarshal reads its two nested
                // count-prefixed lists before the loop moves on, so one outer count can take in
                // many inner records.
                for (ushort length = os.Unmarshal_ushort(); length > 0; --length)
                {
                    act_ip_state refstruct_state_list = new act_ip_state();
                    refstruct_state_list.Unmarshal(os);
                    this.state_list.Add(refstruct_state_list);
                }
                return os;
            }

            /// <summary>
            /// Example: one state with actid 7, empty lists and zero counters gives
            /// "(1501,[(7,[][]0,0,),])".
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append('[');
                foreach (act_ip_state refstruct_state_list in this.state_list)
                {
                    sb.Append(refstruct_state_list).Append(',');
                }
                sb.Append(']');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 1502 with actid, instanceid and times. The layout is the 1504 reply
    /// without buy_times.
    /// </summary>
    public class actbigrday_update_state_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 1502 in both Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 1502;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actbigrday_update_state_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actbigrday_update_state_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actbigrday_update_state_s2c.Data data = new actbigrday_update_state_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort actid;
            public uint instanceid;
            public byte times;
            public Data()
            {
                this.msgid = 1502;
                this.actid = (ushort)0;
                this.instanceid = 0U;
                this.times = (byte)0;
            }
            public Data(ushort actid, uint instanceid, byte times)
            {
                this.msgid = 1502;
                this.actid = actid;
                this.instanceid = instanceid;
                this.times = times;
            }
            /// <summary>
            /// Wire order is msgid, actid, instanceid, times; Unmarshal below follows it exactly.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.actid);
                os.Marshal(this.instanceid);
                os.Marshal(this.times);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.actid = os.Unmarshal_ushort();
                this.instanceid = os.Unmarshal_uint();
                // times is one unsigned byte, from 0 to 255.
                this.times = os.Unmarshal_byte();
                return os;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.actid).Append(',');
                sb.Append(this.instanceid).Append(',');
                sb.Append(this.times).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 993. The payload is built exactly like the 1503 request (msgid, auth,
    /// actid, instanceid); only the ids differ.
    /// </summary>
    public class actchapt_buy_times_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 993 in both Data constructors; the auth lookup is keyed by that
        /// literal too.
        /// </summary>
        public static readonly ushort MSGID = 993;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                // An unhandled payload is logged by class name and dropped.
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actchapt_buy_times_c2s no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actchapt_buy_times_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actchapt_buy_times_c2s.Data data = new actchapt_buy_times_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort actid;
            public uint instanceid;
            public Data()
            {
                // msgid has to be set before the auth lookup, which takes it as its argument.
                this.msgid = 993;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.actid = (ushort)0;
                this.instanceid = 0U;
            }
            public Data(ushort actid, uint instanceid)
            {
                this.msgid = 993;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.actid = actid;
                this.instanceid = instanceid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // auth sits between msgid and actid on the wire, so its length decides where actid
                // starts.
                os.Marshal((IMarshal)this.auth);
                os.Marshal(this.actid);
                os.Marshal(this.instanceid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Fills the constructor's auth object in place rather than replacing it.
                this.auth.Unmarshal(os);
                this.actid = os.Unmarshal_ushort();
                this.instanceid = os.Unmarshal_uint();
                return os;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.auth).Append(',');
                sb.Append(this.actid).Append(',');
                sb.Append(this.instanceid).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 994 with the same five-field layout as the 1504 reply: msgid, actid,
    /// buy_times, instanceid, times.
    /// </summary>
    public class actchapt_buy_times_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 994 in both Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 994;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actchapt_buy_times_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actchapt_buy_times_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actchapt_buy_times_s2c.Data data = new actchapt_buy_times_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort actid;
            public ushort buy_times;
            public uint instanceid;
            public byte times;
            public Data()
            {
                this.msgid = 994;
                this.actid = (ushort)0;
                this.buy_times = (ushort)0;
                this.instanceid = 0U;
                this.times = (byte)0;
            }
            public Data(ushort actid, ushort buy_times, uint instanceid, byte times)
            {
                this.msgid = 994;
                this.actid = actid;
                this.buy_times = buy_times;
                this.instanceid = instanceid;
                this.times = times;
            }
            /// <summary>
            /// Field order and types must stay in step with Unmarshal below: ushort, ushort,
            /// ushort, uint, byte.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.actid);
                os.Marshal(this.buy_times);
                os.Marshal(this.instanceid);
                os.Marshal(this.times);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.actid = os.Unmarshal_ushort();
                this.buy_times = os.Unmarshal_ushort();
                this.instanceid = os.Unmarshal_uint();
                this.times = os.Unmarshal_byte();
                return os;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.actid).Append(',');
                sb.Append(this.buy_times).Append(',');
                sb.Append(this.instanceid).Append(',');
                sb.Append(this.times).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 995; as with 1505, the payload holds only the msgid.
    /// </summary>
    public class actchapt_clear_rank_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 995 in the Data constructor.
        /// </summary>
        public static readonly ushort MSGID = 995;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actchapt_clear_rank_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actchapt_clear_rank_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actchapt_clear_rank_s2c.Data data = new actchapt_clear_rank_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public Data()
            {
                this.msgid = 995;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // Reads only the msgid and leaves any remaining bytes unread.
                this.msgid = os.Unmarshal_ushort();
                return os;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 991 with a count-prefixed list of act_ip_state, the same layout as the
    /// 1501 init message.
    /// </summary>
    public class actchapt_init_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 991 in both Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 991;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actchapt_init_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actchapt_init_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actchapt_init_s2c.Data data = new actchapt_init_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public List<act_ip_state> state_list;
            public Data()
            {
                this.msgid = 991;
                this.state_list = new List<act_ip_state>();
            }
            public Data(List<act_ip_state> state_list)
            {
                this.msgid = 991;
                this.state_list = state_list;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // The count is cast to ushort, so at most 65535 states can be sent with a matching
                // count.
                os.Marshal((ushort)this.state_list.Count);
                foreach (act_ip_state refstruct_state_list in this.state_list)
                {
                    os.Marshal((IMarshal)refstruct_state_list);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Counts down from the wire count; 0 leaves state_list as it was, and 2 decodes
                // two complete nested states one after the other.
                for (ushort length = os.Unmarshal_ushort(); length > 0; --length)
                {
                    act_ip_state refstruct_state_list = new act_ip_state();
                    refstruct_state_list.Unmarshal(os);
                    // Appends, so a reused Data would keep its earlier states; the protocol
                    // Unmarshal avoids that by creating a fresh Data.
                    this.state_list.Add(refstruct_state_list);
                }
                return os;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append('[');
                foreach (act_ip_state refstruct_state_list in this.state_list)
                {
                    sb.Append(refstruct_state_list).Append(',');
                }
                sb.Append(']');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 992 with actid, instanceid and times, the same layout as the 1502 update.
    /// </summary>
    public class actchapt_update_state_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 992 in both Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 992;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actchapt_update_state_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actchapt_update_state_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actchapt_update_state_s2c.Data data = new actchapt_update_state_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort actid;
            public uint instanceid;
            public byte times;
            public Data()
            {
                this.msgid = 992;
                this.actid = (ushort)0;
                this.instanceid = 0U;
                this.times = (byte)0;
            }
            public Data(ushort actid, uint instanceid, byte times)
            {
                this.msgid = 992;
                this.actid = actid;
                this.instanceid = instanceid;
                this.times = times;
            }
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.actid);
                os.Marshal(this.instanceid);
                os.Marshal(this.times);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // msgid is read as it stands and is not compared with 992.
                this.msgid = os.Unmarshal_ushort();
                this.actid = os.Unmarshal_ushort();
                this.instanceid = os.Unmarshal_uint();
                this.times = os.Unmarshal_byte();
                return os;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.actid).Append(',');
                sb.Append(this.instanceid).Append(',');
                sb.Append(this.times).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 955 with an auth block and actist_type; unlike the other buy requests it
    /// has no actid or instanceid.
    /// </summary>
    public class actinstance_buy_times_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 955 in both Data constructors; the auth lookup also uses it.
        /// </summary>
        public static readonly ushort MSGID = 955;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                // An unhandled payload is logged by class name and dropped.
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actinstance_buy_times_c2s no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actinstance_buy_times_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actinstance_buy_times_c2s.Data data = new actinstance_buy_times_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort actist_type;
            public Data()
            {
                this.msgid = 955;
                // Fetched after msgid is set, so the auth lookup gets 955.
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.actist_type = (ushort)0;
            }
            public Data(ushort actist_type)
            {
                this.msgid = 955;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.actist_type = actist_type;
            }
            /// <summary>
            /// Wire order is msgid, auth, actist_type.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal((IMarshal)this.auth);
                os.Marshal(this.actist_type);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Fills the constructor's auth object in place before actist_type is read.
                this.auth.Unmarshal(os);
                this.actist_type = os.Unmarshal_ushort();
                return os;
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.auth).Append(',');
                sb.Append(this.actist_type).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
namespace msg_class
{
    /// <summary>
    /// Carries message id 956 with actist_type and a signed one-byte used_times.
    /// </summary>
    public class actinstance_buy_times_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the literal 956 in both Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 956;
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
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:actinstance_buy_times_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((actinstance_buy_times_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            actinstance_buy_times_s2c.Data data = new actinstance_buy_times_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return (object)data;
        }
        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort actist_type;
            /// <summary>
            /// An sbyte, so its range is -128 to 127, unlike the unsigned times fields in the other
            /// replies.
            /// </summary>
            public sbyte used_times;
            public Data()
            {
                this.msgid = 956;
                this.actist_type = (ushort)0;
                this.used_times = (sbyte)0;
            }
            public Data(ushort actist_type, sbyte used_times)
            {
                this.msgid = 956;
                this.actist_type = actist_type;
                this.used_times = used_times;
            }
            /// <summary>
            /// Wire order is msgid, actist_type, used_times; the sbyte overload writes one signed
            /// byte.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.actist_type);
                os.Marshal(this.used_times);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.actist_type = os.Unmarshal_ushort();
                // Must be read with the sbyte reader to match Marshal; reading it as a byte would
                // turn negative values into numbers from 128 to 255.
                this.used_times = os.Unmarshal_sbyte();
                return os;
            }

            /// <summary>
            /// Example: actist_type 4 and used_times 1 give "(956,4,1,)".
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.actist_type).Append(',');
                sb.Append(this.used_times).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
