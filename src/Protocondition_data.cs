using System.Collections.Generic;

	/// <summary>
	/// Protocondition_data
	/// </summary>
	public class Protocondition_data 
	{
		/// <summary>
		/// int型    ID	
		/// </summary>
		public int id;

		/// <summary>
		/// int型    关联数据分类	
		/// </summary>
		public int data_type;

		/// <summary>
		/// int型    判断形式	
		/// </summary>
		public int judge_type;

		/// <summary>
		/// List型    匹配条件	
		/// </summary>
		public List<int> match_condition;

		/// <summary>
		/// int型    完成数值	
		/// </summary>
		public int finish_value;

		/// <summary>
		/// String型    类型描述	
		/// </summary>
		public string task_describe;

		/// <summary>
		/// Protocondition_data
		/// </summary>
		public Protocondition_data() {}
	}
