/*
 * Carries three int values, protoid, itmenum and itmelevel, written to and read from an
 * OctetsStream in that fixed order.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 奖励信息
namespace msg_class {
	public class awarditem : IMarshal
	{	
		public int		protoid = 0; 			/// 奖励物品ID
		public int		itmenum = 0; 			 /// 奖励物品数量
		public int		itmelevel = 0; 			/// 奖励物品等级


		/// <summary>
		/// Both constructors leave all three fields set. The parameterless one gives a reader an
		/// object to fill before Unmarshal runs.
		/// </summary>
		public awarditem ()
        {
            this.protoid         = 0; 
            this.itmenum         = 0; 
            this.itmelevel       = 0; 
        }
                public awarditem (int protoid, int itmenum, int itmelevel) 
        {
            this.protoid         = protoid; 
            this.itmenum         = itmenum; 
            this.itmelevel       = itmelevel; 
        }
		
		/// <summary>
		/// Unmarshal reads with Unmarshal_int in the same order, so reordering either method alone
		/// shifts every value after the change.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(protoid);
	        os.Marshal(itmenum);
	        os.Marshal(itmelevel);
	
			return os; 
		}

		//Unmarshal
		public OctetsStream Unmarshal(OctetsStream os)
		{
			protoid = os.Unmarshal_int();
			itmenum = os.Unmarshal_int();
			itmelevel = os.Unmarshal_int();
	
			return os; 
		}
		

    /// <summary>
    /// Each value is followed by a comma, so awarditem(5,2,1) prints as (5,2,1,).
    /// </summary>
    public override string ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();

        _stringBuilder.Append('(');
        _stringBuilder.Append(protoid).Append(',');
        _stringBuilder.Append(itmenum).Append(',');
        _stringBuilder.Append(itmelevel).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
	}
}
