/// <summary>
/// Groups six string constants: five achievement identifiers and one leaderboard identifier, each
/// fixed at compile time and read by name.
/// </summary>
public static class dgdgdg {
    public const string achievement_tank_1990_ac2 = "YOUR_ACHIEVEMENT_ID_AC2";
    public const string achievement_tank_1990_ac3 = "YOUR_ACHIEVEMENT_ID_AC3";
    public const string achievement_tank_1990 = "YOUR_ACHIEVEMENT_ID_AC1";
    public const string achievement_tank_1990_ac4 = "YOUR_ACHIEVEMENT_ID_AC4";
    public const string achievement_tank_1990_ac5 = "YOUR_ACHIEVEMENT_ID_AC5";
    public const string leaderboard_tank_1990_lb = "YOUR_LEADERBOARD_ID";
}
