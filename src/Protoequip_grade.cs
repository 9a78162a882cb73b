	/// <summary>
	/// Protoequip_grade
	/// </summary>
	public class Protoequip_grade 
	{
		/// <summary>
		/// int型    等级	
		/// </summary>
		public int starid;

		/// <summary>
		/// int型    可精炼的最高级	
		/// </summary>
		public int max_level;

		/// <summary>
		/// int型    提升到下一阶段所需英雄最小等级	
		/// </summary>
		public int need_level;

		/// <summary>
		/// int型    金币消耗	
		/// </summary>
		public int cost_money;

		/// <summary>
		/// int型    提升到下一阶段的所需天空岛等级	
		/// </summary>
		public int level_treasure;

		/// <summary>
		/// int型    消耗天空岛的次数	
		/// </summary>
		public int need_treasure;

		/// <summary>
		/// int型    材料加权的基础值	
		/// </summary>
		public int money_treasure;

		/// <summary>
		/// Protoequip_grade
		/// </summary>
		public Protoequip_grade() {}
	}
