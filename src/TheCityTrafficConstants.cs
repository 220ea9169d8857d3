/// <summary>
/// Holds the string identifiers for five score achievements and one top-scores leaderboard as
/// constants that other code references by name.
/// </summary>
public static class TheCityTrafficConstants {
	public const string achievement_score_200 = "YOUR_ACHIEVEMENT_SCORE_200_ID";
	public const string achievement_score_500 = "YOUR_ACHIEVEMENT_SCORE_500_ID";
	public const string achievement_score_300 = "YOUR_ACHIEVEMENT_SCORE_300_ID";
	public const string achievement_score_100 = "YOUR_ACHIEVEMENT_SCORE_100_ID";
	public const string achievement_score_400 = "YOUR_ACHIEVEMENT_SCORE_400_ID";
	public const string leaderboard_top_scores = "YOUR_LEADERBOARD_TOP_SCORES_ID";
}
