	/// <summary>
	/// Protoemblem
	/// </summary>
	public class Protoemblem 
	{
		/// <summary>
		/// int型   ID	
		/// </summary>
		public int id;

		/// <summary>
		/// String型    图标	
		/// </summary>
		public string icon;

		/// <summary>
		/// String型    名称	
		/// </summary>
		public string name;

		/// <summary>
		/// Protoemblem
		/// </summary>
		public Protoemblem() {}
	}
