/// <summary>
/// Names four server regions, backed by int values zero through three.
/// </summary>
public enum CloudServerRegion : int
{
    EU = 0,
    US = 1,
    Asia = 2,
    Japan = 3,
}
