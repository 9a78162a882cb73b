/// <summary>
/// Gives three Android SDK cases fixed integer codes, starting at 1 rather than 0.
/// </summary>
public enum AndroidSdkNeed
{
    Login = 1,
    CreateRole = 2,
    LevelUp = 3,
}
