/// <summary>
/// Converts an object to and from an OctetsStream; both methods return a stream.
/// </summary>
public interface IMarshal
{
    OctetsStream Marshal(OctetsStream os);
    OctetsStream Unmarshal(OctetsStream os);   
}
