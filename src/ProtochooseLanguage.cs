	/// <summary>
	/// ProtochooseLanguage
	/// </summary>
	public class ProtochooseLanguage 
	{
		/// <summary>
		/// int型    ID	
		/// </summary>
		public int id;

		/// <summary>
		/// String型    名称	
		/// </summary>
		public string name;

		/// <summary>
		/// String型    显示名称图集	
		/// </summary>
		public string nameIcon;

		/// <summary>
		/// String型    语言图标图集	
		/// </summary>
		public string LanguageIcon;

		/// <summary>
		/// ProtochooseLanguage
		/// </summary>
		public ProtochooseLanguage() {}
	}
