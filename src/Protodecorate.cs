using UnityEngine;

	/// <summary>
	/// Protodecorate
	/// </summary>
	public class Protodecorate 
	{
		/// <summary>
		/// int型    唯一ID	
		/// </summary>
		public int id;

		/// <summary>
		/// int型    显示	
		/// </summary>
		public int show;

		/// <summary>
		/// int型    排序	
		/// </summary>
		public int serialnumber;

		/// <summary>
		/// String型    主题名称	
		/// </summary>
		public string name;

		/// <summary>
		/// String型    描述_hide	
		/// </summary>
		public string describe;

		/// <summary>
		/// int型    主题种类	
		/// </summary>
		public int type;

		/// <summary>
		/// int型    主题等级	
		/// </summary>
		public int grade;

		/// <summary>
		/// int型    所需要主题碎片数量	
		/// </summary>
		public int number;

		/// <summary>
		/// String型    icon图标	
		/// </summary>
		public string icon;

		/// <summary>
		/// String型    icon图集	
		/// </summary>
		public string atlas;

		/// <summary>
		/// Vector3型    坐标	
		/// </summary>
		public Vector3 position;

		/// <summary>
		/// Vector3型    角度	
		/// </summary>
		public Vector3 rotation;

		/// <summary>
		/// int型    适配位置	
		/// </summary>
		public int location;

		/// <summary>
		/// String型    主题种类名称	
		/// </summary>
		public string typename;

		/// <summary>
		/// String型    shader	
		/// </summary>
		public string shader;

		/// <summary>
		/// String型    预制体	
		/// </summary>
		public string prefab;

		/// <summary>
		/// int型    材质球切换	
		/// </summary>
		public int materialID;

		/// <summary>
		/// Protodecorate
		/// </summary>
		public Protodecorate() {}
	}
