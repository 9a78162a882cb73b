using System.Collections.Generic;

/// <summary>
/// One fund row: id, bonustype and two int lists, bonuslevel and bonusnum.
/// </summary>
public class Protofund
{
		public int id;
		public int bonustype;
		public List<int> bonuslevel;
		public List<int> bonusnum;
}
