	/// <summary>
	/// Protoexchangenumber
	/// </summary>
	public class Protoexchangenumber 
	{
		/// <summary>
		/// String型   ID	
		/// </summary>
		public string id;

		/// <summary>
		/// String型    兑换码	
		/// </summary>
		public string name;

		/// <summary>
		/// int型    道具类型	
		/// </summary>
		public int item;

		/// <summary>
		/// Protoexchangenumber
		/// </summary>
		public Protoexchangenumber() {}
	}
