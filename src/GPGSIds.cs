/// <summary>
/// Holds the leaderboard identifier as one compile-time string constant.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_the_best_pilots_of_the_universe = "YOUR_LEADERBOARD_ID";
}
