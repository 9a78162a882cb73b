/*
 * Describes one item record, made of an id, a prototype number, a use count and a save type, as a
 * nested value that message lists serialize one after another. Marshal writes the four fields in
 * declaration order and Unmarshal reads them in the same order, so both methods must change
 * together.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_item : IMarshal
	{
		public ulong	itemid;
		public ushort	itemproto;
		public ushort	usenum;
		public byte	savetype;

		public kb_item()
		{
			itemid = 0;
			itemproto = 0;
			usenum = 0;
			savetype = 0;
		}

		public kb_item(ulong itemid, ushort itemproto, ushort usenum, byte savetype)
		{
			this.itemid = itemid;
			this.itemproto = itemproto;
			this.usenum = usenum;
			this.savetype = savetype;
		}

		public OctetsStream Marshal( OctetsStream os )
		{
			os.Marshal(itemid);
			os.Marshal(itemproto);
			os.Marshal(usenum);
			os.Marshal(savetype);
			return os;
		}

		public OctetsStream Unmarshal( OctetsStream os )
		{
			itemid = os.Unmarshal_ulong();
			itemproto = os.Unmarshal_ushort();
			usenum = os.Unmarshal_ushort();
			savetype = os.Unmarshal_byte();
			return os;
		}

		/// <summary>
		/// A record 7,3,1,0 prints as (7,3,1,0,).
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(itemid).Append(',');
			sb.Append(itemproto).Append(',');
			sb.Append(usenum).Append(',');
			sb.Append(savetype).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	} // class kb_item

	 
} // namespace msg_class
