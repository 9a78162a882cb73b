/*
 * Defines protocol 746, a reply carrying a list of bytes. Data encodes the message id, a ushort
 * count and then one byte per entry. Decoding reads the count and appends that many bytes. The
 * outer component implements IProtocol. Marshal and Unmarshal convert between Data and bytes, and
 * Process hands decoded objects to registered listeners or logs a line when none are registered.
 */
namespace msg_class
{
    using System;
    using UnityEngine;
    using System.Collections.Generic;
    using System.Text;


    public class vip_rewards_s2c : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 746;

        public class Data : IMarshal
        {
            public ushort msgid;
            public List<byte> viprewards;

            public Data()
            {
                msgid = 746;
                // The empty list lets Unmarshal append entries directly.
                viprewards = new List<byte>();
            }
            public Data(List<byte> viprewards)
            {
                msgid = 746;

                // The list is stored by reference rather than copied.
                this.viprewards = viprewards;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                // The count is 16 bits, so a list longer than 65535 would not read back with the
                // same length; for example, [1,2] is written as count 2 followed by bytes 1 and 2.
                os.Marshal((ushort)viprewards.Count);
                foreach (byte item in viprewards)
                {
                    os.Marshal((byte)item);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Each step reads one byte; entries are appended, so decoding twice into one Data
                // doubles up the list.
                for (int max_size_viprewards = os.Unmarshal_ushort(); max_size_viprewards > 0; max_size_viprewards--)
                {
                    byte _v_viprewards = os.Unmarshal_byte();
                    viprewards.Add(_v_viprewards);
                }
                return os;
            }

            /// <summary>
            /// For example, entries 1 and 2 give "(746,[1,2,])".
            /// </summary>
            override public String ToString()
            {
                StringBuilder strBld = new StringBuilder();
                strBld.Append('(');
                strBld.Append(msgid).Append(',');
                strBld.Append('[');
                foreach (byte item in viprewards)
                {
                    strBld.Append(item).Append(',');
                }
                strBld.Append(']');
                strBld.Append(')');
                return strBld.ToString();
            }
        }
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
            // The handlers receive the object exactly as passed in, typically the Data returned by
            // Unmarshal.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:vip_rewards_s2c no handle ");
            }
        }
        public byte[] Marshal(System.Object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public System.Object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }

        private event ProtocolDelegate onReciveEvent;

    }
}
