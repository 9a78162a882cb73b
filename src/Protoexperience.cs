/// <summary>
/// One experience-table row: an int id and its expValue.
/// </summary>
public class Protoexperience
{

		public int id;
		public int expValue;
	
	
}
