/*
 * Holds one item's full state, made of fixed numeric fields and three variable-length lists
 * (lefttime_s, attrs and random). Marshal writes the fields in declaration order, and each list
 * goes out as a 16-bit count followed by its entries. Unmarshal reads the same sequence and
 * appends to the lists, so it expects the empty lists the default constructor creates.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
namespace msg_class{
    public class itemdata : IMarshal
    {
        public Int64 itemid;
        public Int32 protoid;
        public Int32 num;
        public Int32 slot;
        public Int16 level;
        /// <summary>
        /// Each entry is a signed 32-bit value, written after a 16-bit count.
        /// </summary>
        public List<Int32> lefttime_s;
        public List<kv> attrs;
        /// <summary>
        /// Unsigned 64-bit, while itemid is signed 64-bit. Each is written and read with its own
        /// overload.
        /// </summary>
        public UInt64 heroid;
        public Int32 eatexp;
        public Int16 weapon_slot;
        public List<kv> random;
        public itemdata()
        {
            itemid = 0;
            protoid = 0;
            num = 0;
            slot = 0;
            level = 0;
            lefttime_s = new List<Int32>();
            attrs = new List<kv>();
            heroid = 0;
            eatexp = 0;
            weapon_slot = 0;
            random = new List<kv>();
        }

        public itemdata(Int64 itemid,Int32 protoid,Int32 num,Int32 slot,Int16 level,List<Int32> lefttime_s,List<kv> attrs,UInt64 heroid,Int32 eatexp,Int16 weapon_slot,List<kv> random)
        {
            this.itemid = itemid;
            this.protoid = protoid;
            this.num = num;
            this.slot = slot;
            this.level = level;
            this.lefttime_s = lefttime_s;
            this.attrs = attrs;
            this.heroid = heroid;
            this.eatexp = eatexp;
            this.weapon_slot = weapon_slot;
            this.random = random;
        }


        /// <summary>
        /// The order is itemid, protoid, num, slot, level, lefttime_s, attrs, heroid, eatexp,
        /// weapon_slot, random. Any change must be mirrored in Unmarshal.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(itemid);
            os.Marshal(protoid);
            os.Marshal(num);
            os.Marshal(slot);
            os.Marshal(level);

            // Each list count is an unsigned 16-bit value, so each list should stay within 65535
            // entries.
            os.Marshal((UInt16)lefttime_s.Count);
            foreach (Int32 value in lefttime_s)
            {
                os.Marshal(value);
            }

            os.Marshal((UInt16)attrs.Count);
            foreach (kv value in attrs)
            {
                os.Marshal(value);
            }
            // These fixed fields sit between the attrs and random lists, so they are read only
            // after attrs has been fully consumed.
            os.Marshal(heroid);
            os.Marshal(eatexp);
            os.Marshal(weapon_slot);

            os.Marshal((UInt16)random.Count);
            foreach (kv value in random)
            {
                os.Marshal(value);
            }
            return os;
        }

        /// <summary>
        /// Each list loop appends to its existing list. A default itemdata starts with all three
        /// lists empty, so the result holds only the decoded entries.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {
            itemid = os.Unmarshal_long();
            protoid = os.Unmarshal_int();
            num = os.Unmarshal_int();
            slot = os.Unmarshal_int();
            level = os.Unmarshal_short();

            // A count of 0 skips the loop and leaves lefttime_s empty.
            for (int _ = os.Unmarshal_ushort(); _ > 0; --_)
            {
                Int32 value = os.Unmarshal_int();
                lefttime_s.Add(value);
            }

            for (int _ = os.Unmarshal_ushort(); _ > 0; --_)
            {
                kv value = new kv();
                value.Unmarshal(os);
                attrs.Add(value);
            }
            heroid = os.Unmarshal_ulong();
            eatexp = os.Unmarshal_int();
            weapon_slot = os.Unmarshal_short();

            for (int _ = os.Unmarshal_ushort(); _ > 0; --_)
            {
                kv value = new kv();
                value.Unmarshal(os);
                random.Add(value);
            }
            return os;
        }

        /// <summary>
        /// Each list closes with ] and is not followed by a comma, so a default itemdata prints
        /// (0,0,0,0,0,[][]0,0,0,[]).
        /// </summary>
        public override string ToString()
        {
            StringBuilder bs = new StringBuilder();
            bs.Append('(');
            bs.Append(itemid).Append(',');
            bs.Append(protoid).Append(',');
            bs.Append(num).Append(',');
            bs.Append(slot).Append(',');
            bs.Append(level).Append(',');
            bs.Append('[');
            foreach (Int32 value in lefttime_s)
            {
                bs.Append(value).Append(',');
            }
            bs.Append(']');
            bs.Append('[');
            foreach (kv value in attrs)
            {
                bs.Append(value).Append(',');
            }
            bs.Append(']');
            bs.Append(heroid).Append(',');
            bs.Append(eatexp).Append(',');
            bs.Append(weapon_slot).Append(',');
            bs.Append('[');
            foreach (kv value in random)
            {
                bs.Append(value).Append(',');
            }
            bs.Append(']');
            bs.Append(')');
            return bs.ToString();
        }
    }
} // end of namespace msg_class
