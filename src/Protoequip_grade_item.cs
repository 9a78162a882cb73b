using System.Collections.Generic;

	/// <summary>
	/// Protoequip_grade_item
	/// </summary>
	public class Protoequip_grade_item 
	{
		/// <summary>
		/// int型    唯一ID	
		/// </summary>
		public int id;

		/// <summary>
		/// int型    阶段	
		/// </summary>
		public int grade_endid;

		/// <summary>
		/// List型    材料ID	
		/// </summary>
		public List<int> material_id;

		/// <summary>
		/// List型    需要数量	
		/// </summary>
		public List<int> material_num;

		/// <summary>
		/// List型    需要精炼等级	
		/// </summary>
		public List<int> material_level;

		/// <summary>
		/// Protoequip_grade_item
		/// </summary>
		public Protoequip_grade_item() {}
	}
