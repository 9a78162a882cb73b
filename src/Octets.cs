/// <summary>
/// Raw bytes of one received message body, handed to OctetsStream for reading.
/// </summary>
public class Octets
{
	public byte[] bytes;

	public Octets(byte[] bytes)
	{
		this.bytes = bytes;
	}
}
