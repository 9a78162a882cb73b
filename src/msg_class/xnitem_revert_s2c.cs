/*
 * Defines protocol 1042, a reply carrying a list of awarditem records. Data encodes the message
 * id, a ushort count and then each item in list order. Decoding reads the count and appends that
 * many freshly decoded items. The outer component implements IProtocol. Marshal and Unmarshal
 * convert between Data and bytes, and Process hands decoded objects to registered listeners or
 * logs a line when none are registered.
 */
namespace msg_class
{
    using System;
    using UnityEngine;
    using System.Collections.Generic;
    using System.Text;


    public class xnitem_revert_s2c : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 1042;

        public class Data : IMarshal
        {
            public ushort msgid;
            public List<awarditem> itemlist;

            public Data()
            {
                msgid = 1042;
                // The empty list lets Unmarshal append items directly.
                itemlist = new List<awarditem>();
            }
            public Data(List<awarditem> itemlist)
            {
                msgid = 1042;

                // The list is kept by reference; Marshal requires it to be non-null.
                this.itemlist = itemlist;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                // The count is 16 bits, so at most 65535 items round-trip intact.
                os.Marshal((ushort)itemlist.Count);
                foreach (awarditem item in itemlist)
                {
                    os.Marshal((IMarshal)item);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // For example, a count of 3 decodes three awarditem records one after another;
                // items are appended, so reusing a Data object adds to its earlier items.
                for (int max_size_itemlist = os.Unmarshal_ushort(); max_size_itemlist > 0; max_size_itemlist--)
                {
                    awarditem _v_itemlist = new awarditem();
                    _v_itemlist.Unmarshal(os);
                    itemlist.Add(_v_itemlist);
                }
                return os;
            }

            /// <summary>
            /// For example, an empty list gives "(1042,[])".
            /// </summary>
            override public String ToString()
            {
                StringBuilder strBld = new StringBuilder();
                strBld.Append('(');
                strBld.Append(msgid).Append(',');
                strBld.Append('[');
                foreach (awarditem item in itemlist)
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
            // Each registered handler receives the same object.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:xnitem_revert_s2c no handle ");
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
