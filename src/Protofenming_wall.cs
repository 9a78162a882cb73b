/// <summary>
/// One fenming_wall row: an int id and its use_money amount.
/// </summary>
public class Protofenming_wall
{
		public int id;
		public int use_money;
}
