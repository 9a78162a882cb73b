using System.Collections.Generic;
using UnityEngine;

	/// <summary>
	/// Protodefaultdata
	/// </summary>
	public class Protodefaultdata 
	{
		/// <summary>
		/// int型    功能ID	
		/// </summary>
		public int key;

		/// <summary>
		/// List型    数值	
		/// </summary>
		public List<int> value;

		/// <summary>
		/// List型    坐标参数	
		/// </summary>
		public List<Vector3> vector3_value;

		/// <summary>
		/// List型    文本参数	
		/// </summary>
		public List<string> valueString;

		/// <summary>
		/// Protodefaultdata
		/// </summary>
		public Protodefaultdata() {}
	}
