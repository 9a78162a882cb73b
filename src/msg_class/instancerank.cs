/*
 * Holds a chapter id, an instance id and a score, and Marshal and Unmarshal move them through an
 * OctetsStream in a fixed order.
 */
using System.Text;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
namespace msg_class{
    public class instancerank : IMarshal
    {
        public UInt16 chapterid;
        public UInt32 instanceid;
        public UInt32 score;
        public instancerank()
        {
            chapterid = 0;
            instanceid = 0;
            score = 0;
        }

        public instancerank(UInt16 chapterid,UInt32 instanceid,UInt32 score)
        {
            this.chapterid = chapterid;
            this.instanceid = instanceid;
            this.score = score;
        }


        /// <summary>
        /// Writes chapterid as a 16-bit value, then instanceid and score as 32-bit values, the
        /// sequence Unmarshal reads back.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(chapterid);
            os.Marshal(instanceid);
            os.Marshal(score);
            return os;
        }

        /// <summary>
        /// Reads ushort, uint, uint. Swapping any two reads would misassign the fields.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {
            chapterid = os.Unmarshal_ushort();
            instanceid = os.Unmarshal_uint();
            score = os.Unmarshal_uint();
            return os;
        }

        /// <summary>
        /// For example, chapter 2, instance 105 and score 900 print (2,105,900,).
        /// </summary>
        public override string ToString()
        {
            StringBuilder bs = new StringBuilder();
            bs.Append('(');
            bs.Append(chapterid).Append(',');
            bs.Append(instanceid).Append(',');
            bs.Append(score).Append(',');
            bs.Append(')');
            return bs.ToString();
        }
    }
} // end of namespace msg_class
