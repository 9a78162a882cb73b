/// <summary>
/// 配置Google Play Service 的成就
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// This is the achievement id sent to Google Play Games Services. It must equal the id
    /// registered there.
    /// </summary>
    public const string achievement_the_legacy_of_cthulhu = "ACHIEVEMENT_ID_PLACEHOLDER";
}
