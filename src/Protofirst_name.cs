/// <summary>
/// One first_name row: an int key and its name string.
/// </summary>
public class Protofirst_name
{
		public int key;
		public string name;
}
