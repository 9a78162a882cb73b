/*
 * Holds one box record of three fields: a byte count, a 32-bit amount and a byte state. It has no
 * message id of its own. ow_get_box_s2c and ow_init_s2c embed it, writing it through os.Marshal
 * and reading it with ow_box.Unmarshal, so its field order is part of both messages' layouts.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class ow_box : IMarshal		
    {
        // 不带label的变量
		public Byte times;
		public UInt32 money;
		public Byte state;

        // 默认构造函数
        public ow_box()
        {
			times = (byte)0;
			money = (uint)0;
			state = (byte)0;
        }

        // 全参数构造函数
        public ow_box(					
                Byte _times,
                UInt32 _money,
                Byte _state)
        {
			times = _times;
			money = _money;
			state = _state;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(times);
			os.Marshal(money);
			os.Marshal(state);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			// Fields must be read in the order Marshal writes them: times, money, state.
			times = os.Unmarshal_byte();
			money = os.Unmarshal_uint();
			state = os.Unmarshal_byte();

            return os;
		}

        // toString方法
        public override String ToString()
        {
            // With times 2, money 500 and state 0, this gives (2,500,0,).
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(times).Append(',');
			_sb_.Append(money).Append(',');
			_sb_.Append(state).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }

    }
}
