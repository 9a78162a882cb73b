
/// <summary>
/// Chooses who a buff applies to; the default value 0 matches no member.
/// </summary>
public enum BuffTarget
{
	Hero = 1,
	NPC = 2,
	None = 3,
}
