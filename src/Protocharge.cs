using System.Collections.Generic;

	/// <summary>
	/// Protocharge
	/// </summary>
	public class Protocharge 
	{
		/// <summary>
		/// int型    ID	
		/// </summary>
		public int id;

		/// <summary>
		/// int型    显示顺序	
		/// </summary>
		public int sort;

		/// <summary>
		/// int型    是否显示	
		/// </summary>
		public int show;

		/// <summary>
		/// int型    道具类型	
		/// </summary>
		public int type;

		/// <summary>
		/// String型    角色形象	
		/// 以"/"为间隔
		/// </summary>
		public string name;

		/// <summary>
		/// String型    道具名称_日	
		/// </summary>
		public string nameJanpanese;

		/// <summary>
		/// String型    道具名称_中繁体	
		/// </summary>
		public string nameComplex;

		/// <summary>
		/// String型    道具名称_英语	
		/// </summary>
		public string nameEglish;

		/// <summary>
		/// int型    售价 RMB	
		/// </summary>
		public int sell_rmb;

		/// <summary>
		/// String型    道具描述	
		/// 以"/"为间隔
		/// </summary>
		public string character;

		/// <summary>
		/// String型    描述_日	
		/// </summary>
		public string characterJanpanese;

		/// <summary>
		/// String型    描述_中繁体	
		/// </summary>
		public string characterComplex;

		/// <summary>
		/// String型    描述_英语	
		/// </summary>
		public string characterEnglish;

		/// <summary>
		/// int型    钻石	
		/// </summary>
		public int gold;

		/// <summary>
		/// int型    赠送钻石	
		/// </summary>
		public int gift_golds;

		/// <summary>
		/// int型    限购数量	
		/// </summary>
		public int limit_buy;

		/// <summary>
		/// String型    图标图集	
		/// </summary>
		public string atlas;

		/// <summary>
		/// String型    图标	
		/// </summary>
		public string icon;

		/// <summary>
		/// int型    标识	
		/// </summary>
		public int markicon;

		/// <summary>
		/// String型    每日限购_max	
		/// </summary>
		public string daymark;

		/// <summary>
		/// int型    现实类 ID	
		/// </summary>
		public int real_ID;

		/// <summary>
		/// String型    现实类名称	
		/// </summary>
		public string real_Name;

		/// <summary>
		/// String型    订单系统用的商品名称	
		/// </summary>
		public string real_ItemName;

		/// <summary>
		/// String型    订单系统用的商品描述	
		/// </summary>
		public string real_Detail;

		/// <summary>
		/// int型    订单系统用的商品价格_angelltop非1	
		/// </summary>
		public int real_Money;

		/// <summary>
		/// int型    订单系统用的商品价格_angelltop 100	
		/// </summary>
		public int real_MoneyType;

		/// <summary>
		/// int型    订单系统返回的游戏内物品编号	
		/// </summary>
		public int real_GameMoney;

		/// <summary>
		/// String型    苹果系统商品 ID	
		/// </summary>
		public string ios_Product_ID;

		/// <summary>
		/// String型    android系统商品 ID	
		/// </summary>
		public string android_Product_ID;

		/// <summary>
		/// int型    是否显示_ios App 1为关闭	
		/// </summary>
		public int iosShow;

		/// <summary>
		/// int型    关联弹窗信息ID	
		/// </summary>
		public int msgBoxID;

		/// <summary>
		/// int型    限制时间	
		/// </summary>
		public int limit_time;

		/// <summary>
		/// List型    礼包道具包	
		/// 分割符"/"
		/// </summary>
		public List<string> gift_packs;

		/// <summary>
		/// List型    月卡的ID	
		/// 分割符"/"      全部清空时填0	表
		/// </summary>
		public List<int> monthcard_id;

		/// <summary>
		/// List型    月卡的对应数量	
		/// 分割符"/"      全部清空时填0	表
		/// </summary>
		public List<int> monthcard_num;

		/// <summary>
		/// int型    优惠信息	
		/// </summary>
		public int replace;

		/// <summary>
		/// int型    充值类型	
		/// </summary>
		public int chargetype;

		/// <summary>
		/// String型    角色享受个数	
		/// </summary>
		public string moneyunit;

		/// <summary>
		/// String型    角色享受个数_日	
		/// </summary>
		public string replacename;

		/// <summary>
		/// String型    渠道ID	
		/// </summary>
		public string channel_id;

		/// <summary>
		/// Protocharge
		/// </summary>
		public Protocharge() {}
	}
