/*
 * Pairs an item prototype id with a count and moves both through an OctetsStream as two uint
 * values in a fixed order.
 */
using System.Text;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
namespace msg_class{
    public class item : IMarshal
    {
        public UInt32 item_protoid;
        public UInt32 item_num;
        public item()
        {
            item_protoid = 0;
            item_num = 0;
        }

        public item(UInt32 item_protoid,UInt32 item_num)
        {
            this.item_protoid = item_protoid;
            this.item_num = item_num;
        }


        /// <summary>
        /// Writes item_protoid then item_num, and Unmarshal reads them back in this order.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(item_protoid);
            os.Marshal(item_num);
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            item_protoid = os.Unmarshal_uint();
            item_num = os.Unmarshal_uint();
            return os;
        }

        /// <summary>
        /// For example, prototype 3001 with count 5 prints (3001,5,).
        /// </summary>
        public override string ToString()
        {
            StringBuilder bs = new StringBuilder();
            bs.Append('(');
            bs.Append(item_protoid).Append(',');
            bs.Append(item_num).Append(',');
            bs.Append(')');
            return bs.ToString();
        }
    }
} // end of namespace msg_class
