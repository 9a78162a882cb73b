	/// <summary>
	/// Protoeffect
	/// </summary>
	public partial class Protoeffect 
	{
		/// <summary>
		/// int型    特效   ID	
		/// </summary>
		public int id;

		/// <summary>
		/// String型    名称	
		/// </summary>
		public string name;

		/// <summary>
		/// string型    绑定位置	
		/// </summary>
		public string bindname;

		/// <summary>
		/// int型    是否跟随动作	
		/// </summary>
		public int followAction;

		/// <summary>
		/// Protoeffect
		/// </summary>
		public Protoeffect() {}
	}
