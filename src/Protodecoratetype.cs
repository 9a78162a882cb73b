	/// <summary>
	/// Protodecoratetype
	/// </summary>
	public class Protodecoratetype 
	{
		/// <summary>
		/// int型    主题种类ID	
		/// </summary>
		public int id;

		/// <summary>
		/// int型    主题种类	
		/// </summary>
		public int type;

		/// <summary>
		/// String型    主题种类名称	
		/// </summary>
		public string name;

		/// <summary>
		/// Protodecoratetype
		/// </summary>
		public Protodecoratetype() {}
	}
