/*
 * Carries server message 741: a VIP level, a charge amount, a start time, a list of vipeffectinfo
 * records and a list of byte rewards. Unmarshal(byte[]) wraps the raw bytes in an OctetsStream and
 * fills a fresh Data. Process then hands that object to the delegates subscribed through
 * AddReciveListener. Marshal(object) runs the same layout in the other direction, so Data.Marshal
 * and Data.Unmarshal must keep the same field order and widths.
 */
namespace msg_class
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;

    public class init_vip_s2c : MonoBehaviour, IProtocol
    {
        /// <summary>
        /// GetMsgId returns this value, but the Data constructors hard-code 741 instead of reading
        /// it, so a change here must be repeated there.
        /// </summary>
        public static readonly ushort MSGID = 741;

        public static ushort GetMsgId()
        {
            return MSGID;
        }

        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// only use by network manager
        /// </summary>
        /// <param name="p"></param>
        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }
        /// <summary>
        /// only use by network manager
        /// </summary>
        /// <param name="p"></param>
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        /// <summary>
        /// Invokes each subscribed delegate in subscription order with the decoded object, and a
        /// delegate added twice runs twice. With no subscriber the message goes no further than a
        /// log line naming the class.
        /// </summary>
        public void Process(object data)
        {
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:" + this.GetType().Name + " no handle ");
            }
        }

        /// <summary>
        /// Expects a Data instance. Any other type throws InvalidCastException at the cast, and
        /// null throws when its Marshal is called.
        /// </summary>
        public byte[] Marshal(object data)
        {

            OctetsStream buffer = new OctetsStream();
            ((Data)data).Marshal(buffer);
            return buffer.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // The parameterless constructor is used so that both lists already exist and are empty
            // before Unmarshal appends to them.
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }

        public class Data : IMarshal
        {
            public Data()
            {
                msgid = 741;
                viplevel = ((byte)(0x0));
                chargegold = ((uint)(0x0));
                start_time = ((uint)(0x0));
                effectlist = new List<vipeffectinfo>();
                viprewards = new List<byte>();
            }

            /// <summary>
            /// Keeps the caller's lists by reference, so changes the caller makes to them before
            /// Marshal change what gets written.
            /// </summary>
            public Data(byte viplevel, uint chargegold, uint start_time, List<vipeffectinfo> effectlist, List<byte> viprewards)
            {
                msgid = 741;
                this.viplevel = viplevel;
                this.chargegold = chargegold;
                this.start_time = start_time;
                this.effectlist = effectlist;
                this.viprewards = viprewards;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                os.Marshal((byte)viplevel);
                os.Marshal((uint)chargegold);
                os.Marshal((uint)start_time);
                // The count is cast to ushort, which keeps only the low 16 bits. With 65,536
                // effects the count written would be 0 while every record is still written, and
                // the reader would fall out of step, so each list must stay at 65,535 entries or
                // fewer.
                os.Marshal((ushort)effectlist.Count);
                foreach (IMarshal _v in effectlist)
                {
                    // Each vipeffectinfo writes itself through IMarshal, so its own layout sits
                    // nested between this count and the rewards count.
                    os.Marshal(_v);
                }
                os.Marshal((ushort)viprewards.Count);
                foreach (byte _v in viprewards)
                {
                    os.Marshal((byte)_v);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // msgid takes whatever value the stream holds and is not compared with MSGID.
                msgid = ((ushort)(os.Unmarshal_ushort()));
                viplevel = ((byte)(os.Unmarshal_byte()));
                chargegold = ((uint)(os.Unmarshal_uint()));
                start_time = ((uint)(os.Unmarshal_uint()));
                // The count is read once as the loop's start value, and a count of 0 skips the
                // loop. Entries are appended, so running Unmarshal twice on one instance doubles
                // both lists.
                for (int _c = os.Unmarshal_ushort(); _c > 0; --_c)
                {
                    vipeffectinfo _v;
                    _v = new vipeffectinfo();
                    _v.Unmarshal(os);
                    effectlist.Add(_v);
                }
                for (int _c = os.Unmarshal_ushort(); _c > 0; --_c)
                {
                    byte _v;
                    _v = ((byte)(os.Unmarshal_byte()));
                    viprewards.Add(_v);
                }
                return os;
            }

            /// <summary>
            /// Example: level 3, gold 100, time 0, no effects and rewards {1,2} give
            /// (741,3,100,0,[][1,2,]). A closing bracket is not followed by a comma, but every
            /// scalar is.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.viplevel).Append(",");
                sb.Append(this.chargegold).Append(",");
                sb.Append(this.start_time).Append(",");
                sb.Append("[");
                foreach (vipeffectinfo _v in this.effectlist)
                {
                    sb.Append(_v).Append(",");
                }
                sb.Append("]");
                sb.Append("[");
                foreach (byte _v in this.viprewards)
                {
                    sb.Append(_v).Append(",");
                }
                sb.Append("]");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public byte viplevel;
            public uint chargegold;
            public uint start_time;
            public List<vipeffectinfo> effectlist;
            public List<byte> viprewards;
        }
    }

}
