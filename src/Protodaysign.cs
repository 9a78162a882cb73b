using System.Collections.Generic;

	/// <summary>
	/// Protodaysign
	/// </summary>
	public class Protodaysign 
	{
		/// <summary>
		/// int型    ID	
		/// </summary>
		public int id;

		/// <summary>
		/// List型    第一天签到奖励	
		/// </summary>
		public List<int> sign_1;

		/// <summary>
		/// List型    第二天签到奖励	
		/// </summary>
		public List<int> sign_2;

		/// <summary>
		/// List型    第三天签到奖励	
		/// </summary>
		public List<int> sign_3;

		/// <summary>
		/// List型    第四天签到奖励	
		/// </summary>
		public List<int> sign_4;

		/// <summary>
		/// List型    第五天签到奖励	
		/// </summary>
		public List<int> sign_5;

		/// <summary>
		/// List型    第六天签到奖励	
		/// </summary>
		public List<int> sign_6;

		/// <summary>
		/// List型    第七天签到奖励	
		/// </summary>
		public List<int> sign_7;

		/// <summary>
		/// List型    第八天签到奖励	
		/// </summary>
		public List<int> sign_8;

		/// <summary>
		/// List型    第九天签到奖励	
		/// </summary>
		public List<int> sign_9;

		/// <summary>
		/// List型    第十天签到奖励	
		/// </summary>
		public List<int> sign_10;

		/// <summary>
		/// List型    第11天签到奖励	
		/// </summary>
		public List<int> sign_11;

		/// <summary>
		/// List型    第12天签到奖励	
		/// </summary>
		public List<int> sign_12;

		/// <summary>
		/// List型    第13天签到奖励	
		/// </summary>
		public List<int> sign_13;

		/// <summary>
		/// List型    第14天签到奖励	
		/// </summary>
		public List<int> sign_14;

		/// <summary>
		/// List型    第15天签到奖励	
		/// </summary>
		public List<int> sign_15;

		/// <summary>
		/// List型    第16天签到奖励	
		/// </summary>
		public List<int> sign_16;

		/// <summary>
		/// List型    第17天签到奖励	
		/// </summary>
		public List<int> sign_17;

		/// <summary>
		/// List型    第18天签到奖励	
		/// </summary>
		public List<int> sign_18;

		/// <summary>
		/// List型    第19天签到奖励	
		/// </summary>
		public List<int> sign_19;

		/// <summary>
		/// List型    第20天签到奖励	
		/// </summary>
		public List<int> sign_20;

		/// <summary>
		/// List型    第21天签到奖励	
		/// </summary>
		public List<int> sign_21;

		/// <summary>
		/// List型    第22天签到奖励	
		/// </summary>
		public List<int> sign_22;

		/// <summary>
		/// List型    第23天签到奖励	
		/// </summary>
		public List<int> sign_23;

		/// <summary>
		/// List型    第24天签到奖励	
		/// </summary>
		public List<int> sign_24;

		/// <summary>
		/// List型    第25天签到奖励	
		/// </summary>
		public List<int> sign_25;

		/// <summary>
		/// List型    第26天签到奖励	
		/// </summary>
		public List<int> sign_26;

		/// <summary>
		/// List型    第27天签到奖励	
		/// </summary>
		public List<int> sign_27;

		/// <summary>
		/// List型    第28天签到奖励	
		/// </summary>
		public List<int> sign_28;

		/// <summary>
		/// Protodaysign
		/// </summary>
		public Protodaysign() {}
	}
