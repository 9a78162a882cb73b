	/// <summary>
	/// Protodecompose_use
	/// </summary>
	public class Protodecompose_use 
	{
		/// <summary>
		/// int型    ID	
		/// </summary>
		public int id;

		/// <summary>
		/// int型    数值	
		/// </summary>
		public int type;

		/// <summary>
		/// int型    价格倍率	
		/// </summary>
		public int price;

		/// <summary>
		/// Protodecompose_use
		/// </summary>
		public Protodecompose_use() {}
	}
