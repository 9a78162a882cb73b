/// <summary>
/// One face_brow row: an int id plus language, sound and face_id strings.
/// </summary>
public class Protoface_brow
{
		public int id;
		public string language;
		public string sound;
		public string face_id;
}
