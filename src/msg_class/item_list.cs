/*
 * Pairs a slot with a number, both signed 32-bit, and writes and reads them through an
 * OctetsStream in that order.
 */
using System.Text;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
namespace msg_class{
    public class item_list : IMarshal
    {
        public Int32 slot;
        public Int32 num;
        public item_list()
        {
            slot = 0;
            num = 0;
        }

        public item_list(Int32 slot,Int32 num)
        {
            this.slot = slot;
            this.num = num;
        }


        /// <summary>
        /// Writes slot then num as int values. Unmarshal reads two ints in the same order, so
        /// negative values survive the round trip.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(slot);
            os.Marshal(num);
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            slot = os.Unmarshal_int();
            num = os.Unmarshal_int();
            return os;
        }

        /// <summary>
        /// For example, slot 4 and num 10 print (4,10,).
        /// </summary>
        public override string ToString()
        {
            StringBuilder bs = new StringBuilder();
            bs.Append('(');
            bs.Append(slot).Append(',');
            bs.Append(num).Append(',');
            bs.Append(')');
            return bs.ToString();
        }
    }
} // end of namespace msg_class
