/// <summary>
/// Gpgs identifiers used for Google Play Games currently only leaderboards are used.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Each id is a const string, so its value is compiled into every caller. After changing one,
    /// rebuild any assembly that reads it.
    /// </summary>
    public const string leaderboard_missions10 = "YOUR_LEADERBOARD_MISSIONS10_ID";

    public const string leaderboard_missions11 = "YOUR_LEADERBOARD_MISSIONS11_ID";

    public const string leaderboard_missions12 = "YOUR_LEADERBOARD_MISSIONS12_ID";

    public const string leaderboard_missions13 = "YOUR_LEADERBOARD_MISSIONS13_ID";

    /// <summary>
    /// Missions 1 to 9 are declared after 10 to 13, so declaration order carries no meaning. Pick
    /// an id by its name, not its position.
    /// </summary>
    public const string leaderboard_missions1 = "YOUR_LEADERBOARD_MISSIONS1_ID";

    public const string leaderboard_missions2 = "YOUR_LEADERBOARD_MISSIONS2_ID";

    public const string leaderboard_missions3 = "YOUR_LEADERBOARD_MISSIONS3_ID";

    public const string leaderboard_missions4 = "YOUR_LEADERBOARD_MISSIONS4_ID";

    public const string leaderboard_missions5 = "YOUR_LEADERBOARD_MISSIONS5_ID";

    public const string leaderboard_missions6 = "YOUR_LEADERBOARD_MISSIONS6_ID";

    public const string leaderboard_missions7 = "YOUR_LEADERBOARD_MISSIONS7_ID";

    public const string leaderboard_missions8 = "YOUR_LEADERBOARD_MISSIONS8_ID";

    public const string leaderboard_missions9 = "YOUR_LEADERBOARD_MISSIONS9_ID";

    /// <summary>
    /// Missions 14 to 20 complete the set, giving one constant for each mission number from 1
    /// through 20.
    /// </summary>
    public const string leaderboard_missions14 = "YOUR_LEADERBOARD_MISSIONS14_ID";

    public const string leaderboard_missions15 = "YOUR_LEADERBOARD_MISSIONS15_ID";

    public const string leaderboard_missions16 = "YOUR_LEADERBOARD_MISSIONS16_ID";

    public const string leaderboard_missions17 = "YOUR_LEADERBOARD_MISSIONS17_ID";

    public const string leaderboard_missions18 = "YOUR_LEADERBOARD_MISSIONS18_ID";

    public const string leaderboard_missions19 = "YOUR_LEADERBOARD_MISSIONS19_ID";

    public const string leaderboard_missions20 = "YOUR_LEADERBOARD_MISSIONS20_ID";
}
