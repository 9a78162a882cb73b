/*
 * Defines protocol 803, a reply carrying a name, an int total and a list of view_hero records.
 * Data encodes the message id, name and total, then the hero count as a ushort followed by each
 * hero in list order. Decoding reads the count and then that many heroes. The outer component
 * implements IProtocol. Marshal and Unmarshal convert between Data and bytes, and Process hands
 * decoded objects to registered listeners or logs a line when none are registered.
 */
namespace msg_class
{
    using System;
    using UnityEngine;
    using System.Collections.Generic;
    using System.Text;


    public class view_role_s2c : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 803;

        public class Data : IMarshal
        {
            public ushort msgid;
            public string name;
            public int allfight;
            public List<view_hero> heros;

            public Data()
            {
                msgid = 803;
                name = string.Empty;
                allfight = 0;
                // The empty list lets Unmarshal append heroes straight away.
                heros = new List<view_hero>();
            }
            public Data(string name, int allfight, List<view_hero> heros)
            {
                msgid = 803;

                this.name = name;
                this.allfight = allfight;
                // The list is stored by reference, so later changes to the caller's list show up
                // here.
                this.heros = heros;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                os.Marshal((string)name);
                os.Marshal((int)allfight);
                // The count is written as 16 bits, so the list must hold at most 65535 heroes for
                // the reader to get the same number back.
                os.Marshal((ushort)heros.Count);
                foreach (view_hero item in heros)
                {
                    os.Marshal((IMarshal)item);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                name = os.Unmarshal_string();
                allfight = os.Unmarshal_int();
                // The count is read once, then one view_hero is decoded per step; for example, a
                // count of 2 reads two hero records in order. Heroes are appended, so decoding
                // twice into the same Data adds to the earlier list.
                for (int max_size_heros = os.Unmarshal_ushort(); max_size_heros > 0; max_size_heros--)
                {
                    view_hero _v_heros = new view_hero();
                    _v_heros.Unmarshal(os);
                    heros.Add(_v_heros);
                }
                return os;
            }

            /// <summary>
            /// For example, name "a", allfight 10 and no heroes give "(803,a,10,[])".
            /// </summary>
            override public String ToString()
            {
                StringBuilder strBld = new StringBuilder();
                strBld.Append('(');
                strBld.Append(msgid).Append(',');
                strBld.Append(name).Append(',');
                strBld.Append(allfight).Append(',');
                strBld.Append('[');
                foreach (view_hero item in heros)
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
            // The data passed in is expected to be the Data produced by Unmarshal.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:view_role_s2c no handle ");
            }
        }
        public byte[] Marshal(System.Object data)
        {
            // Marshal needs heros to be non-null, because its Count is read.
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
