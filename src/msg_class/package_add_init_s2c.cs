/*
 * Defines protocol 1001, whose payload is a list of package_add entries. Marshal(object) writes
 * msgid, then the list length as a ushort, then each entry through its own Marshal.
 * Unmarshal(byte[]) starts from a Data with an empty list, reads the length prefix and appends
 * that many entries decoded one by one. No auth is carried. Listeners added with AddReciveListener
 * receive the decoded object from Process, which logs through NGUIDebug when none is registered.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace msg_class {
    public class package_add_init_s2c: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 1001;
        public class Data: IMarshal {
            public ushort msgid;
            public List<package_add> add_list;
            public Data()
            {	msgid = 1001;
                add_list = new List<package_add>();
            }
            public Data(List<package_add> add_list)
            {	msgid = 1001;
                // The caller's list is stored by reference, so later changes to it show up in what
                // Marshal writes.
                this.add_list = add_list;
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                // The length prefix tells Unmarshal how many entries follow. A list of 3 entries
                // writes 1001, then 3, then three pageid/add_num pairs.
                os.Marshal((ushort)add_list.Count);
                foreach (var v in add_list) {
                    os.Marshal(v);
                }
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                // Entries are appended to add_list rather than replacing it, so this relies on the
                // empty list from the parameterless constructor. A count of 0 leaves the list
                // empty.
                for(int count = os.Unmarshal_ushort(); count > 0; count--) {
                    package_add item = new package_add();
                    item.Unmarshal(os);
                    add_list.Add(item);
                }
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append('[');
                foreach (var v in add_list) {
                    sb.Append(v).Append(',');
                }
            // Entries sit inside brackets each followed by a comma. Two entries render as
            // "(1001,[(1,2,),(3,4,),])".
            sb.Append(']');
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:package_add_init_s2c no handle ");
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
