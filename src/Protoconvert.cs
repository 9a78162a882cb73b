using UnityEngine;

	/// <summary>
	/// Protoconvert
	/// </summary>
	public class Protoconvert 
	{
		/// <summary>
		/// int型    ID	
		/// </summary>
		public int id;

		/// <summary>
		/// int型    活动ID	
		/// </summary>
		public int activityid;

		/// <summary>
		/// int型    转换类型	
		/// </summary>
		public int ctype;

		/// <summary>
		/// String型    游戏活动名称	
		/// </summary>
		public string name;

		/// <summary>
		/// String型    游戏物品名称	
		/// </summary>
		public string itemname;

		/// <summary>
		/// String型    Icon	
		/// </summary>
		public string icon;

		/// <summary>
		/// String型    图片	
		/// </summary>
		public string picture;

		/// <summary>
		/// Vector3型    图片坐标XYZ	
		/// </summary>
		public Vector3 picposition;

		/// <summary>
		/// Vector3型    图片缩放	
		/// </summary>
		public Vector3 picscale;

		/// <summary>
		/// int型    VIP等级限制开放	
		/// </summary>
		public int vipopenid;

		/// <summary>
		/// int型    语言限制	
		/// </summary>
		public int languageid;

		/// <summary>
		/// int型    参见信息的ID	
		/// </summary>
		public int informationid;

		/// <summary>
		/// Protoconvert
		/// </summary>
		public Protoconvert() {}
	}
