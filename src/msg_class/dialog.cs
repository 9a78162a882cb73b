/*
 * Carries three byte values that write and read themselves through OctetsStream in the fixed order
 * index, heroid, state, with no message id of their own.
 */
using System.Text;

namespace msg_class
{
	public class dialog : IMarshal
	{
		public byte index;
		public byte heroid;
		public byte state;

		public dialog()
		{
		 	index = 0;
		 	heroid = 0;
		 	state = 0;
		}

		public dialog(byte index, byte heroid, byte state)
		{
		 	this.index = index;
		 	this.heroid = heroid;
		 	this.state = state;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(index);
			os.Marshal(heroid);
			os.Marshal(state);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			index = os.Unmarshal_byte();
			heroid = os.Unmarshal_byte();
			state = os.Unmarshal_byte();
			return os;
		}

		public override string ToString()
		{
			StringBuilder _sb = new StringBuilder();
			// The output keeps a trailing comma before the closing bracket, so index 3, heroid 7,
			// state 1 prints as (3,7,1,).
			_sb.Append("(");
			_sb.Append(index).Append(",");
			_sb.Append(heroid).Append(",");
			_sb.Append(state).Append(",");
			_sb.Append(")");
			return _sb.ToString();
		}
	}
}
