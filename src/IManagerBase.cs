/// <summary>
/// Manager contract with a single parameterless reset method and nothing else.
/// </summary>
public interface IManagerBase
{
     void reset();
}
