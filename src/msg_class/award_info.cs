/*
 * Holds an activity ID, a gold amount and a list of ushort IDs, and converts them to and from an
 * OctetsStream. Marshal and Unmarshal must keep the same field order: actid, use_gold, a ushort
 * element count, then each ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using msg_class;


        // 领取奖励信息
namespace msg_class {
	public class award_info : IMarshal
	{	
		public uint		actid = 0; 			 /// 活动ID
		public uint		use_gold = 0; 			/// 花费元宝
		public List<ushort>		awardid = new List<ushort>(); 			/// 礼包ID


		public award_info ()
        {
            this.actid = 0; 
            this.use_gold = 0; 
            this.awardid = new List<ushort>(); 
        }
                public award_info (uint actid, uint use_gold, List<ushort> awardid) 
        {
            this.actid = actid; 
            this.use_gold = use_gold; 
            this.awardid = awardid; 
        }
		
	
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(actid);
	        os.Marshal(use_gold);
			// The count goes on the wire as a ushort prefix. For awardid [3,7] the stream gets
			// actid, use_gold, 2, 3, 7. Lists of more than 65535 entries do not fit the prefix.
			int	size	= awardid.Count; 
			os.Marshal((ushort)size);
			for (int i = 0; i < size; i++) {
				  os.Marshal(awardid[i]);
	
			}
		
			return os; 
		}

		//Unmarshal
		public OctetsStream Unmarshal(OctetsStream os)
		{
			actid = os.Unmarshal_uint();
			use_gold = os.Unmarshal_uint();
			// Read entries are appended with Add, so an instance that already holds IDs keeps the
			// old ones in front of the new ones.
			int fieldCount3	= os.Unmarshal_ushort(); 
						ushort  _awardid; 
			for (; fieldCount3 > 0; fieldCount3--) {
				_awardid    = os.Unmarshal_ushort();
				awardid.Add(_awardid); 	
			}
			
			return os; 
		}
		

    public override string ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();

        _stringBuilder.Append('(');
        _stringBuilder.Append(actid).Append(',');
        _stringBuilder.Append(use_gold).Append(',');
        _stringBuilder.Append('[');
    foreach (var item in awardid) {
        _stringBuilder.Append(item).Append(',');
    }
        _stringBuilder.Append(']');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
	}
}
