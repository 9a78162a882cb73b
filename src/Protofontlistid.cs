using System.Collections.Generic;

/// <summary>
/// One fontlistid row: an int id and its list of ints.
/// </summary>
public class Protofontlistid
{
		public int id;
		public List<int> listid;
}
