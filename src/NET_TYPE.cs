/// <summary>
/// Transport kinds, TCP zero and HTTP one; internal, since it has no modifier.
/// </summary>
enum NET_TYPE
{
    TCP = 0,
    HTTP = 1
}
