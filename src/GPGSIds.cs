/// <summary>
/// Holds the leaderboard identifier string used for speedrun times.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_speedrun_time = "LEADERBOARD_ID_PLACEHOLDER";
}
