/// <summary>
/// One gift row: an id followed by three ints for each of four heroes, intimate_heroN,
/// intimate_heroN_face and sendafter_heroN_face.
/// </summary>
public class Protogift
{
		public int id;
		public int intimate_hero1;
		public int intimate_hero1_face;
		public int sendafter_hero1_face;
		public int intimate_hero2;
		public int intimate_hero2_face;
		public int sendafter_hero2_face;
		public int intimate_hero3;
		public int intimate_hero3_face;
		public int sendafter_hero3_face;
		public int intimate_hero4;
		public int intimate_hero4_face;
		public int sendafter_hero4_face;
}
