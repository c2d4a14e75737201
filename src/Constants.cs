public static class Constants
{
    public const int totalQuests = 20;
    public static bool isDiggingDone = false;
    // Set when the player accepts the level challenge.
    public static bool ChallengeState = false;

    // Seconds allowed for each level, by [episode - 1, level - 1].
    public static readonly float[,] timePerLevel =
    {
        { 120f, 150f, 180f },
        { 150f, 180f, 210f },
    };
}
