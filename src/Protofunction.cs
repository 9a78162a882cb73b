using System.Collections.Generic;

/// <summary>
/// One function row: id, conditions list, three strings, show and guide.
/// </summary>
public class Protofunction
{
		public int id;
		public List<int> conditions;
		public string descriptive;
		public string titlename;
		public string tipcontion;
		public int show;
		public int guide;
}
