/*
 * Defines a nested record with a 32-bit effect id and a 16-bit value, written as uint then ushort
 * with no message id or count of its own. Marshal and Unmarshal work in place on the stream passed
 * in, so they can sit inside another message's encoding, and both return that same stream for
 * chaining.
 */
namespace msg_class
{
    using System;
    using UnityEngine;
    using System.Text;


    public class vipeffectinfo : IMarshal
    {
        #region public Variables
        public uint effectid;
        public ushort effectvalue;
        #endregion public Variables

        public vipeffectinfo()
        {
            effectid = 0;
            effectvalue = 0;
        }
        public vipeffectinfo(uint effectid, ushort effectvalue)
        {
            this.effectid = effectid;
            this.effectvalue = effectvalue;
        }

        /// <summary>
        /// The field order must match Unmarshal: effectid, then effectvalue.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal((uint)effectid);
            os.Marshal((ushort)effectvalue);
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            effectid = os.Unmarshal_uint();
            effectvalue = os.Unmarshal_ushort();
            return os;
        }

        /// <summary>
        /// For example, (7, 3) gives "(7,3,)".
        /// </summary>
        override public String ToString()
        {
            StringBuilder strBld = new StringBuilder();
            strBld.Append('(');
            strBld.Append(effectid).Append(',');
            strBld.Append(effectvalue).Append(',');
            strBld.Append(')');
            return strBld.ToString();
        }
    }
}
