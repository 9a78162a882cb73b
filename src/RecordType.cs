/// <summary>
/// Two record parts numbered one and two; no member is zero, so a default value names neither.
/// </summary>
public enum RecordType
{
    PART_FIRST = 1,
    PART_SECOND = 2
}
