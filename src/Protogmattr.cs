/// <summary>
/// One gmattr row of fifteen ints: id, levelid, profession, hp through damage_reduce, and four
/// combo and special-skill fields.
/// </summary>
public class Protogmattr
{
		public int id;
		public int levelid;
		public int profession;
		public int hp;
		public int attack;
		public int defence;
		public int crit_damage;
		public int crit_percent;
		public int add_score;
		public int damage_add;
		public int damage_reduce;
		public int comboid;
		public int combo_skill;
		public int special_skillID;
		public int special_skillLevel;
}
