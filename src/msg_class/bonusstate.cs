/*
 * Stores two byte values, level and state, and serializes them through OctetsStream with level
 * first.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 奖励状态
namespace msg_class {
	public class bonusstate : IMarshal
	{	
		public byte		level = 0; 		 	/// 奖励级别
		public byte		state = 0; 			/// 领取状态，0没领取，1领取


		public bonusstate ()
        {
            this.level           = 0; 
            this.state           = 0; 
        }
                public bonusstate (byte level, byte state) 
        {
            this.level           = level; 
            this.state           = state; 
        }
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(level);
			os.Marshal(state);
			
			return os; 
		}

		//Unmarshal
		public OctetsStream Unmarshal(OctetsStream os)
		{
			// Reads the two bytes in the order Marshal writes them. Swapping these lines would put
			// the level byte into state.
			level = os.Unmarshal_byte(); 
			state = os.Unmarshal_byte(); 
			
			return os; 
		}
		

    /// <summary>
    /// For level 3 with state 1 the output is (3,1,).
    /// </summary>
    public override string ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();

        _stringBuilder.Append('(');
        _stringBuilder.Append(level).Append(',');
        _stringBuilder.Append(state).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
	}
}
