/*
 * Defines protocol 578, whose payload is a list of items followed by three uint totals named
 * money, hero and exp. Marshal(object) writes msgid, the list length as a ushort, each item
 * through its own Marshal, and then the three totals. Unmarshal(byte[]) starts from a Data with an
 * empty list, reads the length prefix, appends that many decoded items, and reads the totals last.
 * No auth block is carried. Process forwards the decoded object to listeners added with
 * AddReciveListener, and logs through NGUIDebug when the event has none.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace msg_class {
    public class quick_challenge_s2c: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 578;
        public class Data: IMarshal {
            public ushort msgid;
            /// <summary>
            /// The field has the same name as its element type, so the methods use this.items to
            /// refer to the field explicitly.
            /// </summary>
            public List<items> items;
            public uint money;
            public uint hero;
            public uint exp;
            public Data()
            {	msgid = 578;
                this.items = new List<items>();
                money = 0;
                hero = 0;
                exp = 0;
            }
            public Data(List<items> items, uint money, uint hero, uint exp)
            {	msgid = 578;
                // The caller's list is stored by reference rather than copied.
                this.items = items;
                this.money = money;
                this.hero = hero;
                this.exp = exp;
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                // The ushort prefix comes before the entries and the totals follow them, so a
                // reader can only find money after consuming every item.
                os.Marshal((ushort)this.items.Count);
                foreach (var v in this.items) {
                    os.Marshal(v);
                }
                os.Marshal(money);
                os.Marshal(hero);
                os.Marshal(exp);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                // Items are appended to the existing list, so this relies on the empty list
                // created by the parameterless constructor. A count of 0 moves straight on to
                // money.
                for(int count = os.Unmarshal_ushort(); count > 0; count--) {
                    items item = new items();
                    item.Unmarshal(os);
                    this.items.Add(item);
                }
                money = os.Unmarshal_uint();
                hero = os.Unmarshal_uint();
                exp = os.Unmarshal_uint();
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append('[');
                foreach (var v in this.items) {
                    sb.Append(v).Append(',');
                }
                // There is no comma after the closing bracket, so an empty list with totals 10, 0,
                // 5 renders as "(578,[]10,0,5,)".
                sb.Append(']');
                sb.Append(money).Append(',');
                sb.Append(hero).Append(',');
                sb.Append(exp).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }public static ushort GetMsgId() {
            return MSGID;
        }event ProtocolDelegate onReciveEvent;
        public void AddReciveListener(ProtocolDelegate p) {
            onReciveEvent += p;
        }
        public void RemoveReciveListener(ProtocolDelegate p) {
            onReciveEvent -= p;
        }
        public void Process(object data) {
            if(onReciveEvent != null) {
                onReciveEvent(data);
            }
            else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:quick_challenge_s2c no handle ");
            }
        }
        public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            Data rpcdata = (Data)data;
            return rpcdata.Marshal(os).GetBytes();
        }
        public object Unmarshal(byte[] stream) {
            Data rpcdata = new Data();
            rpcdata.Unmarshal(new OctetsStream(new Octets(stream)));
            return rpcdata;
        }
    }
}
