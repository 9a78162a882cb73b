/*
 * Pairs a byte classid with a ulong heroid and serializes them through OctetsStream, byte first.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 出战信息
namespace msg_class {
	public class battlepos : IMarshal
	{	
		public byte		classid = 0; 			/// 出战兵种
		public ulong		heroid = 0; 			/// 出战兵种的兵符ID


		public battlepos ()
        {
            this.classid         = 0; 
            this.heroid          = 0; 
        }
                public battlepos (byte classid, ulong heroid) 
        {
            this.classid         = classid; 
            this.heroid          = heroid; 
        }
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(classid);
			os.Marshal(heroid);
			
			return os; 
		}

		//Unmarshal
		public OctetsStream Unmarshal(OctetsStream os)
		{
			// Read order and types mirror Marshal. Reading heroid with any reader other than the
			// ulong one would misalign every field after it in the enclosing stream.
			classid = os.Unmarshal_byte(); 
			heroid = os.Unmarshal_ulong(); 
			
			return os; 
		}
		

    /// <summary>
    /// Prints both values with trailing commas, for example (2,1001,).
    /// </summary>
    public override string ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();

        _stringBuilder.Append('(');
        _stringBuilder.Append(classid).Append(',');
        _stringBuilder.Append(heroid).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
	}
}
