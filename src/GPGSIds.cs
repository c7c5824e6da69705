/// <summary>
/// Holds compile-time string constants that name achievements and one leaderboard. UIScript passes
/// some of them to playServiceScript when it reports the kill score or advances and unlocks an
/// achievement. Because they are const, each value is built into calling code, so changing one
/// means rebuilding those callers.
/// </summary>
public static class GPGSIds
{
    public const string achievement_10_bull_killed = "YOUR_ACHIEVEMENT_10_BULL_KILLED_ID";
    public const string leaderboard_maximum_kill = "YOUR_LEADERBOARD_MAXIMUM_KILL_ID";
    public const string achievement_40_bull_killed = "YOUR_ACHIEVEMENT_40_BULL_KILLED_ID";
    public const string achievement_level_2_unlock = "YOUR_ACHIEVEMENT_LEVEL_2_UNLOCK_ID";
    public const string achievement_izhmash_sv98_gun = "YOUR_ACHIEVEMENT_IZHMASH_SV98_GUN_ID";
    public const string achievement_mauser_sp66 = "YOUR_ACHIEVEMENT_MAUSER_SP66_ID";
    public const string achievement_level_3_unlock = "YOUR_ACHIEVEMENT_LEVEL_3_UNLOCK_ID";
    public const string achievement_magnum_sniper_rifle = "YOUR_ACHIEVEMENT_MAGNUM_SNIPER_RIFLE_ID";
    public const string achievement_100_bull_killed = "YOUR_ACHIEVEMENT_100_BULL_KILLED_ID";
    public const string achievement_70_bull_killed = "YOUR_ACHIEVEMENT_70_BULL_KILLED_ID";
}
