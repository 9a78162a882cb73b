/*
 * Holds per-prototype counts (a prototype number, how many are owned, how many are used, and a
 * save type) as a record that list messages serialize back to back. It carries no message id of
 * its own; Marshal and Unmarshal handle the four fields in the same fixed order.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_item_proto : IMarshal
	{
		public ushort	itemproto;
		public ushort	ownnum;
		public ushort	usednum;
		public byte	savetype;

		public kb_item_proto()
		{
			itemproto = 0;
			ownnum = 0;
			usednum = 0;
			savetype = 0;
		}

		public kb_item_proto(ushort itemproto, ushort ownnum, ushort usednum, byte savetype)
		{
			this.itemproto = itemproto;
			this.ownnum = ownnum;
			this.usednum = usednum;
			this.savetype = savetype;
		}

		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal(itemproto);
			os.Marshal(ownnum);
			os.Marshal(usednum);
			os.Marshal(savetype);
			return os;
		}

		public OctetsStream Unmarshal( OctetsStream os )
		{
			itemproto = os.Unmarshal_ushort();
			ownnum = os.Unmarshal_ushort();
			usednum = os.Unmarshal_ushort();
			savetype = os.Unmarshal_byte();
			return os;
		}

		/// <summary>
		/// Each field, the last one included, is followed by a comma, so 2,5,1,0 prints as
		/// (2,5,1,0,).
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(itemproto).Append(',');
			sb.Append(ownnum).Append(',');
			sb.Append(usednum).Append(',');
			sb.Append(savetype).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	} // class kb_item_proto

	 
} // namespace msg_class
