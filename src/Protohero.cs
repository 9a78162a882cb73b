/// <summary>
/// One hero row: a string key plus six int fields.
/// </summary>
public class Protohero
{
		public string key;
		public int proto_id;
		public int level;
		public int up_exp;
		/// <summary>
		/// 学习技能消耗
		/// </summary>
		public int study_skill;
		public int torch;
		public int heroattribute;

}
